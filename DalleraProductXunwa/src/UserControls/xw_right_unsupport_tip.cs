/*
 * Shows a fixed two-line notice that the phone model is not supported yet. The page keeps no state
 * and only applies the shared font when it loads.
 */
using System;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Common;

namespace Dallera.Product.Xunwa.UserControls
{
    /// <summary>
    /// 该机型暂不支持的提示页
    /// </summary>
    public partial class xw_right_unsupport_tip : UserControl
    {
        public xw_right_unsupport_tip()
        {
            InitializeComponent();
        }

        private void xw_right_unsupport_tip_Load(object sender, EventArgs e)
        {
            CommFun.SetSoftFont(this.Controls);
        }
    }
}
