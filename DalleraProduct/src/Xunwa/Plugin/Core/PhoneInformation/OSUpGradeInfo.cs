namespace Dallera.Product.Xunwa.Plugin.Core.PhoneInformation
{
    /// <summary>
    /// 一条 ROM 线 (开发版或稳定版) 的最新版本和下载信息
    /// </summary>
    public class OSUpGradeInfo
    {
        /// <summary>该线最新版本；服务器没有这条线时为 null</summary>
        public string NewVersion;

        /// <summary>完整包大小，如 "80M" (整 MB，向上取整)</summary>
        public string FullPackSize = string.Empty;

        public string FullPackDownloadPath = string.Empty;

        public string FullPackLocalPath = string.Empty;

        /// <summary>从当前版本到 NewVersion 的增量包，没有时为空</summary>
        public string UpgradePackDownloadPath = string.Empty;

        public string UpgradePackLocalPath = string.Empty;

        public string FullId = string.Empty;

        /// <summary>完整包的 MD5 (小写十六进制)</summary>
        public string FullHash = string.Empty;
    }
}
