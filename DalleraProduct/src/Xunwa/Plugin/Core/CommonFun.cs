/*
 * Shared helpers: an error log serialized by a lock and kept under the temporary folder, URL
 * file-name extraction, zip extraction, the MD5 of a file, a point-in-rectangle test, and a
 * reachability check that sends HEAD to the update server's ping path. The log and hash helpers
 * catch their failures instead of throwing, and MD5 failures are written to the same log.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using Dallera.Product.Xunwa.Plugin.Core.HttpGet;

namespace Dallera.Product.Xunwa.Plugin.Core
{
    public static class CommonFun
    {
        private static readonly object LogLock = new object();

        /// <summary>日志文件：临时目录\ValraLio\log\error.log</summary>
        internal static string LogFilePath
        {
            get { return Path.Combine(Path.Combine(Const.PersonalFloderPath, "ValraLio"), Path.Combine("log", "error.log")); }
        }

        /// <summary>
        /// 追加一行带时间的日志；"del" 清空日志。从不抛出异常。
        /// </summary>
        public static void WriteErrorLog(string msg)
        {
            // The static lock keeps lines written by concurrent threads from interleaving, and
            // keeps a "del" from racing an append within this process.
            lock (LogLock)
            {
                try
                {
                    string path = LogFilePath;
                    if (msg == "del")
                    {
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                        return;
                    }
                    // Creates the log folder on the first write, since AppendAllText does not
                    // create directories.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine, Encoding.UTF8);
                }
                catch (Exception)
                {
                    // 日志失败不影响程序
                }
            }
        }

        /// <summary>
        /// URL 的最后一段，不含查询串，如 http://h/files/a.zip?x=1 得 a.zip
        /// </summary>
        public static string GetUrlFileName(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            // Cuts the query and fragment first, so a '/' inside them cannot be taken as the last
            // path separator.
            int cut = url.IndexOfAny(new char[] { '?', '#' });
            if (cut >= 0)
            {
                url = url.Substring(0, cut);
            }
            // With no '/', LastIndexOf gives -1 and the whole string is returned; a URL ending in
            // '/' gives an empty name.
            return url.Substring(url.LastIndexOf('/') + 1);
        }

        /// <summary>
        /// 解压到目录 (目录里不能已有同名文件)
        /// </summary>
        public static void UnZip(string zipFile, string folder)
        {
            ZipFile.ExtractToDirectory(zipFile, folder);
        }

        /// <summary>
        /// 文件的 MD5，小写十六进制；读不到文件时为空串
        /// </summary>
        public static string getMD5Hash(string path)
        {
            try
            {
                using (MD5 md5 = MD5.Create())
                using (FileStream fs = File.OpenRead(path))
                {
                    byte[] hash = md5.ComputeHash(fs);
                    StringBuilder sb = new StringBuilder(hash.Length * 2);
                    foreach (byte b in hash)
                    {
                        // Two lowercase hex digits per byte, so the 16-byte MD5 becomes 32
                        // characters.
                        sb.Append(b.ToString("x2"));
                    }
                    return sb.ToString();
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog("MD5:" + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 鼠标坐标 (控件内) 是否还在控件上
        /// </summary>
        public static bool CheckMouseIsOnControl(int x, int y, int width, int height)
        {
            // Width and height are exclusive bounds: on a 100x50 control, (99,49) is inside and
            // (100,0) is not.
            return x >= 0 && y >= 0 && x < width && y < height;
        }

        /// <summary>
        /// 更新服务器是否可达
        /// </summary>
        public static bool IsInternetConnected()
        {
            if (string.IsNullOrEmpty(Const.ServerUrl))
            {
                return false;
            }
            // Const gives ServerUrl a trailing '/', so this requests <server>/ping.
            return HttpGetResult.CheckResIsLive(Const.ServerUrl + "ping");
        }
    }
}
