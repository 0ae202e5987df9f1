/*
 * Runs adb from the program's adb folder; Invoke passes the arguments to CmdInvoke after the
 * device prefix, which CallFastboot also reuses.
 */
using System.IO;

namespace Dallera.Product.Xunwa.Plugin.Core.CallADB.ADBCommand
{
    /// <summary>
    /// 程序目录\AdbFolder\adb.exe；Const.CurrentDeviceName 有值时先加 -s
    /// </summary>
    public static class CallADB
    {
        internal static string FilePath
        {
            get { return Path.Combine(Path.Combine(Const.XW_MainModulePath, Const.AdbFolder), "adb.exe"); }
        }

        public static string Invoke(string arguments)
        {
            return CmdInvoke.Invoke(FilePath, DevicePrefix() + arguments);
        }

        internal static string DevicePrefix()
        {
            // With CurrentDeviceName ABC and arguments "devices", the command line becomes "-s ABC
            // devices"; the trailing space keeps the switch apart from the arguments.
            return string.IsNullOrEmpty(Const.CurrentDeviceName) ? string.Empty : "-s " + Const.CurrentDeviceName + " ";
        }
    }
}
