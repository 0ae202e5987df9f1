/*
 * Shows a prompt asking the user to check whether their phone needs a patch package, with a check
 * button below it. The constructor builds the label and button through InitializeComponent, then
 * hooks the button's DoCustomVoid event to CheckPatch, which opens a forum thread in the default
 * browser.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dallera.Product.Xunwa.UserControls
{
    public partial class xw_right_patch : UserControl
    {
        #region 设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only when disposing is true, while the base call
            // below runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lab_teach = new System.Windows.Forms.Label();
            this.xw_btn_normal1 = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.SuspendLayout();
            // 
            // lab_teach
            // 
            this.lab_teach.Font = new System.Drawing.Font("微软雅黑", 14.5F);
            this.lab_teach.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.lab_teach.Location = new System.Drawing.Point(173, 122);
            this.lab_teach.Name = "lab_teach";
            this.lab_teach.Size = new System.Drawing.Size(334, 28);
            this.lab_teach.TabIndex = 6;
            this.lab_teach.Text = "请检查您的手机是否需要刷入补丁包";
            // 
            // xw_btn_normal1
            // 
            this.xw_btn_normal1.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_normal1.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_check_normal;
            this.xw_btn_normal1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_normal1.ButtonText = "";
            this.xw_btn_normal1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_normal1.CustomFont = null;
            this.xw_btn_normal1.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_normal1.Location = new System.Drawing.Point(259, 324);
            this.xw_btn_normal1.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_normal1.MouseDownImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_check_pressed;
            this.xw_btn_normal1.MouseEnterImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_check_hovered;
            this.xw_btn_normal1.MouseleaveImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_check_normal;
            this.xw_btn_normal1.MouseUpImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_check_normal;
            this.xw_btn_normal1.Name = "xw_btn_normal1";
            this.xw_btn_normal1.Size = new System.Drawing.Size(162, 42);
            this.xw_btn_normal1.TabIndex = 7;
            // 
            // xw_right_patch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.xw_btn_normal1);
            this.Controls.Add(this.lab_teach);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "xw_right_patch";
            this.Size = new System.Drawing.Size(681, 433);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lab_teach;
        private xw_btn_normal xw_btn_normal1;

        #endregion


        public xw_right_patch()
        {
            // InitializeComponent creates xw_btn_normal1, so it must run before the handler is
            // attached; subscribing first would dereference a null field.
            InitializeComponent();
            // The check button opens the patch thread in the user's default browser.
            xw_btn_normal1.DoCustomVoid += new xw_btn_normal.DoWork(CheckPatch);
        }

        private void linkLab_teach_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Common.CommFun.OpenUrl("http://www.osvendor.example/");
        }
        private void CheckPatch()
        {
            // CommFun.OpenUrl opens the default browser.
            Common.CommFun.OpenUrl("http://bbs.osvendor.example/forum.php?mod=viewthread&tid=91363&page=1&extra=#pid2135225");
        }
    }
}
