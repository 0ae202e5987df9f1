using System;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Common;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;

namespace Dallera.Product.Xunwa.UserControls
{
    /// <summary>
    /// 在线首刷机型（原厂系统，且在服务器的在线首刷列表中）的刷机页
    /// </summary>
    public partial class xw_right_online_flash : UserControl
    {
        public xw_right_online_flash()
        {
            InitializeComponent();
            xw_btn_online_flash.DoCustomVoid += new xw_btn_normal.DoWork(StartToFlash);
        }

        /// <summary>
        /// The same one-click flash as xw_right_default_flash: step 1 and the full package, then
        /// the checking page in this page's panel.
        /// </summary>
        private void StartToFlash()
        {
            Panel pan = this.Parent as Panel;
            xw_right_flash_checking xw = new xw_right_flash_checking(null);
            // The completion screen turns this value into ostype "2" in its statistic request.
            Const.Flash_PreStep = 1;
            Const.FlashRomPacketName = "stable_full";
            if (SystemConnectedPhones.Current.IsMTKPhone)
            {
                Const.FlashRomPacketName = "dev_Full";
            }
            pan.Controls.Clear();
            pan.Controls.Add(xw);
            // DoEvents lets the panel paint the checking screen before this click handler returns.
            Application.DoEvents();
        }

        private void xw_right_online_flash_Load(object sender, EventArgs e)
        {
            CommFun.SetSoftFont(Controls);
        }
    }
}
