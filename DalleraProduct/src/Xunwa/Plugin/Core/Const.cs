/*
 * Holds process-wide settings, read once from appSettings when the class is first used, plus
 * mutable static flags and values that the flashing and device code share. A missing or unreadable
 * key becomes an empty string, so the derived paths fall back to defaults: the system temp folder,
 * or devcon directly in the program folder. Static initializers run in text order, so a field
 * built from other fields must stay below them.
 */
using System;
using System.Configuration;
using System.IO;

namespace Dallera.Product.Xunwa.Plugin.Core
{
    /// <summary>
    /// 全局设置和状态。设置来自程序的 App.config (appSettings)。
    /// </summary>
    public static class Const
    {
        #region 设置
        /// <summary>更新服务器地址，以 "/" 结尾；未配置时为空</summary>
        public static string ServerUrl = NormalizeUrl(Setting("ServerUrl"));

        /// <summary>
        /// Folder under the program directory that holds adb.exe and fastboot.exe; an empty value
        /// puts them in the program folder itself.
        /// </summary>
        internal static readonly string AdbFolder = Setting("AdbFolder");

        /// <summary>
        /// With "drivers" the devcon path becomes &lt;program&gt;\drivers\; an empty value gives
        /// &lt;program&gt;\.
        /// </summary>
        internal static readonly string DriverFolder = Setting("DriverFolder");

        public static string SoftFontName = string.Empty;

        /// <summary>程序所在目录，不带结尾分隔符</summary>
        public static string XW_MainModulePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        /// <summary>devcon.exe 所在目录，带结尾反斜杠</summary>
        public static string XW_DriverInstallPath = XW_MainModulePath + "\\" + (DriverFolder.Length == 0 ? string.Empty : DriverFolder.TrimEnd('\\', '/') + "\\");

        /// <summary>临时目录，不带结尾分隔符</summary>
        public static string PersonalFloderPath = (Setting("TempFolder").Length == 0 ? Path.GetTempPath() : Setting("TempFolder")).TrimEnd('\\', '/');

        /// <summary>MTK 驱动目录里的系统名，如 XP、Win7</summary>
        public static string SystemVersion = GetSystemVersion();

        public static string TestPhone = Setting("TestPhone");

        public static string TestScatterPath = Setting("TestScatterPath");

        public static string TestRomPath = Setting("TestRomPath");
        #endregion

        #region 运行状态
        public static bool IcoChangeNormal = false;

        public static bool IsRomDowning = false;

        public static bool IsOperatorPhone = false;

        public static bool IsUSBInserted = false;

        public static bool IsUSBRemoved = false;

        public static OperationState OperatePhoneState = OperationState.Ready;

        public static bool IsFlashRomFinished = false;

        public static string FlashRomID = string.Empty;

        public static string FlashRomHash = string.Empty;

        public static string FlashRomPacketName = string.Empty;

        public static int Flash_PreStep = 0;

        public static bool FlashIsDelData = false;

        /// <summary>当前手机的序列号 (adb -s)</summary>
        public static string CurrentDeviceName = string.Empty;

        public static string FirstFlashOnlinePhoneList = string.Empty;

        public static string CheckPatchLink = string.Empty;

        public static string ostype = string.Empty;
        #endregion

        /// <summary>
        /// Reads and trims an appSettings value; a missing key or a malformed config file yields an
        /// empty string instead of failing type initialization.
        /// </summary>
        private static string Setting(string key)
        {
            try
            {
                return (ConfigurationManager.AppSettings[key] ?? string.Empty).Trim();
            }
            catch (ConfigurationErrorsException)
            {
                return string.Empty;
            }
        }

        private static string NormalizeUrl(string url)
        {
            if (url.Length > 0 && !url.EndsWith("/"))
            {
                url += "/";
            }
            return url;
        }

        /// <summary>
        /// Maps the NT version to driver folder names: 5.x XP, 6.0 Vista, 6.1 Win7, any other 6.x
        /// Win8, and everything else Win10.
        /// </summary>
        private static string GetSystemVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
            {
                // 非 Windows (Mono) 下按 Win7 处理
                return "Win7";
            }
            Version v = os.Version;
            if (v.Major == 5)
            {
                return "XP";
            }
            if (v.Major == 6 && v.Minor == 0)
            {
                return "Vista";
            }
            if (v.Major == 6 && v.Minor == 1)
            {
                return "Win7";
            }
            if (v.Major == 6)
            {
                return "Win8";
            }
            // Any major version other than 5 or 6 lands here, including versions below 5.
            return "Win10";
        }
    }
}
