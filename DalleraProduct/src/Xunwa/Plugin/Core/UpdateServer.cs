/*
 * Fetches text from paths under Const.ServerUrl and parses it into a case-insensitive key=value
 * dictionary. With no server configured, or on any HTTP failure, the text is empty, so callers get
 * an empty dictionary and Value returns empty strings.
 */
using System;
using System.Collections.Generic;
using Dallera.Product.Xunwa.Plugin.Core.HttpGet;

namespace Dallera.Product.Xunwa.Plugin.Core
{
    /// <summary>
    /// 更新服务器 (Const.ServerUrl)。应答是纯文本，每行 key=value。
    ///   device?device=D                      Supported, PatchLink, RecoveryUrl, ImageUrl
    ///   onlinelist                           每行一个机型 (ro.product.device)
    ///   upgrade?device=D&amp;version=V&amp;line=dev|stable
    ///                                        NewVersion, FullPackSize, FullPackDownloadPath,
    ///                                        UpgradePackDownloadPath, FullId, FullHash
    ///   ping                                 ok
    /// </summary>
    internal static class UpdateServer
    {
        internal static string GetText(string pathAndQuery)
        {
            if (string.IsNullOrEmpty(Const.ServerUrl))
            {
                return string.Empty;
            }
            return HttpGetResult.GetResBtWebClient(Const.ServerUrl + pathAndQuery);
        }

        internal static Dictionary<string, string> GetValues(string pathAndQuery)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string raw in GetText(pathAndQuery).Split('\n'))
            {
                string line = raw.Trim();
                // eq > 0 drops lines without '=' and lines that start with '=' (an empty key); a
                // value may itself contain '=', since only the first one splits.
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    // If a key repeats, the last value wins.
                    values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            return values;
        }

        internal static string Value(Dictionary<string, string> values, string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : string.Empty;
        }

        internal static string Escape(string value)
        {
            // null becomes an empty parameter; e.g. "a b&c" is sent as a%20b%26c.
            return Uri.EscapeDataString(value ?? string.Empty);
        }
    }
}
