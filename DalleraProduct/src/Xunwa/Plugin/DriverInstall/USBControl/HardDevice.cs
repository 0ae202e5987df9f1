/*
 * Finds USB devices that lack a driver by running devcon status over all USB instance IDs and
 * parsing the text. Each unindented line sets the current instance, and an indented line showing
 * problem code 28 adds that instance's ID with its last segment removed. DriverInstall and the
 * yes/no check both use the resulting list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.CallADB;

namespace Dallera.Product.Xunwa.Plugin.DriverInstall.USBControl
{
    /// <summary>
    /// 通过 devcon 查询 USB 设备
    /// </summary>
    public static class HardDevice
    {
        /// <summary>设备管理器的问题代码 28：没有安装驱动</summary>
        private const string NoDriverProblem = "28";

        /// <summary>
        /// Matches "problem 28", "Problem: 28" and similar, capturing only the digits.
        /// </summary>
        private static readonly Regex ProblemCode = new Regex(@"problem:?\s*(\d+)", RegexOptions.IgnoreCase);

        internal static string DevconPath
        {
            get { return Const.XW_DriverInstallPath + "devcon.exe"; }
        }

        /// <summary>
        /// 有没有装驱动的 USB 设备
        /// </summary>
        public static bool CheckSysIsExsitDevicesNonDriver()
        {
            return GetDevicesNonDriver().Count > 0;
        }

        public static bool Is64Bit()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// devcon status "USB\*" 中问题代码为 28 的设备的硬件 ID (去掉最后一个反斜杠后的实例部分)。
        /// 每个设备一段：顶格的实例 ID 行，缩进的 Name: 行和状态行。
        /// </summary>
        internal static List<string> GetDevicesNonDriver()
        {
            List<string> ids = new List<string>();
            string output = CmdInvoke.Invoke(DevconPath, "status \"USB\\*\"");
            string instanceId = null;
            foreach (string raw in output.Split('\n'))
            {
                string line = raw.TrimEnd('\r', ' ', '\t');
                if (line.Length == 0)
                {
                    continue;
                }
                // An unindented line that is not a USB\ ID clears instanceId, so indented lines
                // after it are ignored.
                if (!char.IsWhiteSpace(line[0]))
                {
                    // 实例 ID 行，或最后的 "N matching device(s) found."
                    instanceId = line.StartsWith("USB\\", StringComparison.OrdinalIgnoreCase) ? line : null;
                    continue;
                }
                Match m = ProblemCode.Match(line);
                if (instanceId != null && m.Success && m.Groups[1].Value == NoDriverProblem)
                {
                    string hwid = instanceId;
                    int cut = instanceId.LastIndexOf('\\');
                    // Trims only when there are at least two backslashes:
                    // USB\VID_1234&PID_5678\ABC becomes USB\VID_1234&PID_5678, while an ID with
                    // one backslash is kept whole.
                    if (cut > instanceId.IndexOf('\\'))
                    {
                        hwid = instanceId.Substring(0, cut);
                    }
                    // Instances that share a hardware ID collapse into one entry, so each ID is
                    // installed only once.
                    if (!ids.Contains(hwid))
                    {
                        ids.Add(hwid);
                    }
                }
            }
            return ids;
        }
    }
}
