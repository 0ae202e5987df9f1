/*
 * Final screen after a flash. On load it reports the flash to a stats URL built from
 * Const.FlashRomID and an ostype derived from Const.Flash_PreStep, then logs the reply. It then
 * shows either a patch-check button or the finish button, depending on the phone model and
 * IsExistPatch. Both buttons end in FlashFinished, which sets Const.IsFlashRomFinished and kills
 * the process. The three share buttons open sharing pages whose title is the message stored in sb
 * during Load.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Common;
using Dallera.Product.Xunwa.Plugin.Core.HttpGet;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;

namespace Dallera.Product.Xunwa.UserControls
{
    public partial class xw_right_flash_finished : UserControl
    {
        System.Text.StringBuilder sb = new StringBuilder();
        public xw_right_flash_finished()
        {
            InitializeComponent();
            // Reset here so the flag is true only after the user presses finish or check.
            Const.IsFlashRomFinished = false;
            xw_btn_flash_finished.DoCustomVoid += new xw_btn_normal.DoWork(FlashFinished);
            xw_btn_check.DoCustomVoid += new xw_btn_normal.DoWork(CheckPatch);
            xw_btn_sina.DoCustomVoid += new xw_btn_normal.DoWork(OpenSina);
            xw_btn_tencent.DoCustomVoid += new xw_btn_normal.DoWork(OpenTencent);
            xw_btn_renren.DoCustomVoid += new xw_btn_normal.DoWork(OpenRenren);
        }

        private void FlashFinished()
        {
            Const.IsFlashRomFinished = true;
            // Kill ends the process at once, so no code after this call and no normal shutdown
            // runs.
            Process.GetCurrentProcess().Kill();
        }

        private void CheckPatch()
        {
            CommFun.OpenUrl(Const.CheckPatchLink);
            // The link is opened before the kill, because nothing can run after FlashFinished.
            FlashFinished();
        }

        private void xw_right_flash_finished_Load(object sender, EventArgs e)
        {
            Const.IsOperatorPhone = false;
            sb.Append("经常听到身边的朋友提到@valriza，今天把手机刷成了最新的乐蛙系统，手机顿时精彩了太多！不用看教程，不用繁琐的手动操作，用乐蛙一键刷机工具一步搞定，你要是也用安卓的千元机\r\n            不妨来试试吧！");
            // Example: Flash_PreStep 1, set by the default-flash screen, gives "2"; any other
            // value gives "1".
            Const.ostype = Const.Flash_PreStep == 1 ? "2" : "1";
            string url = "http://admin.xunwa.example/xunwa/updatestat?romid=" + Const.FlashRomID + "&ostype=" + Const.ostype;
            // The request blocks Load until it returns, and the reply is only written to the log.
            string ret = HttpGetResult.GetResBtWebClient(url);
            CommonFun.WriteErrorLog("BIRet:" + url + "[" + ret + "]");
            // The patch path applies only when the device matches none of the six listed models
            // and IsExistPatch is true; in every other case the wait hint and finish button are
            // shown.
            if (SystemConnectedPhones.Current.PhoneDevice != "JiaYu_G2H"
                && SystemConnectedPhones.Current.PhoneDevice != "JiaYu_G3"
                && SystemConnectedPhones.Current.PhoneDevice != "JiaYu_G2L"
                && SystemConnectedPhones.Current.PhoneDevice != "JiaYu_G3_JB"
            && SystemConnectedPhones.Current.PhoneDevice != "JiaYu_G2L_JB"
            && SystemConnectedPhones.Current.PhoneDevice != "JiaYu_G2H_JB" && SystemConnectedPhones.Current.IsExistPatch)
            {
                label2.Visible = true;
                xw_btn_check.Visible = true;
                xw_btn_flash_finished.Visible = false;
                // The check button moves into the hidden finish button's spot, from (259,380) to
                // (259,328).
                xw_btn_check.Location = xw_btn_flash_finished.Location;
            }
            else
            {
                label2.Text = "温馨提示：请耐心等待手机进入系统，可能需要几分钟";
                label2.Visible = true;
                xw_btn_check.Visible = false;
                xw_btn_flash_finished.Visible = true;
            }
            CommFun.SetSoftFont(Controls);
        }

        private void OpenSina()
        {
            // EscapeDataString percent-encodes the whole message, including its CR LF and spaces,
            // so it fits in one query value.
            CommFun.OpenUrl("http://service.weibo.com/share/share.php?url=http%3A%2F%2Fwww.romsite.example/xunwa.html&pic=" +
           "&title=" + Uri.EscapeDataString(sb.ToString()) + "&appkey=&ralateUid=");
        }

        private void OpenTencent()
        {
            CommFun.OpenUrl("http://share.v.t.qq.com/index.php?c=share&a=index&url=http%3A%2F%2Fbbs.romsite.example" +
            "&appkey=&title=" + Uri.EscapeDataString(sb.ToString()));
        }

        private void OpenRenren()
        {
            CommFun.OpenUrl("http://share.renren.com/share/buttonshare?link=http://bbs.romsite.example&title=" + Uri.EscapeDataString(sb.ToString()));
        }
    }
}
