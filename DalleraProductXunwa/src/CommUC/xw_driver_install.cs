/*
 * Shows a step banner whose dashed progress line, created stopped by the designer, starts moving
 * when the control loads.
 */
using System;
using System.Windows.Forms;

namespace Dallera.Product.Xunwa.CommUC
{
    public partial class xw_driver_install : UserControl
    {
        public xw_driver_install()
        {
            InitializeComponent();
        }

        private void xw_driver_install_Load(object sender, EventArgs e)
        {
            this.uc_line_process1.Start = true;
        }
    }
}
