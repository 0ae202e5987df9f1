/*
 * Exposes the flashing functions of a native library under the mtk folder, together with a set of
 * download status values. Every function except openDownload takes an int handle, the same type
 * openDownload returns. setDownloadInfo passes a scatter file path and a port wait timeout, and
 * getStatus writes progress back by reference.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Dallera.Product.Xuwwa.Plugin.Core
{
    public static class MtkFlashHelper
    {
        public enum MTKDownloadStatus
        {
            DS_DOWNLOADING,
            DS_WAITDEVICE,
            DS_FAILED,
            DS_FINISH,
            DS_WAITDAVCOM
        }
        
        #region DLL Imports
        [DllImport(@"mtk\GaltetiaFlashTool.dll")]
        public static extern int openDownload();

        [DllImport(@"mtk\GaltetiaFlashTool.dll")]
        public static extern void closeDownload(int handle);

        [DllImport(@"mtk\GaltetiaFlashTool.dll")]
        public static extern int startDownload(int handle);

        /// <summary>
        /// No CharSet is given, so scatterFile is marshalled as an ANSI string by default.
        /// </summary>
        [DllImport(@"mtk\GaltetiaFlashTool.dll")]
        public static extern void setDownloadInfo(int handle, string scatterFile, int waitDAVPortTimeout);

        [DllImport(@"mtk\GaltetiaFlashTool.dll")]
        public static extern void stopDownload(int handle);

        /// <summary>
        /// progress is passed by reference so the library can write it back beside the returned
        /// int.
        /// </summary>
        [DllImport(@"mtk\GaltetiaFlashTool.dll")]
        public static extern int getStatus(int handle, ref int progress);

        /// <summary>
        /// The text is written into text; the returned pointer belongs to the library and is not
        /// freed here.
        /// </summary>
        [DllImport(@"mtk\GaltetiaFlashTool.dll")]
        public static extern IntPtr getStatusText(int handle, StringBuilder text, int maxLen);
        #endregion
    }
}
