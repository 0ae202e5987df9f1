/*
 * Shows one centered label saying the server cannot be reached. Callers may replace its text
 * through showtext at any time. On load, the program's shared font is applied to the label.
 */
using System;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Common;

namespace Dallera.Product.Xunwa.UserControls
{
    /// <summary>
    /// 网络不通（连不上服务器或资源获取失败）时的提示页
    /// </summary>
    public partial class xw_right_internet_unconnected : UserControl
    {
        public xw_right_internet_unconnected()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示的提示文字；不设置时显示设计器中的默认文字
        /// </summary>
        public string showtext
        {
            get { return lab_descript.Text; }
            set { lab_descript.Text = value; }
        }

        private void xw_right_internet_unconnected_Load(object sender, EventArgs e)
        {
            CommFun.SetSoftFont(this.Controls);
        }
    }
}
