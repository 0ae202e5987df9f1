/*
 * Instruction page that stays hidden until its designer timer first ticks, 250 ms after it starts,
 * and then stays visible; its button opens a help web page.
 */
using System;
using System.Windows.Forms;

namespace Dallera.Product.Xunwa.CommUC
{
    public partial class xw_pre_connect : UserControl
    {
        public xw_pre_connect()
        {
            InitializeComponent();
            this.Visible = false;
            xw_btn_open.DoCustomVoid += new UserControls.xw_btn_normal.DoWork(OpenPage);
        }

        private void timer_show_control_Tick(object sender, EventArgs e)
        {
            this.Visible = true;
            // Disabling the timer means the page is shown only once.
            timer_show_control.Enabled = false;
        }

        private void OpenPage()
        {
            Common.CommFun.OpenUrl("http://bbs.osvendor.example/thread-91229-1-1.html");
        }
    }
}
