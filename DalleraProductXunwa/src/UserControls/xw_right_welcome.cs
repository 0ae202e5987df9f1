/*
 * Shows whether the connected phone can be upgraded and starts the flash flow when it can. Two
 * upgrade-info lookups, one with "0" and one with "1", run as field initializers for the current
 * phone when the control is constructed. SetUI picks one by the phone's version type, and
 * SetTextUI switches between an up-to-date state with share buttons and an upgrade state with the
 * flash button. Clicking flash replaces the parent panel's contents with a checking control built
 * from the same info object.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Common;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
using Dallera.Product.Xunwa.UserControls;
namespace Dallera.Product.Xunwa.UserControls
{
    public partial class xw_right_welcome : UserControl
    {

        OSUpGradeInfo dev_os_info = new GetOSUpGradeInfo(SystemConnectedPhones.Current.PhoneDevice,
            SystemConnectedPhones.Current.GaltetiaVersion, "0").UpLevelInfo;
        OSUpGradeInfo stable_os_info = new GetOSUpGradeInfo(SystemConnectedPhones.Current.PhoneDevice,
            SystemConnectedPhones.Current.GaltetiaVersion, "1").UpLevelInfo;

        /// <summary>
        /// Share text filled in on Load and read by all three share handlers.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        public xw_right_welcome()
        {
            InitializeComponent();
            //注册事件 - 刷机 
            xw_btn_normal_flash.DoCustomVoid += new xw_btn_normal.DoWork(Flash);

            //注册事件 - 打开分享页面
            xw_btn_sina.DoCustomVoid += new xw_btn_normal.DoWork(OpenSina);
            xw_btn_tencent.DoCustomVoid += new xw_btn_normal.DoWork(OpenTencent);
            xw_btn_renren.DoCustomVoid += new xw_btn_normal.DoWork(OpenRenren);
        }

        private void xw_right_welcome_Load(object sender, EventArgs e)
        {
            sb.Append("经常听到身边的朋友提到@示例，今天把手机刷成了最新的示例系统，手机顿时精彩了太多！不用看教程，不用繁琐的手动操作，用示例一键刷机工具一步搞定，你要是也用安卓的千元机\r\n            不妨来试试吧！");
            SetUI();
            CommFun.SetSoftFont(this.Controls);
        }

        private void SetUI()
        {
            //default is dev version
            if (SystemConnectedPhones.Current.GaltetiaVersionType == "0")
            {
                SetTextUI(dev_os_info);
            }
            else
            {
                SetTextUI(stable_os_info);
            }

        }


        private void SetTextUI(OSUpGradeInfo gradeinfo)
        {
            // A null NewVersion is handled like an equal version, so an info object without a new
            // version shows the up-to-date state with sharing instead of the upgrade button.
            if (SystemConnectedPhones.Current.GaltetiaVersion == gradeinfo.NewVersion || gradeinfo.NewVersion == null)
            {
                //当前版本已经是最新
                label2.Text = "您的手机已经是最新的示例版本";
                label_title.Visible = false;
                label_current_version.Text = "当前版本 v" + SystemConnectedPhones.Current.GaltetiaVersion;
                label_current_version.Visible = true;
                xw_btn_normal_flash.Enabled = false;
                xw_btn_normal_flash.Visible = false;

                panel_share.Visible = true;

            }
            else
            {
                
                CommonFun.WriteErrorLog("CURRENT VERSION:" + SystemConnectedPhones.Current.GaltetiaVersion);
                CommonFun.WriteErrorLog("NEW VERSION：" + gradeinfo.NewVersion);
                label_current_version.Text = "最新版本 v" + gradeinfo.NewVersion;
                label_current_version.Visible = true;
                panel_share.Visible = false;
                xw_btn_normal_flash.Enabled = true;
                xw_btn_normal_flash.Visible = true;
            }
        }



        private void Flash()
        {
            // The parent is expected to be a Panel; all its children are removed and the checking
            // control takes their place.
            Panel rightpanel = this.Parent as Panel;
            xw_right_flash_checking checkingpart;
            if (SystemConnectedPhones.Current.GaltetiaVersionType == "0")
            {
                checkingpart = new xw_right_flash_checking(dev_os_info);
                // Const.FlashRomPacketName follows the same dev or stable choice as the info
                // object passed to the checking control.
                Const.FlashRomPacketName = "dev_Full";
            }
            else
            {
                checkingpart = new xw_right_flash_checking(stable_os_info);
                Const.FlashRomPacketName = "stable_full";
            }
            Const.Flash_PreStep = FlashSteps.Step3_DownLoadAndCheckPackage;
            rightpanel.Controls.Clear();
            rightpanel.Controls.Add(checkingpart);
            // Processes pending window messages so the new control is laid out and painted before
            // the click handler returns.
            Application.DoEvents();
        }


        private void OpenSina()
        {
            // Opens the default browser, with the share text from Load, URL-encoded, as the title.
            CommFun.OpenUrl("http://service.weibo.com/share/share.php?url=http%3A%2F%2Fwww.phone-os-vendor.example/xunwa.html&pic=&title=" + Uri.EscapeDataString(sb.ToString()) + "&appkey=&ralateUid=");
        }

        private void OpenTencent()
        {
            // Same pattern as OpenSina: the share text, URL-escaped, is appended as the title
            // parameter.
            CommFun.OpenUrl("http://share.v.t.qq.com/index.php?c=share&a=index&url=http%3A%2F%2Fbbs.phone-os-vendor.example&appkey=&title=" + Uri.EscapeDataString(sb.ToString()));
        }

        private void OpenRenren()
        {
            CommFun.OpenUrl("http://share.renren.com/share/buttonshare?link=http://bbs.phone-os-vendor.example&title=" + Uri.EscapeDataString(sb.ToString()));
        }
    }
}
