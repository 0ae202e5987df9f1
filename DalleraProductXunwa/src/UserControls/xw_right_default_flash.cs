/*
 * Shows a prompt and a flash button. Clicking the button records the flash choice in shared Const
 * fields (pre-step 1, "stable_full", or "dev_Full" for MTK phones) and swaps the parent panel's
 * content for a new xw_right_flash_checking screen.
 */
using System;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Common;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;

namespace Dallera.Product.Xunwa.UserControls
{
    public partial class xw_right_default_flash : UserControl
    {
        public xw_right_default_flash()
        {
            InitializeComponent();
            xw_btn_default_flash.DoCustomVoid += new xw_btn_normal.DoWork(StartToFlash);

        }

        private void StartToFlash()
        {
            // The control must sit directly in a Panel; otherwise pan is null and the Clear call
            // below fails.
            Panel pan = this.Parent as Panel;
            xw_right_flash_checking xw = new xw_right_flash_checking(null);
            // xw_right_flash_finished reads this later: a value of 1 makes it report ostype "2".
            Const.Flash_PreStep = 1;
            Const.FlashRomPacketName = "stable_full";
            if (SystemConnectedPhones.Current.IsMTKPhone)
            {
                Const.FlashRomPacketName = "dev_Full";
            }
            // Clearing removes this control itself, so the new screen fully replaces it in the
            // panel.
            pan.Controls.Clear();
            pan.Controls.Add(xw);
            Application.DoEvents();
        }

        private void xw_right_default_flash_Load(object sender, EventArgs e)
        {
            CommFun.SetSoftFont(Controls);
        }
    }
}
