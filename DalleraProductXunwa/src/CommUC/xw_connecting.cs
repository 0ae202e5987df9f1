/*
 * Shows the phone-connecting banner; on load it starts the dashed progress line, which the
 * designer leaves stopped, and applies the shared software font.
 */
using System;
using System.Windows.Forms;

namespace Dallera.Product.Xunwa.CommUC
{
    /// <summary>
    /// 正在连接手机（检测设备、读取手机信息时显示）
    /// </summary>
    public partial class xw_connecting : UserControl
    {
        public xw_connecting()
        {
            InitializeComponent();
        }

        private void xw_connecting_Load(object sender, EventArgs e)
        {
            this.uc_line_process1.Start = true;
            Common.CommFun.SetSoftFont(this.Controls);
        }
    }
}
