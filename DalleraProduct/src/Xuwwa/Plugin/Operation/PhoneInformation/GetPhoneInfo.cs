/*
 * Reads the current device's model, build and vendor properties over adb and counts its SD card
 * mounts from df output. It then fetches that device's record from the update server to fill in
 * support, patch and download fields. Non-empty patch-link and online-list values are also written
 * into shared Const fields.
 */
using System;
using System.Collections.Generic;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
using ADB = Dallera.Product.Xunwa.Plugin.Core.CallADB.ADBCommand.CallADB;

namespace Dallera.Product.Xuwwa.Plugin.Operation.PhoneInformation
{
    /// <summary>
    /// 读取 Const.CurrentDeviceName 指定的手机：adb 属性、存储卡，以及服务器上该机型的记录
    /// </summary>
    public class GetPhoneInfo
    {
        public PhoneInfo GetPhoneInfoByDevice()
        {
            PhoneInfo phone = new PhoneInfo();
            phone.Serial = Const.CurrentDeviceName;
            // Model is upper-cased, but the device name is kept as returned because it is the key
            // sent to the server below.
            phone.PhoneModel = Getprop("ro.product.model").ToUpper();
            phone.PhoneDevice = Getprop("ro.product.device");
            int sdk;
            string sdkText = Getprop("ro.build.version.sdk");
            // A non-numeric answer such as an empty string is stored as "0", while "19" is kept as
            // text.
            phone.Sdk = int.TryParse(sdkText, out sdk) ? sdkText : "0";
            phone.GaltetiaVersion = Getprop("ro.galtetia.version");
            // The version type is only queried when a version was found, which saves one adb call.
            phone.GaltetiaVersionType = phone.GaltetiaVersion.Length == 0 ? string.Empty : Getprop("ro.galtetia.version.type");
            phone.IsMTKPhone = Getprop("ro.mediatek.platform").Length > 0;
            phone.SdCardNums = CountSdCards(ADB.Invoke("shell df"));

            // 服务器上的机型记录
            Dictionary<string, string> record = UpdateServer.GetValues("device?device=" + UpdateServer.Escape(phone.PhoneDevice));
            phone.IsSupportedByGaltetia = UpdateServer.Value(record, "Supported") == "1";
            string patchLink = UpdateServer.Value(record, "PatchLink");
            phone.IsExistPatch = patchLink.Length > 0;
            // Const.CheckPatchLink is only overwritten when a link exists, so an empty value
            // leaves the earlier one in place; Const.FirstFlashOnlinePhoneList below follows the
            // same rule.
            if (phone.IsExistPatch)
            {
                Const.CheckPatchLink = patchLink;
            }
            phone.RecoveryUrl = UpdateServer.Value(record, "RecoveryUrl");
            phone.ImageUrl = UpdateServer.Value(record, "ImageUrl");
            // The two lookups differ only in their last argument: "0" fills DevOSInfo and "1"
            // fills StableOSInfo.
            phone.DevOSInfo = new GetOSUpGradeInfo(phone.PhoneDevice, phone.GaltetiaVersion, "0").UpLevelInfo;
            phone.StableOSInfo = new GetOSUpGradeInfo(phone.PhoneDevice, phone.GaltetiaVersion, "1").UpLevelInfo;

            string onlineList = UpdateServer.GetText("onlinelist");
            if (onlineList.Length > 0)
            {
                Const.FirstFlashOnlinePhoneList = onlineList;
            }
            return phone;
        }

        private static string Getprop(string name)
        {
            return SystemConnectedPhones.PropValue(ADB.Invoke("shell getprop " + name));
        }

        /// <summary>
        /// df 输出 (Filesystem Size Used Free Blksize) 中挂载点为 /mnt/sdcard 或 /mnt/sdcard2 的行数
        /// </summary>
        private static int CountSdCards(string df)
        {
            int count = 0;
            foreach (string raw in df.Split('\n'))
            {
                // Trim also drops a trailing '\r', so the exact path comparison below still
                // matches CRLF output.
                string[] parts = raw.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // Only an exact first column counts: "/mnt/sdcard 2G 1G 1G 4096" adds one, while
                // "/mnt/sdcard/extra" or the header line adds none.
                if (parts.Length > 0 && (parts[0] == "/mnt/sdcard" || parts[0] == "/mnt/sdcard2"))
                {
                    count++;
                }
            }
            return count;
        }
    }
}
