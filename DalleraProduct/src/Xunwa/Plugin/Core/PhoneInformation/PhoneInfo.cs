/*
 * Data holder for one phone. Its fields start as empty strings, "0", false or fresh OSUpGradeInfo
 * objects, so readers need not check for null. SystemConnectedPhones fills only Serial and
 * PhoneModel; the other fields keep their defaults until assigned.
 */
namespace Dallera.Product.Xunwa.Plugin.Core.PhoneInformation
{
    /// <summary>
    /// 一部已连接的手机：adb 读到的属性加服务器上该机型的记录
    /// </summary>
    public class PhoneInfo
    {
        /// <summary>adb 序列号</summary>
        internal string Serial = string.Empty;

        /// <summary>ro.product.model，大写</summary>
        public string PhoneModel = string.Empty;

        /// <summary>ro.product.device，服务器按它查机型</summary>
        public string PhoneDevice = string.Empty;

        /// <summary>ro.build.version.sdk，读不到时为 "0"</summary>
        public string Sdk = "0";

        /// <summary>挂载的存储卡数 (/mnt/sdcard, /mnt/sdcard2)</summary>
        public int SdCardNums;

        /// <summary>ro.galtetia.version，原厂系统为空</summary>
        public string GaltetiaVersion = string.Empty;

        /// <summary>ro.galtetia.version.type："0" 开发版，"1" 稳定版，原厂系统为空</summary>
        public string GaltetiaVersionType = string.Empty;

        public bool IsMTKPhone;

        public bool IsSupportedByGaltetia;

        public bool IsExistPatch;

        public string ImageUrl = string.Empty;

        public string RecoveryUrl = string.Empty;

        /// <summary>下载后的 recovery 路径，由刷机页面设置</summary>
        public string RecoveryRomPath = string.Empty;

        /// <summary>
        /// Separate records for the dev and stable lines, which GetOSUpGradeInfo picks with its
        /// isMustBeFull flag.
        /// </summary>
        public OSUpGradeInfo DevOSInfo = new OSUpGradeInfo();

        public OSUpGradeInfo StableOSInfo = new OSUpGradeInfo();
    }
}
