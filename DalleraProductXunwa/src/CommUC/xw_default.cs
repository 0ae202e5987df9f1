/*
 * Shows one page in its lower panel, chosen by a status string: connecting, driver install, device
 * list, or by default the pre-connect instructions.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dallera.Product.Xunwa.CommUC
{
    public partial class xw_default : UserControl
    {
        /// <summary>
        /// Holds the constructor's status; it stays empty when the parameterless constructor is
        /// used.
        /// </summary>
        public string strStatus = string.Empty;

        public xw_default()
        {
            InitializeComponent();
        }

        public xw_default(string status)
        {
            InitializeComponent();
            strStatus = status;
            panel_down.Controls.Clear();
            // Case strings must match exactly; any other value, null included, gives the default
            // page. Pages sit 46 pixels down, except the device list, which fills the 800x286
            // panel from its origin.
            switch (status)
            {
                case "CONNECTING": //首先进入的搜索手机
                    xw_connecting xwPage = new xw_connecting();
                    xwPage.Location = new System.Drawing.Point(0, 46);
                    panel_down.Controls.Add(xwPage);
                    break;
                case "DRIVERING": //驱动安装界面
                    xw_driver_install xwPage2 = new xw_driver_install();
                    xwPage2.Location = new System.Drawing.Point(0, 46);
                    panel_down.Controls.Add(xwPage2);
                    break;
                case "DEVICElIST":
                    xw_device_list xwPage3 = new xw_device_list();
                    xwPage3.Location =  new System.Drawing.Point(0, 0);
                    panel_down.Controls.Add(xwPage3);
                    break;
                default: //第一次进入的手机点亮说明
                    xw_pre_connect xwPage1 = new xw_pre_connect();
                    xwPage1.Location = new System.Drawing.Point(0, 46);
                    panel_down.Controls.Add(xwPage1);
                    break;
            }
           
        }
    }
}
