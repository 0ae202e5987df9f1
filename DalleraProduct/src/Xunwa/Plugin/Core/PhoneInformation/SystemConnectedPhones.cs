/*
 * Tracks the phones adb can see. ListSerials parses the "adb devices" output; GetPhone then runs
 * one getprop per serial, builds a fresh serial-to-model map, swaps it in whole, and keeps Current
 * while its serial is still listed. The map and Current are plain static fields, so readers see
 * either the old dictionary or the new one. The adb calls here go straight to CmdInvoke with the
 * tool path, so each names its own serial or none, with no prefix from CurrentDeviceName.
 */
using System;
using System.Collections.Generic;
using Dallera.Product.Xunwa.Plugin.Core.CallADB;
using ADB = Dallera.Product.Xunwa.Plugin.Core.CallADB.ADBCommand.CallADB;

namespace Dallera.Product.Xunwa.Plugin.Core.PhoneInformation
{
    /// <summary>
    /// adb 看到的手机 (序列号 -> 机型) 和当前选中的手机
    /// </summary>
    public static class SystemConnectedPhones
    {
        private static Dictionary<string, string> connectedPhones = new Dictionary<string, string>();

        /// <summary>下载文件的临时目录，不带结尾分隔符</summary>
        public static string TempDirPath = Const.PersonalFloderPath;

        /// <summary>选中的手机；没有手机时为 null</summary>
        public static PhoneInfo Current;

        /// <summary>序列号 -> 机型 (ro.product.model)</summary>
        public static Dictionary<string, string> ConnectedPhones
        {
            get { return connectedPhones; }
        }

        /// <summary>
        /// 读 adb devices 和每部手机的机型。Current 为空或已拔出时换成第一部手机 (只有机型)，
        /// 没有手机时为 null。
        /// </summary>
        public static void GetPhone()
        {
            // Built aside and assigned at the end, so ConnectedPhones never exposes a half-filled
            // map.
            Dictionary<string, string> phones = new Dictionary<string, string>();
            foreach (string serial in ListSerials())
            {
                string model = Getprop(serial, "ro.product.model");
                // A phone whose model cannot be read is listed under its serial instead.
                phones[serial] = model.Length == 0 ? serial : model;
            }
            connectedPhones = phones;

            // Reads Current once into a local, so the check below works on one consistent value.
            PhoneInfo current = Current;
            if (phones.Count == 0)
            {
                Current = null;
            }
            else if (current == null || !phones.ContainsKey(current.Serial))
            {
                // Dictionary enumeration order is not specified, so "first" means whichever entry
                // the loop yields first; it stops after one.
                foreach (KeyValuePair<string, string> item in phones)
                {
                    PhoneInfo phone = new PhoneInfo();
                    phone.Serial = item.Key;
                    // Only Serial and PhoneModel are set; the new PhoneInfo keeps every other
                    // default, including Sdk "0".
                    phone.PhoneModel = item.Value.ToUpper();
                    Current = phone;
                    break;
                }
            }
        }

        /// <summary>adb devices 列出至少一部状态为 device 的手机</summary>
        public static bool CheckDevices()
        {
            return ListSerials().Count > 0;
        }

        public static void Clear()
        {
            connectedPhones = new Dictionary<string, string>();
        }

        /// <summary>
        /// adb devices 里状态为 device 的序列号，如 "List of devices attached\r\nABC\tdevice\r\n" 得 [ABC]
        /// </summary>
        internal static List<string> ListSerials()
        {
            List<string> serials = new List<string>();
            // Uses the bare path instead of CallADB.Invoke, so no -s prefix is added to "devices".
            string output = CmdInvoke.Invoke(ADB.FilePath, "devices");
            foreach (string raw in output.Split('\n'))
            {
                string line = raw.Trim();
                // Skips blank lines, adb's "* daemon ..." startup messages and the header line.
                if (line.Length == 0 || line.StartsWith("*") || line.StartsWith("List of devices"))
                {
                    continue;
                }
                string[] parts = line.Split(new char[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Only the state "device" counts, so entries such as offline or unauthorized are
                // skipped; a repeated serial is kept once.
                if (parts.Length >= 2 && parts[1] == "device" && !serials.Contains(parts[0]))
                {
                    serials.Add(parts[0]);
                }
            }
            return serials;
        }

        private static string Getprop(string serial, string name)
        {
            return PropValue(CmdInvoke.Invoke(ADB.FilePath, "-s " + serial + " shell getprop " + name));
        }

        /// <summary>
        /// getprop 输出里的值：跳过 adb 的 "* daemon ..." 行，adb 报错 (error:) 时为空串
        /// </summary>
        internal static string PropValue(string output)
        {
            string value = string.Empty;
            // The last non-empty line not starting with "*" wins, so daemon start messages before
            // the value are ignored; an "error:" line anywhere makes the result empty.
            foreach (string raw in output.Split('\n'))
            {
                string line = raw.Trim();
                if (line.StartsWith("error:", StringComparison.OrdinalIgnoreCase))
                {
                    return string.Empty;
                }
                if (line.Length > 0 && !line.StartsWith("*"))
                {
                    value = line;
                }
            }
            return value;
        }
    }
}
