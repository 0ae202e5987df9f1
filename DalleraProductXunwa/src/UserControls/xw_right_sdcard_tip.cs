/*
 * Tells the user that the phone's storage card blocks flashing, with a message chosen by
 * Cardstate. Its back button returns the parent panel to the page for the step recorded in
 * Const.Flash_PreStep.
 */
using System;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Plugin.Core;
namespace Dallera.Product.Xunwa.UserControls
{
    public partial class xw_right_sdcard_tip : UserControl
    {
        private CardState _cardstate;

        public xw_right_sdcard_tip()
        {
            InitializeComponent();
            xw_btn_sdcard_back.DoCustomVoid += new xw_btn_normal.DoWork(SDCardBack);
        }

        public CardState Cardstate
        {
            get { return _cardstate; }
            set { _cardstate = value; }
        }


        private void xw_right_sdcard_tip_Load(object sender, EventArgs e)
        {
            // Cardstate must be set before the control loads; any other state keeps the designer's
            // no-card text.
            if (Cardstate == CardState.NoCardExisted)
            {
                lab_descript.Text = "您的手机存储卡没有插上，无法进行刷机";
            }
            else if (Cardstate == CardState.SpaceNotEnough)
            {
                lab_descript.Text ="您的存储卡容量不够，无法进行刷机";
            }

            Common.CommFun.SetSoftFont(this.Controls);
        }


        private void SDCardBack()
        {
            // Requires a Panel parent, whose contents are replaced by the earlier page.
            Panel parent = this.Parent as Panel;
            // A step matching no case leaves the panel's contents unchanged.
            switch (Const.Flash_PreStep)
            {
                case 1:
                    UserControls.xw_right_default_flash DefaultFlash = new UserControls.xw_right_default_flash();
                    parent.Controls.Clear();
                    parent.Controls.Add(DefaultFlash);
                    break;
                case 2:
                    UserControls.xw_right_ver_choose Verchoose = new UserControls.xw_right_ver_choose();
                    parent.Controls.Clear();
                    parent.Controls.Add(Verchoose);
                    break;
                case FlashSteps.Step3_DownLoadAndCheckPackage:
                    UserControls.xw_right_welcome Welcome = new UserControls.xw_right_welcome();
                    parent.Controls.Clear();
                    parent.Controls.Add(Welcome);
                    break;
            }

            // Cleared in every case, including when no page is swapped in.
            Const.IsOperatorPhone = false;
           
        }

    }
}
