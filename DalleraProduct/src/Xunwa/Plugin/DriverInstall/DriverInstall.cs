/*
 * Installs the bundled WinUSB inf for every USB device that HardDevice reports as driverless, with
 * one devcon install per hardware ID and each devcon output logged. It then runs devcon rescan and
 * raises ChangeState with the result. Everything runs synchronously on the calling thread, and the
 * ChangeState handlers run there too.
 */
using System.Collections.Generic;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.CallADB;
using Dallera.Product.Xunwa.Plugin.DriverInstall.USBControl;

namespace Dallera.Product.Xunwa.Plugin.DriverInstall
{
    /// <summary>
    /// 用 devcon 给没有驱动的手机装 USB (adb) 驱动
    /// </summary>
    public static class DriverInstall
    {
        public delegate void ChangeDownLoadState(ADBDriverInstallState state);

        public static event ChangeDownLoadState ChangeState;

        /// <summary>
        /// 报告 Installing，再对每个没有驱动的设备安装 驱动目录\usb_driver\android_winusb.inf，
        /// 然后 rescan；全部成功报告 Success，否则 Failed，没有这样的设备报告 NoDevices。
        /// </summary>
        public static void MtkPhoneDriverInstall()
        {
            OnChangeState(ADBDriverInstallState.Installing);
            List<string> hwids = HardDevice.GetDevicesNonDriver();
            if (hwids.Count == 0)
            {
                OnChangeState(ADBDriverInstallState.NoDevices);
                return;
            }
            // Relies on XW_DriverInstallPath ending in a backslash.
            string inf = Const.XW_DriverInstallPath + "usb_driver\\android_winusb.inf";
            bool allInstalled = true;
            foreach (string hwid in hwids)
            {
                string output = CmdInvoke.Invoke(HardDevice.DevconPath, "install \"" + inf + "\" \"" + hwid + "\"");
                CommonFun.WriteErrorLog("DRIVER INSTALL " + hwid + ":" + output.Trim());
                // Success is judged from devcon's text, since CmdInvoke returns only output; a
                // missing devcon yields an exception message and so counts as a failure.
                if (output.IndexOf("Drivers installed successfully.", System.StringComparison.OrdinalIgnoreCase) < 0)
                {
                    allInstalled = false;
                }
            }
            // Rescan runs whatever the outcome, so devices are re-enumerated before the result is
            // reported.
            CmdInvoke.Invoke(HardDevice.DevconPath, "rescan");
            OnChangeState(allInstalled ? ADBDriverInstallState.Success : ADBDriverInstallState.Failed);
        }

        private static void OnChangeState(ADBDriverInstallState state)
        {
            ChangeDownLoadState handler = ChangeState;
            if (handler != null)
            {
                handler(state);
            }
        }
    }
}
