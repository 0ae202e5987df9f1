using System;
using System.Windows.Forms;
using Dallera.Product.Xunwa.UserControls;

namespace Dallera.Product.Xunwa.Common
{
    /// <summary>
    /// 提示对话框：确定返回 DialogResult.OK，取消或关闭返回 DialogResult.Cancel
    /// </summary>
    public partial class TipDialog : Form
    {
        private CommFun.ButtonType buttonType;

        /// <summary>
        /// Shows both buttons, the same as ButtonType.None.
        /// </summary>
        public TipDialog(string title, string content)
            : this(title, content, CommFun.ButtonType.None)
        {
        }

        /// <summary>
        /// ButtonType.OK shows only 确定, ButtonType.Cancel only 取消; None and OKAndCancel show
        /// both.
        /// </summary>
        public TipDialog(string title, string content, CommFun.ButtonType btntype)
        {
            InitializeComponent();
            this.ShowInTaskbar = false;
            this.Text = title;
            this.lab_title.Text = title;
            this.lab_content.Text = content;
            this.xw_btn_ok.DoCustomVoid += new xw_btn_normal.DoWork(ClickOK);
            this.xw_btn_cancel.DoCustomVoid += new xw_btn_normal.DoWork(ClickCancel);
            buttonType = btntype;
            this.xw_btn_ok.Visible = (btntype != CommFun.ButtonType.Cancel);
            this.xw_btn_cancel.Visible = (btntype != CommFun.ButtonType.OK);
        }

        /// <summary>
        /// A single button is moved to the middle of the two-button row. Called on Load, after
        /// the form has been scaled to its font.
        /// </summary>
        private void CenterSingleButton()
        {
            int middle = (this.ClientSize.Width - this.xw_btn_ok.Width) / 2;
            if (buttonType == CommFun.ButtonType.OK)
            {
                this.xw_btn_ok.Left = middle;
            }
            else if (buttonType == CommFun.ButtonType.Cancel)
            {
                this.xw_btn_cancel.Left = middle;
            }
        }

        private void ClickOK()
        {
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void ClickCancel()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void picbox_close_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void TipDialog_Load(object sender, EventArgs e)
        {
            CenterSingleButton();
            CommFun.SetSoftFont(this.Controls);
        }
    }
}
