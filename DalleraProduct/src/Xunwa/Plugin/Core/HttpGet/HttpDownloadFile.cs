/*
 * Downloads one URL to a file. DownloadFileAsync creates the directory and gets the response
 * synchronously on the caller's thread, then a BackgroundWorker streams the body to disk. Byte
 * counters are updated through Interlocked, and progress is raised only when the whole percent
 * changes. A failure before the worker starts is rethrown inside DoWork, so subscribers see it as
 * the completed event's Error, the same as a failure during copying. Cancelling stops the loop
 * after the next chunk, deletes the partial file and reports Cancelled.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;

namespace Dallera.Product.Xunwa.Plugin.Core.HttpGet
{
    /// <summary>
    /// 在 BackgroundWorker 上把一个 URL 下载到本地文件，报告百分比，可取消。
    /// </summary>
    public class HttpDownloadFile
    {
        /// <summary>
        /// Replaced on each DownloadFileAsync call, so CancelAsync reaches only the latest worker.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Read and written only through Interlocked, so reads of these 64-bit values from other
        /// threads are not torn while the worker updates them.
        /// </summary>
        private long fileDLsize;
        private long fileTotalSize;

        /// <summary>进度 (百分比，总大小未知时为 0)</summary>
        public event ProgressChangedEventHandler DownloadProgressChangedEventHandler;

        /// <summary>下载结束：Cancelled 表示取消，Error 表示失败</summary>
        public event RunWorkerCompletedEventHandler DownloadWorkerCompletedEventHandle;

        /// <summary>已下载字节数</summary>
        public long FileDLsize
        {
            get { return Interlocked.Read(ref fileDLsize); }
        }

        /// <summary>总字节数；未开始下载为 0，未知时为负数</summary>
        public long FileTotalSize
        {
            get { return Interlocked.Read(ref fileTotalSize); }
        }

        /// <summary>
        /// 建好目录并取得应答 (此时 FileTotalSize 已知)，再在后台写文件
        /// </summary>
        public void DownloadFileAsync(string url, string localPath)
        {
            // Asks any running download to stop but does not wait for it; the old worker may still
            // finish and raise its own completion event.
            CancelAsync();
            Interlocked.Exchange(ref fileDLsize, 0);
            // -1 means "unknown" until the response arrives; ContentLength is also -1 when the
            // server sends no length.
            Interlocked.Exchange(ref fileTotalSize, -1);

            WebResponse response = null;
            Exception error = null;
            try
            {
                string dir = Path.GetDirectoryName(localPath);
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = HttpGetResult.TimeoutMs;
                request.ReadWriteTimeout = HttpGetResult.TimeoutMs;
                // GetResponse blocks the caller for up to TimeoutMs; it throws for non-success
                // status codes as well as for network errors, and both end up in error.
                response = request.GetResponse();
                Interlocked.Exchange(ref fileTotalSize, response.ContentLength);
            }
            catch (Exception ex)
            {
                error = ex;
                CommonFun.WriteErrorLog("DOWNLOAD " + url + ":" + ex.Message);
            }

            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += delegate (object sender, DoWorkEventArgs e)
            {
                if (error != null)
                {
                    // Rethrowing here makes BackgroundWorker deliver the exception as
                    // RunWorkerCompletedEventArgs.Error.
                    throw error;
                }
                Download((BackgroundWorker)sender, response, localPath, e);
            };
            worker.ProgressChanged += delegate (object sender, ProgressChangedEventArgs e)
            {
                ProgressChangedEventHandler handler = DownloadProgressChangedEventHandler;
                if (handler != null)
                {
                    handler(this, e);
                }
            };
            worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                RunWorkerCompletedEventHandler handler = DownloadWorkerCompletedEventHandle;
                if (handler != null)
                {
                    handler(this, e);
                }
            };
            worker.RunWorkerAsync();
        }

        public void CancelAsync()
        {
            if (worker != null && worker.IsBusy)
            {
                worker.CancelAsync();
            }
        }

        private void Download(BackgroundWorker bw, WebResponse response, string localPath, DoWorkEventArgs e)
        {
            bool cancelled = false;
            using (response)
            using (Stream input = response.GetResponseStream())
            using (FileStream output = new FileStream(localPath, FileMode.Create, FileAccess.Write))
            {
                byte[] buffer = new byte[64 * 1024];
                // Read once; with an unknown (-1) or zero length, every report is 0%.
                long total = FileTotalSize;
                int lastPercent = -1;
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // Cancellation is checked only after a chunk has been read, so a stalled read
                    // can delay it by up to ReadWriteTimeout.
                    if (bw.CancellationPending)
                    {
                        cancelled = true;
                        break;
                    }
                    output.Write(buffer, 0, read);
                    long done = Interlocked.Add(ref fileDLsize, read);
                    // Example: 32 MB done of 80 MB gives 40. Multiplying before dividing keeps
                    // integer precision, and long arithmetic keeps done*100 from overflowing.
                    int percent = total > 0 ? (int)(done * 100 / total) : 0;
                    // Reporting only when the whole percent changes keeps ProgressChanged to about
                    // 101 events per download.
                    if (percent != lastPercent)
                    {
                        lastPercent = percent;
                        bw.ReportProgress(percent);
                    }
                }
            }
            if (cancelled)
            {
                // 取消时删掉不完整的文件
                try
                {
                    File.Delete(localPath);
                }
                catch (Exception)
                {
                }
                // Setting Cancel makes RunWorkerCompleted report Cancelled instead of success.
                e.Cancel = true;
            }
        }
    }
}
