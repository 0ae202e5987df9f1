/*
 * Queries the update server once, in the constructor, for a device and version, and copies the
 * key=value reply into an OSUpGradeInfo; a missing key or an unreachable server leaves that field
 * empty.
 */
using System.Collections.Generic;

namespace Dallera.Product.Xunwa.Plugin.Core.PhoneInformation
{
    /// <summary>
    /// 向服务器查询机型的升级信息。isMustBeFull 为 "1" 时取稳定版线，否则取开发版线。
    /// </summary>
    public class GetOSUpGradeInfo
    {
        private readonly OSUpGradeInfo upLevelInfo = new OSUpGradeInfo();

        public GetOSUpGradeInfo(string device, string version, string isMustBeFull)
        {
            // Any value other than the exact string "1", null included, selects the dev line.
            string line = isMustBeFull == "1" ? "stable" : "dev";
            Dictionary<string, string> values = UpdateServer.GetValues("upgrade?device=" + UpdateServer.Escape(device)
                + "&version=" + UpdateServer.Escape(version) + "&line=" + line);
            string newVersion = UpdateServer.Value(values, "NewVersion");
            // Only NewVersion turns empty into null, matching the OSUpGradeInfo contract; the
            // other fields stay empty strings.
            upLevelInfo.NewVersion = newVersion.Length == 0 ? null : newVersion;
            upLevelInfo.FullPackSize = UpdateServer.Value(values, "FullPackSize");
            upLevelInfo.FullPackDownloadPath = UpdateServer.Value(values, "FullPackDownloadPath");
            upLevelInfo.UpgradePackDownloadPath = UpdateServer.Value(values, "UpgradePackDownloadPath");
            upLevelInfo.FullId = UpdateServer.Value(values, "FullId");
            upLevelInfo.FullHash = UpdateServer.Value(values, "FullHash");
        }

        /// <summary>从不为 null；查不到时 NewVersion 为 null，其余为空串</summary>
        public OSUpGradeInfo UpLevelInfo
        {
            get { return upLevelInfo; }
        }
    }
}
