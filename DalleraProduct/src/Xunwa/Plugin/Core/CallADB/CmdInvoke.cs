/*
 * Starts a console tool with no window and with stdout and stderr redirected and decoded as UTF-8.
 * Two background threads drain the streams while the caller waits for exit, and the result is the
 * collected stdout followed by stderr. If the tool cannot be started, the failure is logged
 * through CommonFun.WriteErrorLog and its message is returned in place of output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace Dallera.Product.Xunwa.Plugin.Core.CallADB
{
    /// <summary>
    /// 运行命令行工具 (adb、fastboot、devcon)，返回标准输出加标准错误
    /// </summary>
    public static class CmdInvoke
    {
        /// <summary>
        /// 进程退出后再等输出读完的时间 (adb 启动的后台服务可能一直占着管道)
        /// </summary>
        private const int DrainMs = 2000;

        /// <summary>
        /// 不因退出码抛出；工具不存在或无法启动时返回异常文本
        /// </summary>
        public static string Invoke(string fileName, string arguments)
        {
            StringBuilder output = new StringBuilder();
            StringBuilder error = new StringBuilder();
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(fileName, arguments ?? string.Empty);
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                psi.StandardOutputEncoding = Encoding.UTF8;
                psi.StandardErrorEncoding = Encoding.UTF8;
                using (Process p = Process.Start(psi))
                {
                    Thread outPump = Pump(p.StandardOutput, output);
                    // Both streams are read at the same time, because reading one to the end first
                    // could stall if the child fills the other pipe's buffer.
                    Thread errPump = Pump(p.StandardError, error);
                    p.WaitForExit();
                    // Each join waits at most DrainMs, so a pump still blocked on a pipe held open
                    // by another process is abandoned; the text it gathered so far is still
                    // returned.
                    outPump.Join(DrainMs);
                    errPump.Join(DrainMs);
                }
            }
            catch (Exception ex)
            {
                CommonFun.WriteErrorLog("CMD " + fileName + " " + arguments + ":" + ex.Message);
                return ex.Message;
            }
            // Locks the builders because a pump that outlived its join may still be appending to
            // them.
            lock (output)
            {
                lock (error)
                {
                    return output.ToString() + error.ToString();
                }
            }
        }

        private static Thread Pump(StreamReader reader, StringBuilder sink)
        {
            Thread t = new Thread(delegate ()
            {
                // A read error ends that pump quietly, and whatever it had already appended is
                // kept.
                try
                {
                    char[] buffer = new char[4096];
                    int n;
                    while ((n = reader.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        lock (sink)
                        {
                            sink.Append(buffer, 0, n);
                        }
                    }
                }
                catch (Exception)
                {
                }
            });
            // Background threads, so an abandoned pump cannot keep the process alive on exit.
            t.IsBackground = true;
            t.Start();
            return t;
        }
    }
}
