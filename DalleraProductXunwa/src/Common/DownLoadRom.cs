/*
 * Downloads a ROM package (full or upgrade) and a recovery package for the connected phone into
 * per-model folders under the temp directory, and keeps each download's percentage in a public
 * field. DownLoadRomPacket is the entry point: it loads upgrade info if none was given, stores the
 * package id and hash in Const, and picks the full or upgrade package from
 * Const.FlashRomPacketName. It then starts each download only if its URL answers as live, so the
 * two transfers run side by side. The event handlers that update progress and unzip the recovery
 * package are attached only by the OSUpGradeInfo constructor.
 */
using System;
using System.IO;
using System.ComponentModel;

using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
using Dallera.Product.Xunwa.Plugin.Core.HttpGet;

namespace Dallera.Product.Xunwa.Common
{
    public class DownLoadRom
    {
        public HttpDownloadFile DownloadRecovery = new HttpDownloadFile();
        public HttpDownloadFile DownloadRom = new HttpDownloadFile();

        /// <summary>
        /// Percentages stay within at most 100 because the progress handlers clamp larger values. A
        /// completed run sets 100 and a cancelled one sets 0.
        /// </summary>
        public int dlrec_process = 0;  //恢复卡刷包下载进度

        public int dlrom_process = 0;   //ROM下载进度

        /// <summary>
        /// Set by StartDownloadRom to the local file of whichever package it chose.
        /// </summary>
        public string RomPath = string.Empty;

        public string RecoveryPath = string.Empty;

        /// <summary>
        /// Null means no package has been chosen yet, and StartDownloadRom does nothing in that
        /// state. DownLoadRomPacket sets it from the package name.
        /// </summary>
        private bool? _IsDownloadFullPack = null;
        public bool? IsDownloadFullPack
        {
            get { return _IsDownloadFullPack; }
            set { _IsDownloadFullPack = value; }
        }

        /// <summary>
        /// Null when built with the parameterless constructor until DownLoadRomPacket fills it from
        /// GetRomDownInfo.
        /// </summary>
        private OSUpGradeInfo GradeInfo;

        public DownLoadRom()
        {
        }

        /// <summary>
        /// Subscribing here means an instance built with the parameterless constructor never
        /// updates dlrec_process or dlrom_process.
        /// </summary>
        public DownLoadRom(OSUpGradeInfo gradeInfo)
            : this()
        {
            this.GradeInfo = gradeInfo;
            DownloadRecovery.DownloadProgressChangedEventHandler += new ProgressChangedEventHandler(DownloadRecovery_DownloadProgressChangedEventHandler);
            DownloadRecovery.DownloadWorkerCompletedEventHandle += new RunWorkerCompletedEventHandler(DownloadRecovery_DownloadWorkerCompletedEventHandle);
            DownloadRom.DownloadProgressChangedEventHandler += new ProgressChangedEventHandler(DownloadRom_DownloadProgressChangedEventHandler);
            DownloadRom.DownloadWorkerCompletedEventHandle += new RunWorkerCompletedEventHandler(DownloadRom_DownloadWorkerCompletedEventHandle);
        }

        /// <summary>
        /// 开始下载恢复即恢复卡刷包
        /// </summary>
        public void StartDownloadRecovery()
        {
            if (!string.IsNullOrEmpty(SystemConnectedPhones.Current.RecoveryUrl))
            {
                // Path is TempDirPath\ValraLio\rec\<PhoneModel>\<name>, where <name> is what
                // GetUrlFileName returns for RecoveryUrl. Two models never share a folder.
                SystemConnectedPhones.Current.RecoveryRomPath = string.Format("{0}\\ValraLio\\rec\\{1}\\{2}", SystemConnectedPhones.TempDirPath, SystemConnectedPhones.Current.PhoneModel, CommonFun.GetUrlFileName(SystemConnectedPhones.Current.RecoveryUrl));
                // Clears the whole per-model recovery folder, including any earlier "recovery"
                // unzip folder, so old files cannot be mistaken for the new download. A failed
                // delete is only logged and the download still starts.
                string dirpath = Path.GetDirectoryName(SystemConnectedPhones.Current.RecoveryRomPath);
                if (Directory.Exists(dirpath))
                {
                    try
                    {
                        Directory.Delete(dirpath, true);
                    }
                    catch (Exception ex)
                    {
                        CommonFun.WriteErrorLog("删除RECOVERY:" + ex.ToString());
                    }
                }
                // Returns at once; completion is seen only through
                // DownloadRecovery_DownloadWorkerCompletedEventHandle.
                DownloadRecovery.DownloadFileAsync(SystemConnectedPhones.Current.RecoveryUrl, SystemConnectedPhones.Current.RecoveryRomPath);
            }
        }

        /// <summary>
        /// 下载ROM
        /// </summary>
        public void StartDownloadRom()
        {
            if (IsDownloadFullPack != null)
            {
                if (IsDownloadFullPack.Value)
                {
                    // The ROM folder is created if missing but, unlike the recovery folder, is not
                    // emptied first, so older packages stay beside the new one.
                    GradeInfo.FullPackLocalPath = string.Format("{0}\\ValraLio\\rom\\{1}\\{2}", SystemConnectedPhones.TempDirPath, SystemConnectedPhones.Current.PhoneModel, CommonFun.GetUrlFileName(GradeInfo.FullPackDownloadPath));
                    this.RomPath = GradeInfo.FullPackLocalPath;
                    string dirpath = Path.GetDirectoryName(GradeInfo.FullPackLocalPath);
                    if (!Directory.Exists(dirpath))
                    {
                        Directory.CreateDirectory(dirpath);
                    }
                    DownloadRom.DownloadFileAsync(GradeInfo.FullPackDownloadPath, GradeInfo.FullPackLocalPath);
                }
                else
                {
                    GradeInfo.UpgradePackLocalPath = string.Format("{0}\\ValraLio\\rom\\{1}\\{2}", SystemConnectedPhones.TempDirPath, SystemConnectedPhones.Current.PhoneModel, CommonFun.GetUrlFileName(GradeInfo.UpgradePackDownloadPath));
                    this.RomPath = GradeInfo.UpgradePackLocalPath;
                    string dirpath = Path.GetDirectoryName(GradeInfo.UpgradePackLocalPath);
                    if (!Directory.Exists(dirpath))
                    {
                        Directory.CreateDirectory(dirpath);
                    }
                    DownloadRom.DownloadFileAsync(GradeInfo.UpgradePackDownloadPath, GradeInfo.UpgradePackLocalPath);
                }
            }
        }

        /// <summary>
        /// Only Cancelled is checked, so a run that ends with an error but was not cancelled also
        /// reports 100.
        /// </summary>
        void DownloadRom_DownloadWorkerCompletedEventHandle(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                this.dlrom_process = 0;
            else
                this.dlrom_process = 100;
        }

        void DownloadRom_DownloadProgressChangedEventHandler(object sender, ProgressChangedEventArgs e)
        {
            // Clamps the reported value, so 130 becomes 100; values at or below 100 are copied as
            // they are.
            if (e.ProgressPercentage <= 100)
            {
                this.dlrom_process = e.ProgressPercentage;
            }
            else
            {
                this.dlrom_process = 100;
            }
        }

        void DownloadRecovery_DownloadWorkerCompletedEventHandle(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                this.dlrec_process = 0;
            else
                this.dlrec_process = 100;
            // Only a finished, uncancelled download is post-processed. A non-zip file such as an
            // .img keeps its downloaded path.
            if (!e.Cancelled)
            {//表示正常退出
                try
                {
                    FileInfo fi = new FileInfo(SystemConnectedPhones.Current.RecoveryRomPath);
                    // Extension is compared in lower case, so ".ZIP" matches too.
                    if (null != fi && !string.IsNullOrEmpty(fi.Extension) && fi.Extension.ToLower() == ".zip")
                    {
                        //说明```包解压缩,路径统一转为recovery.img

                        string RecoveryFolder = Path.GetDirectoryName(SystemConnectedPhones.Current.RecoveryRomPath) + "\\recovery";
                        // Example: a download at ...\rec\Model\pack.zip is extracted into
                        // ...\rec\Model\recovery, and the path then points at
                        // ...\rec\Model\recovery\recovery.img. Whether that file exists is not
                        // checked.
                        CommonFun.UnZip(SystemConnectedPhones.Current.RecoveryRomPath, RecoveryFolder);
                        SystemConnectedPhones.Current.RecoveryRomPath = RecoveryFolder + "\\recovery.img";
                    }
                }
                catch
                {
                    // Any failure while unzipping leaves the path null rather than pointing at a
                    // half-extracted folder.
                    SystemConnectedPhones.Current.RecoveryRomPath = null;
                }
            }

        }

        void DownloadRecovery_DownloadProgressChangedEventHandler(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage <= 100)
            {
                this.dlrec_process = e.ProgressPercentage;
            }
            else
            {
                this.dlrec_process = 100;
            }

        }

        public void DownLoadRomPacket()
        {
            if (this.GradeInfo == null)
            {
                this.GradeInfo = GetRomDownInfo();
            }

            // Recorded from GradeInfo before the package is chosen, so the full package's id and
            // hash are stored even when the upgrade package is downloaded.
            Const.FlashRomID = GradeInfo.FullId;
            Const.FlashRomHash = GradeInfo.FullHash;

            string packetPath = string.Empty;
            // Matching is case-sensitive ("dev_Full" has a capital F). For any other name
            // packetPath stays empty and IsDownloadFullPack keeps its earlier value.
            switch (Const.FlashRomPacketName)
            {
                case "dev_up":   //GALTETIA_DEV_LITE 升级版
                case "stable_upgrade":
                    packetPath = GradeInfo.UpgradePackDownloadPath;
                    IsDownloadFullPack = false;
                    break;
                case "dev_Full":  //GALTETIA_DEV 全量版
                case "stable_full":
                    packetPath = GradeInfo.FullPackDownloadPath;
                    IsDownloadFullPack = true;
                    break;
            }
            // The ROM and recovery checks are independent, so either download can start without
            // the other.
            if (HttpGetResult.CheckResIsLive(packetPath))
            {
                StartDownloadRom();
            }

            if (HttpGetResult.CheckResIsLive(SystemConnectedPhones.Current.RecoveryUrl))
            {
                StartDownloadRecovery();
            }
        }

        /// <summary>
        /// 获取下载信息
        /// </summary>
        /// <returns></returns>
        private OSUpGradeInfo GetRomDownInfo()
        {
            OSUpGradeInfo gradeInfo = null;
            string deviceName = SystemConnectedPhones.Current.PhoneDevice;
            string deviceVer = SystemConnectedPhones.Current.GaltetiaVersion;
            // Full is requested only for "stable_full"; "dev_Full" still sends "0".
            string isMustBeFull = "0";
            // For any Flash_PreStep other than 1 or 2 no query is made and null is returned.
            switch (Const.Flash_PreStep)
            {
                case 1:
                case 2:
                    //是否stable版本是否去全量包
                    if (Const.FlashRomPacketName == "stable_full")
                    {
                        isMustBeFull = "1";
                    }
                    gradeInfo = new GetOSUpGradeInfo(deviceName, deviceVer, isMustBeFull).UpLevelInfo;
                    break;
            }
            return gradeInfo;
        }

    }
}
