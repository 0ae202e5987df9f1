/*
 * Runs fastboot from the same folder as adb and borrows CallADB.DevicePrefix, so both tools target
 * the serial held in Const.CurrentDeviceName.
 */
using System.IO;

namespace Dallera.Product.Xunwa.Plugin.Core.CallADB.ADBCommand
{
    /// <summary>
    /// 程序目录\AdbFolder\fastboot.exe；Const.CurrentDeviceName 有值时先加 -s
    /// </summary>
    public static class CallFastboot
    {
        internal static string FilePath
        {
            get { return Path.Combine(Path.Combine(Const.XW_MainModulePath, Const.AdbFolder), "fastboot.exe"); }
        }

        public static string Invoke(string arguments)
        {
            // fastboot takes the same -s serial switch as adb, so the one prefix serves both
            // tools.
            return CmdInvoke.Invoke(FilePath, CallADB.DevicePrefix() + arguments);
        }
    }
}
