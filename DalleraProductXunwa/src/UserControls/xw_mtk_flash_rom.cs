/*
 * Runs a phone ROM flash from a WinForms control. It downloads the ROM and recovery packages
 * unless the package is "custom", checks the ROM's MD5 and then takes one of two paths. One path
 * drives MtkFlashHelper with a scatter file and pushes update.zip by adb; the other pushes
 * update.zip and writes a recovery command. Background workers do the blocking adb work and record
 * progress in two step strings, mtk_flash_step and str_galtetia_uplevel_step. UI timers read those
 * strings on each tick, move the shared progress bar and poll adb until the phone comes back. The
 * final step swaps the finished page into the parent panel. Load picks the start, dt_Tick hands a
 * finished download to FlashRom, and FlashRom branches on Const.Flash_PreStep.
 */
namespace Dallera.Product.Xunwa.UserControls
{
    using Dallera.Product.Xunwa.CommUC;
    using Dallera.Product.Xunwa.Common;
    using Dallera.Product.Xunwa.Plugin.Core;
    using Dallera.Product.Xunwa.Plugin.Core.CallADB;
    using Dallera.Product.Xunwa.Plugin.Core.DeviceSpecific;
    using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
    using Dallera.Product.Xunwa.Plugin.DriverInstall.USBControl;
    using Dallera.Product.Xunwa.Properties;
    using Dallera.Product.Xuwwa.Plugin.Core;
    using ADBCommand = Dallera.Product.Xunwa.Plugin.Core.CallADB.ADBCommand;
    using PhoneInformation = Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The control must sit inside a Panel whose own parent is an xw_flash_frame, because Load,
    /// BackPrePage and the failure pages cast Parent and Parent.Parent. The worker DoWork methods
    /// write the step fields on their own threads. The timers read those fields on the UI thread
    /// only at their next tick, so each step change shows up with up to one timer interval of
    /// delay.
    /// </summary>
    public class xw_mtk_flash_rom : UserControl
    {
        /// <summary>
        /// The timeout passed to setDownloadInfo, and the starting value of the DA countdown.
        /// </summary>
        private const int DAVPORTTIMEOUT = 90;
        /// <summary>
        /// This is the first value of mtk_flash_step. Every later step name is a literal written
        /// out in both the assignments and the case labels of timer_mtk_install_Tick, so renaming a
        /// step means changing it everywhere it appears.
        /// </summary>
        private const string MTK_FLASH_STEP_PUSHING = "PUSHING";
        private IContainer components = null;
        private Label label_show_velocity;
        private Panel panel_desc_tip;
        private Label lab_desc_2;
        private Label lab_desc_3;
        private Label lab_desc_1;
        private Label lab_keep_line;
        private xw_btn_normal xw_btn_flash_cancel;
        private Label lab_title;
        private System.Windows.Forms.Timer timer_up_level_monitor;
        private System.Windows.Forms.Timer timer_mtk_install;
        private System.Windows.Forms.Timer timer_mtk_root;
        private System.Windows.Forms.Timer dt;
        private uc_flash_processbar flash_processbar;
        private System.Windows.Forms.Timer timer_root_kill;
        /// <summary>
        /// Counts download seconds in dt_Tick, but only after the two skipped ticks. It is the
        /// divisor for the speed figure, and FlashRom sets it back to 0 when it restarts the
        /// download.
        /// </summary>
        public int DownLoadTime;
        /// <summary>
        /// Static, so every instance shares it. Each method that swaps pages sets it from Parent
        /// first, and BackPrePage depends on a caller having done that.
        /// </summary>
        public static Panel parentPanel = null;
        /// <summary>
        /// Upgrade details handed to each new DownLoadRom. It stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private OSUpGradeInfo up_level = null;
        public BackgroundWorker MtkRomTransport = new BackgroundWorker();
        public BackgroundWorker MtkUpRomTransport = new BackgroundWorker();
        /// <summary>
        /// Load and the MD5-mismatch retry replace this with a new DownLoadRom(up_level). In the
        /// custom-package path the initial instance is kept and only dt_Tick would read it.
        /// </summary>
        private DownLoadRom drom = new DownLoadRom();
        private BackgroundWorker Root = new BackgroundWorker();
        private BackgroundWorker WriteFlashCommand = new BackgroundWorker();
        public string strScatterFilePath = string.Empty;
        /// <summary>
        /// dt_Tick ignores its first two ticks. Nothing resets this counter, so a download
        /// restarted by FlashRom is measured from its first tick.
        /// </summary>
        private int skippedTicks;
        /// <summary>
        /// The handle returned by MtkFlashHelper.openDownload. It is passed to setDownloadInfo,
        /// startDownload and getStatus, so those calls must follow MtkPhoneFlash.
        /// </summary>
        private int m_hDown;
        /// <summary>
        /// Countdown used only in the DS_WAITDAVCOM case. DS_DOWNLOADING sets it to -1, and it
        /// starts at the field default of 0.
        /// </summary>
        private int m_nDATicker;
        /// <summary>
        /// Set to true by InstallMTKDriver on the worker thread after the first hardware ID is
        /// installed. While it is false, every DS_WAITDEVICE tick starts the installer again if the
        /// installer is idle.
        /// </summary>
        private bool MTKDriversIsInstalled;
        /// <summary>
        /// The same flag for the second hardware ID, checked in the DS_WAITDAVCOM case.
        /// </summary>
        private bool MTKDAdriver;
        /// <summary>
        /// The UI thread sets this to 0 or 1 just before starting BGWInstallMTKDriver, and the
        /// worker reads it to choose the hardware ID and the flag to set.
        /// </summary>
        private int mtk_driver_type;
        private BackgroundWorker BGWInstallMTKDriver = new BackgroundWorker();
        private BackgroundWorker DoubleClearData = new BackgroundWorker();
        /// <summary>
        /// Overwritten by every timer_mtk_root tick. The ROOTING case of timer_mtk_install reads it
        /// to catch DS_FAILED.
        /// </summary>
        private MtkFlashHelper.MTKDownloadStatus status;
        /// <summary>
        /// The local ROM file pushed as update.zip. It comes from the constructor, from
        /// drom.RomPath in FlashRom, or from Const.TestRomPath in Load.
        /// </summary>
        private string str_rom_path = string.Empty;
        /// <summary>
        /// Stays empty until InstallMTKDriver runs. Once it has a value, the DS_WAITDEVICE reboot
        /// and the devcon removal in DS_FINISH are enabled.
        /// </summary>
        private string str_vid_pid = string.Empty;
        /// <summary>
        /// State of the MTK path, read by timer_mtk_install_Tick. The steps run PUSHING,
        /// PUSHFINISHED, ROOTING, WAITPHONESTART (set from DS_FINISH), PREWRITTINGCOMMAND,
        /// WRITTINGCOMMAND, INSTALLINGZIP, PREWRITTINGCLEARCMD, WRITTINGCLEARCMD, then CLEARDATA.
        /// WRITTINGCLEARCMD has no case, so ticks do nothing until ClearData writes CLEARDATA.
        /// </summary>
        private string mtk_flash_step = string.Empty;
        /// <summary>
        /// Counts 5-second ticks spent in WRITTINGCOMMAND. It is reset to 0 when that step is
        /// entered.
        /// </summary>
        private int WRITTING_CLEAR_CMD_Seconds;
        /// <summary>
        /// Set by WriteFlashCommand_DoWork and not cleared in this control, so PREWRITTINGCOMMAND
        /// starts the command worker at most once per instance.
        /// </summary>
        private bool IsWrittingCMD;
        /// <summary>
        /// State of the upgrade path, read by timer_up_level_monitor_Tick. It runs up_pushing,
        /// up_writting, up_installzip, then CLEARDATA, and ClearData writes CLEARDATA on both
        /// paths.
        /// </summary>
        private string str_galtetia_uplevel_step = string.Empty;
        /// <summary>
        /// IsEnd and iend form a delayed kill switch. A worker sets IsEnd just before calling adb
        /// root, and timer_root_kill counts iend up until it kills every adb process.
        /// </summary>
        private bool IsEnd;
        private int iend;

        /// <summary>
        /// Wires each worker and the cancel button. The two transport workers have no completion
        /// handler, so their end is seen only when a polling timer reads the step string they leave
        /// behind.
        /// </summary>
        public xw_mtk_flash_rom()
        {
            this.InitializeComponent();
            this.xw_btn_flash_cancel.DoCustomVoid += new xw_btn_normal.DoWork(this.DownloadCancel);
            this.MtkRomTransport.DoWork += new DoWorkEventHandler(this.MtkRomTransport_DoWork);
            this.MtkRomTransport.WorkerSupportsCancellation = true;
            this.BGWInstallMTKDriver.DoWork += new DoWorkEventHandler(this.InstallMTKDriver_DoWork);
            this.BGWInstallMTKDriver.WorkerSupportsCancellation = true;
            this.MtkUpRomTransport.DoWork += new DoWorkEventHandler(this.MtkUpRomTransport_DoWork);
            this.MtkUpRomTransport.WorkerSupportsCancellation = true;
            // This overrides the designer location of lab_title, (128, 33).
            this.lab_title.Location = new Point(128, 96);
            this.DoubleClearData.DoWork += new DoWorkEventHandler(this.DoubleClearData_DoWork);
            this.DoubleClearData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.DoubleClearData_RunWorkerCompleted);
            this.DoubleClearData.WorkerSupportsCancellation = true;
            this.Root.DoWork += new DoWorkEventHandler(this.Root_DoWork);
            this.Root.WorkerSupportsCancellation = true;
            this.Root.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Root_RunWorkerCompleted);
            this.WriteFlashCommand.DoWork += new DoWorkEventHandler(this.WriteFlashCommand_DoWork);
            this.WriteFlashCommand.WorkerSupportsCancellation = true;
            this.WriteFlashCommand.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.WriteFlashCommand_RunWorkerCompleted);
        }

        public xw_mtk_flash_rom(OSUpGradeInfo gradeInfo) : this()
        {
            this.up_level = gradeInfo;
        }

        public xw_mtk_flash_rom(OSUpGradeInfo gradeInfo, string strrompath) : this()
        {
            this.up_level = gradeInfo;
            this.str_rom_path = strrompath;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The dt timer calls this once a second while the download runs. It sums the recovery and
        /// ROM progress, shows the amount done and the speed, and calls FlashRom once both report
        /// 100.
        /// </summary>
        private void dt_Tick(object sender, EventArgs e)
        {
            if (this.skippedTicks < 2)
            {
                this.skippedTicks++;
            }
            else
            {
                this.DownLoadTime++;
                // A negative total size counts as 0, so a download that has not reported a size
                // adds nothing to the total.
                double recoveryTotalSize = (this.drom.DownloadRecovery.FileTotalSize < 0L) ? 0L : this.drom.DownloadRecovery.FileTotalSize;
                double fileTotalSize = (this.drom.DownloadRom.FileTotalSize < 0L) ? 0L : this.drom.DownloadRom.FileTotalSize;
                double totalSize = recoveryTotalSize + fileTotalSize;
                long fileDLsize = this.drom.DownloadRecovery.FileDLsize;
                // ROM bytes are counted only after the ROM's total size is known, which keeps the
                // numerator in step with the denominator.
                if (fileTotalSize > 0.0)
                {
                    fileDLsize += this.drom.DownloadRom.FileDLsize;
                }
                // When neither download reports a positive total, the transfer is treated as over.
                // The bar jumps to the halfway mark of 50 and flashing starts at once.
                if (totalSize <= 0.0)
                {
                    this.dt.Stop();
                    this.dt.Enabled = false;
                    this.flash_processbar.ProcessValue = 50;
                    this.FlashRom();
                }
                else
                {
                    // This is long division by an int, so the bytes-per-second figure is truncated
                    // before it becomes a double. Example: 5,000,000 bytes after 4 ticks gives
                    // 1,250,000, which shows as 1220.70KB/s after dividing by 1024.
                    double speed = fileDLsize / this.DownLoadTime;
                    // A zero speed means no bytes have arrived yet. The label, the cancel button
                    // and the bar stay as they are until data flows.
                    if (speed != 0.0)
                    {
                        this.xw_btn_flash_cancel.Visible = true;
                        Const.IsRomDowning = true;
                        speed /= 1024.0;
                        // Integer division leaves whole megabytes. Example: 12,800,000 bytes
                        // becomes 12, so the label reads like "12M/300M ,1220.70KB/s".
                        fileDLsize = (fileDLsize / 1024L) / 1024L;
                        totalSize = (totalSize / 1024.0) / 1024.0;
                        this.label_show_velocity.Visible = totalSize > 0.0;
                        this.label_show_velocity.Text = Convert.ToInt32(fileDLsize) + "M/" + Convert.ToInt32(totalSize) + "M ," + speed.ToString("F2") + "KB/s";
                        // The download fills only the first half of the bar (0–50), and the
                        // flashing stages carry on from 50. Example: 150 of 300 MB gives 25.
                        // Values under 4 are raised to 4 so the bar stays visible. A total under
                        // 1 MB still divides.
                        int progress = Convert.ToInt32(fileDLsize * 50 / totalSize);
                        this.flash_processbar.ProcessValue = (progress > 4) ? progress : 4;
                        // Both downloads at 100 is the only success exit. The timer stops first so
                        // FlashRom is entered once.
                        if ((this.drom.dlrec_process == 100) && (this.drom.dlrom_process == 100))
                        {
                            Const.IsRomDowning = false;
                            this.dt.Stop();
                            this.dt.Enabled = false;
                            this.label_show_velocity.Visible = false;
                            this.FlashRom();
                        }
                        else if (((this.drom.dlrec_process == 0) && (this.drom.dlrom_process == 100)) || ((this.drom.dlrec_process == 100) && (this.drom.dlrom_process == 0)))
                        {
                            Const.IsRomDowning = false;
                            this.dt.Stop();
                            this.dt.Enabled = false;
                            this.label_show_velocity.Visible = false;
                            this.drom.DownloadRecovery.CancelAsync();
                            this.drom.DownloadRom.CancelAsync();
                            this.drom.dlrec_process = 0;
                            this.drom.dlrom_process = 0;
                            xw_right_internet_unconnected control = new xw_right_internet_unconnected();
                            control.showtext = "部分资源不存在或网络不给力，获取失败，请稍后重试";
                            parentPanel = base.Parent as Panel;
                            parentPanel.Controls.Clear();
                            parentPanel.Controls.Add(control);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the DoubleClearData worker. Each adb call is followed by a sleep. Setting IsEnd
        /// with iend at 0 lets timer_root_kill, started by ClearData, kill adb about seven ticks
        /// later.
        /// </summary>
        private void DoubleClearData_DoWork(object sender, DoWorkEventArgs e)
        {
            ADBCommand.CallADB.Invoke("kill-server");
            Thread.Sleep(2000);
            this.IsEnd = true;
            this.iend = 0;
            ADBCommand.CallADB.Invoke("root");
            Thread.Sleep(3000);
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends. Deleting the file first and then appending
        /// leaves exactly the two wipe lines in the recovery command file. Both step strings become
        /// CLEARDATA, so whichever monitor timer is running waits for the reboot into recovery to
        /// finish.
        /// </summary>
        private void DoubleClearData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ADBCommand.CallADB.Invoke("shell rm /cache/recovery/command");
            ADBCommand.CallADB.Invoke("shell echo '--wipe_data' >> /cache/recovery/command");
            ADBCommand.CallADB.Invoke("shell echo '--wipe_cache' >> /cache/recovery/command");
            this.mtk_flash_step = "CLEARDATA";
            this.str_galtetia_uplevel_step = "CLEARDATA";
            ADBCommand.CallADB.Invoke("reboot recovery");
        }

        /// <summary>
        /// Bound to the cancel button, which is visible only while the download is in progress.
        /// Nothing changes unless the user confirms. It stops both downloads and the dt timer,
        /// clears the busy flags, and then goes back to the page given by Const.Flash_PreStep.
        /// </summary>
        private void DownloadCancel()
        {
            parentPanel = base.Parent as Panel;
            if (CommFun.ShowDialog(base.FindForm(), "确认取消刷机", "正在下载乐蛙ROM，你确定取消吗？") == DialogResult.OK)
            {
                Const.IsRomDowning = false;
                Const.IsOperatorPhone = false;
                this.drom.DownloadRecovery.CancelAsync();
                this.drom.DownloadRom.CancelAsync();
                this.flash_processbar.ProcessValue = 0;
                this.dt.Enabled = false;
                this.dt.Stop();
                this.BackPrePage(Const.Flash_PreStep);
            }
        }

        /// <summary>
        /// The phone counts as reachable only when two checks pass. The devices listing must be
        /// non-empty and free of the listed error texts and of "offline". After that, getprop
        /// ro.product.device must give a non-empty answer without "not found", "offline" or
        /// "failed". The monitor timers use this to tell when a rebooted phone is back.
        /// </summary>
        private bool CheckDevices()
        {
            bool result = false;
            string output = ADBCommand.CallADB.Invoke("devices").ToLower();
            if ((((string.IsNullOrEmpty(output) || output.Contains("not found")) || (output.Contains("error: protocol fault") || output.Contains("adb server is out of date"))) || ((output.Contains("adb server didn't ack") || output.Contains("failed")) || output.Contains("failed"))) || output.Contains("failed"))
            {
                return result;
            }
            // For an offline device the adb server is stopped and false is returned, so the next
            // poll starts a fresh server.
            if (output.Contains("offline"))
            {
                output = ADBCommand.CallADB.Invoke("kill-server");
                return result;
            }
            output = ADBCommand.CallADB.Invoke("devices");
            output = ADBCommand.CallADB.Invoke("shell getprop ro.product.device").ToLower();
            if (!((string.IsNullOrEmpty(output) || output.Contains("not found")) || ((output.Contains("offline") || output.Contains("failed")) || output.Contains("failed"))))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The argument is ignored. This overload does only the devices-listing half of the check
        /// above and never queries the device, so it can pass where the full check would not.
        /// </summary>
        private bool CheckDevices(string str)
        {
            string output = ADBCommand.CallADB.Invoke("devices").ToLower();
            if ((((string.IsNullOrEmpty(output) || output.Contains("not found")) || (output.Contains("error: protocol fault") || output.Contains("adb server is out of date"))) || ((output.Contains("adb server didn't ack") || output.Contains("failed")) || output.Contains("failed"))) || output.Contains("failed"))
            {
                return false;
            }
            if (output.Contains("offline"))
            {
                output = ADBCommand.CallADB.Invoke("kill-server");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the earlier page for the given step. Steps 2 and
        /// FlashSteps.Step3_DownLoadAndCheckPackage also turn the frame buttons back on, reversing
        /// Load's calls that pass false. Any other value does nothing, and parentPanel must already
        /// be set.
        /// </summary>
        private void BackPrePage(int pre_step)
        {
            xw_flash_frame parent = this.Parent.Parent as xw_flash_frame;
            switch (pre_step)
            {
                case 1:
                {
                    xw_right_default_flash flash = new xw_right_default_flash();
                    parentPanel.Controls.Clear();
                    parentPanel.Controls.Add(flash);
                    return;
                }
                case 2:
                {
                    parent.UpdateBtnState("custom", true, true);
                    parent.UpdateBtnState("flash", true, true);
                    if (PhoneInformation.SystemConnectedPhones.Current.IsExistPatch)
                    {
                        parent.UpdateBtnState("patch", true, true);
                    }
                    xw_right_ver_choose choose = new xw_right_ver_choose();
                    parentPanel.Controls.Clear();
                    parentPanel.Controls.Add(choose);
                    return;
                }
                case FlashSteps.Step3_DownLoadAndCheckPackage:
                {
                    parent.UpdateBtnState("custom", true, true);
                    parent.UpdateBtnState("flash", true, true);
                    if (PhoneInformation.SystemConnectedPhones.Current.IsExistPatch)
                    {
                        parent.UpdateBtnState("patch", true, true);
                    }
                    xw_right_welcome welcome = new xw_right_welcome();
                    parentPanel.Controls.Clear();
                    parentPanel.Controls.Add(welcome);
                    return;
                }
            }
        }

        /// <summary>
        /// Without GaltetiaVersion, the root step runs on a worker guarded by timer_root_kill; a
        /// step timer that ticks again while that worker still runs does not start it twice.
        /// Otherwise the whole sequence runs on the calling UI thread and blocks it for about 4 s.
        /// </summary>
        private void ClearData()
        {
            if (string.IsNullOrEmpty(PhoneInformation.SystemConnectedPhones.Current.GaltetiaVersion))
            {
                // The kill timer starts now, but it counts only after the worker sets IsEnd. The
                // IsBusy check skips a second start when the worker is still running.
                this.timer_root_kill.Enabled = true;
                this.timer_root_kill.Start();
                if (!this.DoubleClearData.IsBusy)
                {
                    this.DoubleClearData.RunWorkerAsync();
                }
            }
            else
            {
                // This branch never sets IsEnd, so timer_root_kill is not armed here. The sleeps
                // add up to about 4 seconds on the caller's thread.
                ADBCommand.CallADB.Invoke("kill-server");
                Thread.Sleep(2000);
                ADBCommand.CallADB.Invoke("root");
                Thread.Sleep(2000);
                ADBCommand.CallADB.Invoke("kill-server");
                ADBCommand.CallADB.Invoke("devices");
                // This is the same command-file rewrite as in DoubleClearData_RunWorkerCompleted,
                // and the two must be kept alike.
                ADBCommand.CallADB.Invoke("shell rm /cache/recovery/command");
                ADBCommand.CallADB.Invoke("shell echo '--wipe_data' >> /cache/recovery/command");
                ADBCommand.CallADB.Invoke("shell echo '--wipe_cache' >> /cache/recovery/command");
                this.mtk_flash_step = "CLEARDATA";
                this.str_galtetia_uplevel_step = "CLEARDATA";
                ADBCommand.CallADB.Invoke("reboot recovery");
            }
        }

        /// <summary>
        /// Does nothing unless Parent is a Panel. In that case both step timers are left running,
        /// and the next tick that sees the device may call this again. Otherwise it stops both
        /// timers so no tick runs the final step twice, marks the operation done, shows the
        /// finished page and flashes the window whose handle the caller passed.
        /// </summary>
        private void FlashFinished(IntPtr handle)
        {
            parentPanel = this.Parent as Panel;
            xw_right_flash_finished finished = new xw_right_flash_finished();
            if (parentPanel != null)
            {
                this.timer_mtk_install.Stop();
                this.timer_mtk_install.Enabled = false;
                this.timer_up_level_monitor.Stop();
                this.timer_up_level_monitor.Enabled = false;
                Const.OperatePhoneState = OperationState.Done;
                parentPanel.Controls.Clear();
                parentPanel.Controls.Add(finished);
                FlashWindow.FlashIt(handle);
            }
        }

        /// <summary>
        /// Called by dt_Tick once the download has ended, or directly by Load for a custom package.
        /// Custom packages skip both the recovery-path check and the MD5 check. For the rest, an
        /// empty Const.FlashRomHash also skips the hash check.
        /// </summary>
        private void FlashRom()
        {
            string recoveryRomPath = PhoneInformation.SystemConnectedPhones.Current.RecoveryRomPath;
            if (Const.FlashRomPacketName != "custom")
            {
                if (string.IsNullOrEmpty(recoveryRomPath))
                {
                    xw_right_internet_unconnected unconnected = new xw_right_internet_unconnected();
                    unconnected.showtext = "资源不存在或网络不给力，获取失败，请稍后重试";
                    parentPanel = this.Parent as Panel;
                    parentPanel.Controls.Clear();
                    parentPanel.Controls.Add(unconnected);
                    return;
                }
                // The downloaded ROM replaces any path given to the constructor.
                this.str_rom_path = this.drom.RomPath;
                string md5Hash = CommonFun.getMD5Hash(this.str_rom_path);
                // The hashes are compared in lowercase, so "AB12…" matches "ab12…". A mismatch
                // asks whether to download again. Cancel goes back a page; any other answer starts
                // a new DownLoadRom and dt again.
                if (!(string.IsNullOrEmpty(Const.FlashRomHash) || md5Hash.ToLower().Equals(Const.FlashRomHash.ToLower())))
                {
                    CommonFun.WriteErrorLog("Rom INVALID");
                    if (DialogResult.Cancel == CommFun.ShowDialog(base.FindForm(), "乐蛙一键刷机提示", "获取的ROM包与该机型不匹配，确定是否要重新下载？"))
                    {
                        this.BackPrePage(Const.Flash_PreStep);
                        return;
                    }
                    this.drom = new DownLoadRom(this.up_level);
                    this.drom.DownLoadRomPacket();
                    // The speed of the fresh download is counted from its own start.
                    this.DownLoadTime = 0;
                    this.lab_title.Text = "正在下载乐蛙ROM";
                    this.lab_title.TextAlign = ContentAlignment.MiddleCenter;
                    this.flash_processbar.ProcessValue = 4;
                    this.dt.Enabled = true;
                    this.dt.Start();
                    return;
                }
                CommonFun.WriteErrorLog("Rom Enable");
            }
            // From here the flash cannot be cancelled in this control, because the button stays
            // hidden.
            this.xw_btn_flash_cancel.Visible = false;
            this.lab_title.Text = "正在刷入乐蛙ROM";
            this.lab_keep_line.Location = new Point(this.lab_keep_line.Location.X, 126);
            (this.FindForm() as Main).ChangeBackgroundImage(false);
            // Step 1 takes the scatter-file path through MtkPhoneFlash; every other value takes
            // the push-and-recovery path.
            if (Const.Flash_PreStep == 1)
            {
                this.MtkPhoneFlash();
            }
            else
            {
                this.LewaosGradeUp();
            }
        }

        /// <summary>
        /// Finds the scatter file next to the recovery image. RecoveryRomPath must contain a
        /// backslash, or Substring gets a length of -1. If the chosen folder has no file with
        /// "scatter" in its path, an empty string is returned.
        /// </summary>
        private string GetScatterFile()
        {
            string recoveryRomPath = PhoneInformation.SystemConnectedPhones.Current.RecoveryRomPath;
            recoveryRomPath = recoveryRomPath.Substring(0, recoveryRomPath.LastIndexOf("\\"));
            // A device name containing "g2" wins over the SDK check. Example:
            // C:\roms\x\recovery.img with SDK "17" becomes C:\roms\x\4.2. Any other SDK adds no
            // subfolder.
            if (PhoneInformation.SystemConnectedPhones.Current.PhoneDevice.ToLower().Contains("g2"))
            {
                recoveryRomPath = recoveryRomPath + @"\4.1";
            }
            else if (PhoneInformation.SystemConnectedPhones.Current.Sdk == "15")
            {
                recoveryRomPath = recoveryRomPath + @"\4.0";
            }
            else if (PhoneInformation.SystemConnectedPhones.Current.Sdk == "16")
            {
                recoveryRomPath = recoveryRomPath + @"\4.1";
            }
            else if (PhoneInformation.SystemConnectedPhones.Current.Sdk == "17")
            {
                recoveryRomPath = recoveryRomPath + @"\4.2";
            }
            // Dropping one segment undoes a subfolder that does not exist. When no subfolder was
            // added, it instead climbs to the parent: C:\roms\x becomes C:\roms.
            // Directory.GetFiles then needs that folder to exist.
            if (!Directory.Exists(recoveryRomPath))
            {
                recoveryRomPath = recoveryRomPath.Substring(0, recoveryRomPath.LastIndexOf("\\"));
            }
            CommonFun.WriteErrorLog(recoveryRomPath);
            foreach (string file in Directory.GetFiles(recoveryRomPath))
            {
                // The test runs on the full lowercased path, so "scatter" anywhere after the first
                // character matches. The first match in enumeration order is returned.
                if (file.ToLower().IndexOf("scatter") > 0)
                {
                    return file;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Designer layout. The intervals set here pace every step machine: dt and timer_root_kill
        /// tick each second, timer_mtk_root every 2 seconds, and timer_mtk_install and
        /// timer_up_level_monitor every 5 seconds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xw_mtk_flash_rom));
            this.label_show_velocity = new System.Windows.Forms.Label();
            this.panel_desc_tip = new System.Windows.Forms.Panel();
            this.lab_desc_2 = new System.Windows.Forms.Label();
            this.lab_desc_3 = new System.Windows.Forms.Label();
            this.lab_desc_1 = new System.Windows.Forms.Label();
            this.lab_keep_line = new System.Windows.Forms.Label();
            this.lab_title = new System.Windows.Forms.Label();
            this.timer_up_level_monitor = new System.Windows.Forms.Timer(this.components);
            this.timer_mtk_install = new System.Windows.Forms.Timer(this.components);
            this.timer_mtk_root = new System.Windows.Forms.Timer(this.components);
            this.dt = new System.Windows.Forms.Timer(this.components);
            this.timer_root_kill = new System.Windows.Forms.Timer(this.components);
            this.flash_processbar = new uc_flash_processbar();
            this.xw_btn_flash_cancel = new xw_btn_normal();
            this.panel_desc_tip.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_show_velocity
            // 
            this.label_show_velocity.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label_show_velocity.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.label_show_velocity.Location = new System.Drawing.Point(184, 184);
            this.label_show_velocity.Name = "label_show_velocity";
            this.label_show_velocity.Size = new System.Drawing.Size(316, 15);
            this.label_show_velocity.TabIndex = 44;
            this.label_show_velocity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_desc_tip
            // 
            this.panel_desc_tip.Controls.Add(this.lab_desc_2);
            this.panel_desc_tip.Controls.Add(this.lab_desc_3);
            this.panel_desc_tip.Controls.Add(this.lab_desc_1);
            this.panel_desc_tip.ForeColor = System.Drawing.Color.FromArgb(169, 181, 201);
            this.panel_desc_tip.Location = new System.Drawing.Point(186, 130);
            this.panel_desc_tip.Name = "panel_desc_tip";
            this.panel_desc_tip.Size = new System.Drawing.Size(308, 55);
            this.panel_desc_tip.TabIndex = 43;
            this.panel_desc_tip.Visible = false;
            // 
            // lab_desc_2
            // 
            this.lab_desc_2.AutoSize = true;
            this.lab_desc_2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_desc_2.ForeColor = System.Drawing.Color.FromArgb(136, 148, 167);
            this.lab_desc_2.Location = new System.Drawing.Point(2, 19);
            this.lab_desc_2.Margin = new System.Windows.Forms.Padding(0);
            this.lab_desc_2.Name = "lab_desc_2";
            this.lab_desc_2.Size = new System.Drawing.Size(248, 17);
            this.lab_desc_2.TabIndex = 35;
            this.lab_desc_2.Text = "别紧张，不要拔出数据线和关闭乐蛙一键刷机";
            // 
            // lab_desc_3
            // 
            this.lab_desc_3.AutoSize = true;
            this.lab_desc_3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_desc_3.ForeColor = System.Drawing.Color.FromArgb(136, 148, 167);
            this.lab_desc_3.Location = new System.Drawing.Point(2, 35);
            this.lab_desc_3.Margin = new System.Windows.Forms.Padding(0);
            this.lab_desc_3.Name = "lab_desc_3";
            this.lab_desc_3.Size = new System.Drawing.Size(308, 17);
            this.lab_desc_3.TabIndex = 36;
            this.lab_desc_3.Text = "您只需静静地等待，直至乐蛙一键刷机提示您刷机已成功";
            // 
            // lab_desc_1
            // 
            this.lab_desc_1.AutoSize = true;
            this.lab_desc_1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_desc_1.ForeColor = System.Drawing.Color.FromArgb(136, 148, 167);
            this.lab_desc_1.Location = new System.Drawing.Point(2, 3);
            this.lab_desc_1.Margin = new System.Windows.Forms.Padding(0);
            this.lab_desc_1.Name = "lab_desc_1";
            this.lab_desc_1.Size = new System.Drawing.Size(296, 17);
            this.lab_desc_1.TabIndex = 34;
            this.lab_desc_1.Text = "现在刷机正在做最后阶段的工作，期间会重启手机数次";
            // 
            // lab_keep_line
            // 
            this.lab_keep_line.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lab_keep_line.ForeColor = System.Drawing.Color.FromArgb(136, 148, 167);
            this.lab_keep_line.Location = new System.Drawing.Point(128, 72);
            this.lab_keep_line.Margin = new System.Windows.Forms.Padding(0);
            this.lab_keep_line.Name = "lab_keep_line";
            this.lab_keep_line.Size = new System.Drawing.Size(424, 18);
            this.lab_keep_line.TabIndex = 42;
            this.lab_keep_line.Text = "请不要断开数据线";
            this.lab_keep_line.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lab_title
            // 
            this.lab_title.Font = new System.Drawing.Font("微软雅黑", 14.5F);
            this.lab_title.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.lab_title.Location = new System.Drawing.Point(128, 33);
            this.lab_title.Margin = new System.Windows.Forms.Padding(0);
            this.lab_title.Name = "lab_title";
            this.lab_title.Size = new System.Drawing.Size(424, 28);
            this.lab_title.TabIndex = 39;
            this.lab_title.Text = "正在下载乐蛙ROM";
            this.lab_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lab_title.Visible = false;
            // 
            // timer_up_level_monitor
            // 
            this.timer_up_level_monitor.Interval = 5000;
            this.timer_up_level_monitor.Tick += new System.EventHandler(this.timer_up_level_monitor_Tick);
            // 
            // timer_mtk_install
            // 
            this.timer_mtk_install.Interval = 5000;
            this.timer_mtk_install.Tick += new System.EventHandler(this.timer_mtk_install_Tick);
            // 
            // timer_mtk_root
            // 
            this.timer_mtk_root.Interval = 2000;
            this.timer_mtk_root.Tick += new System.EventHandler(this.timer_mtk_root_Tick);
            // 
            // dt
            // 
            this.dt.Interval = 1000;
            this.dt.Tick += new System.EventHandler(this.dt_Tick);
            // 
            // timer_root_kill
            // 
            this.timer_root_kill.Interval = 1000;
            this.timer_root_kill.Tick += new System.EventHandler(this.timer_root_kill_Tick);
            // 
            // flash_processbar
            // 
            this.flash_processbar.BackColor = System.Drawing.Color.Transparent;
            this.flash_processbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flash_processbar.BackgroundImage")));
            this.flash_processbar.CustomMaxNum = 100;
            this.flash_processbar.CustomMinNum = 0;
            this.flash_processbar.DefaultBackgroundImagePath = "/Images/bg_progressbar.png";
            this.flash_processbar.Location = new System.Drawing.Point(127, 206);
            this.flash_processbar.Name = "flash_processbar";
            this.flash_processbar.Size = new System.Drawing.Size(431, 12);
            this.flash_processbar.TabIndex = 45;
            this.flash_processbar.Visible = false;
            this.flash_processbar.ProcessMiddleImage = Resources.bg_progressbar_action_middle;
            this.flash_processbar.ProcessLeftImage = Resources.bg_progressbar_action_left;
            this.flash_processbar.ProcessRightImage = Resources.bg_progressbar_action_right;
            this.flash_processbar.ProcessValue = 0;
            // 
            // xw_btn_flash_cancel
            // 
            this.xw_btn_flash_cancel.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_flash_cancel.BackgroundImage = Resources.bt_cancel_normal;
            this.xw_btn_flash_cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.xw_btn_flash_cancel.ButtonText = "";
            this.xw_btn_flash_cancel.Cursor = Cursors.Hand;
            this.xw_btn_flash_cancel.CustomFont = null;
            this.xw_btn_flash_cancel.CustomFontColor = Color.Empty;
            this.xw_btn_flash_cancel.Location = new System.Drawing.Point(259, 328);
            this.xw_btn_flash_cancel.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_flash_cancel.MouseDownImage = Resources.bt_cancel_pressed;
            this.xw_btn_flash_cancel.MouseEnterImage = Resources.bt_cancel_hoverd;
            this.xw_btn_flash_cancel.MouseleaveImage = Resources.bt_cancel_normal;
            this.xw_btn_flash_cancel.MouseUpImage = null;
            this.xw_btn_flash_cancel.Name = "xw_btn_flash_cancel";
            this.xw_btn_flash_cancel.Size = new System.Drawing.Size(162, 42);
            this.xw_btn_flash_cancel.TabIndex = 41;
            this.xw_btn_flash_cancel.Visible = false;
            // 
            // xw_mtk_flash_rom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flash_processbar);
            this.Controls.Add(this.label_show_velocity);
            this.Controls.Add(this.panel_desc_tip);
            this.Controls.Add(this.lab_keep_line);
            this.Controls.Add(this.xw_btn_flash_cancel);
            this.Controls.Add(this.lab_title);
            this.Name = "xw_mtk_flash_rom";
            this.Size = new System.Drawing.Size(681, 433);
            this.Load += new System.EventHandler(this.xw_mtk_flash_rom_Load);
            this.panel_desc_tip.ResumeLayout(false);
            this.panel_desc_tip.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs on the BGWInstallMTKDriver worker. It builds the inf path from the module path,
        /// Const.SystemVersion and the OS bitness, runs devcon install for the chosen hardware ID,
        /// then runs a rescan. Example: SystemVersion "Win7" on a 64-bit system gives
        /// drivers\mtk\Win7\win7_64.inf under XW_MainModulePath.
        /// </summary>
        private void InstallMTKDriver()
        {
            string driverDir = Const.XW_MainModulePath + @"\drivers\mtk\" + Const.SystemVersion + @"\";
            if (this.mtk_driver_type == 0)
            {
                this.str_vid_pid = "USB\\Vid_0e8d&Pid_2000";
            }
            else
            {
                this.str_vid_pid = "USB\\Vid_0e8d&Pid_2001";
            }
            string infPath = driverDir;
            if (HardDevice.Is64Bit())
            {
                infPath = infPath + Const.SystemVersion.ToLower() + "_64";
            }
            else
            {
                infPath = infPath + Const.SystemVersion.ToLower();
            }
            string fileName = Const.XW_DriverInstallPath + "devcon.exe";
            CmdInvoke.Invoke(fileName, "-r install \"" + infPath + ".inf\" \"" + this.str_vid_pid + "\"");
            CmdInvoke.Invoke(Const.XW_DriverInstallPath + "devcon.exe", "rescan");
            // The flag is set once devcon returns, whatever it reported, so the installer is not
            // started again for that ID.
            if (this.mtk_driver_type == 0)
            {
                this.MTKDriversIsInstalled = true;
            }
            else
            {
                this.MTKDAdriver = true;
            }
        }

        private void InstallMTKDriver_DoWork(object sender, DoWorkEventArgs e)
        {
            // Installs only when HardDevice reports a device without a driver. Otherwise the flag
            // stays false and the next status tick starts this worker again.
            if (HardDevice.CheckSysIsExsitDevicesNonDriver())
            {
                InstallMTKDriver();
            }
        }

        /// <summary>
        /// Kills every process named adb on the machine, not just one started here. An exception
        /// ends the loop, so any processes later in the array stay alive and the error is only
        /// logged.
        /// </summary>
        private static void KillAllADBProcess()
        {
            CommonFun.WriteErrorLog("KILL ALL ADB PROCESS!!!!!!!!!");
            try
            {
                Process[] processesByName = Process.GetProcessesByName("adb");
                if (processesByName.Length > 0)
                {
                    foreach (Process process in processesByName)
                    {
                        process.Kill();
                    }
                }
            }
            catch (Exception exception)
            {
                CommonFun.WriteErrorLog("KILL ADB ERROR:" + exception.ToString());
            }
        }

        /// <summary>
        /// The upgrade path. For SDK 16 and 17, the Root worker restarts adb as root first, and its
        /// completion handler starts the monitor and the push. Other SDKs start both at once.
        /// DoEvents repaints the bar at 50 before the work starts.
        /// </summary>
        private void LewaosGradeUp()
        {
            Const.IsOperatorPhone = true;
            this.flash_processbar.ProcessValue = 50;
            Application.DoEvents();
            if ((PhoneInformation.SystemConnectedPhones.Current.Sdk == "16") || (PhoneInformation.SystemConnectedPhones.Current.Sdk == "17"))
            {
                this.timer_root_kill.Enabled = true;
                this.Root.RunWorkerAsync();
            }
            else
            {
                this.timer_up_level_monitor.Enabled = true;
                this.timer_up_level_monitor.Start();
                this.MtkUpRomTransport.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Prepares the flash-tool session from the scatter file, then starts the 5-second step
        /// timer and the push worker. Setting FlashIsDelData makes INSTALLINGZIP go on to the wipe
        /// steps. Until the worker writes PUSHING, the step string matches no case and ticks do
        /// nothing.
        /// </summary>
        private void MtkPhoneFlash()
        {
            this.xw_btn_flash_cancel.Visible = false;
            this.strScatterFilePath = this.GetScatterFile();
            this.m_hDown = MtkFlashHelper.openDownload();
            MtkFlashHelper.setDownloadInfo(this.m_hDown, this.strScatterFilePath, DAVPORTTIMEOUT);
            Const.FlashIsDelData = true;
            this.lab_title.ForeColor = Color.FromArgb(77, 95, 122);
            this.flash_processbar.ProcessValue = 50;
            Application.DoEvents();
            this.timer_mtk_install.Enabled = true;
            this.timer_mtk_install.Start();
            this.MtkRomTransport.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the MtkRomTransport worker. It deletes any old update.zip, pushes the ROM, and
        /// pushes once more if the file is still missing. Only after that does it start the
        /// flash-tool download on m_hDown. Every SDK except "16" is rebooted here.
        /// </summary>
        private void MtkRomTransport_DoWork(object sender, DoWorkEventArgs e)
        {
            this.mtk_flash_step = MTK_FLASH_STEP_PUSHING;
            string output = ADBCommand.CallADB.Invoke("shell ls -l /sdcard/update.zip");
            if (!output.ToLower().Contains("no such file"))
            {
                ADBCommand.CallADB.Invoke("shell rm /sdcard/update.zip");
            }
            ADBCommand.CallADB.Invoke("push \"" + this.str_rom_path + "\" /sdcard/update.zip");
            output = ADBCommand.CallADB.Invoke("shell ls -l /sdcard/update.zip");
            if (output.ToLower().Contains("no such file"))
            {
                ADBCommand.CallADB.Invoke("push \"" + this.str_rom_path + "\" /sdcard/update.zip");
            }
            MtkFlashHelper.startDownload(this.m_hDown);
            if (PhoneInformation.SystemConnectedPhones.Current.Sdk != "16")
            {
                ADBCommand.CallADB.Invoke("reboot");
            }
            this.mtk_flash_step = "PUSHFINISHED";
        }

        /// <summary>
        /// Runs on the MtkUpRomTransport worker. It restarts the adb server, replaces update.zip,
        /// and pushes once more after a "failure" answer. It then writes the recovery command and
        /// reboots into recovery, and the step string follows each stage for the monitor timer.
        /// </summary>
        private void MtkUpRomTransport_DoWork(object sender, DoWorkEventArgs e)
        {
            string output = string.Empty;
            this.str_galtetia_uplevel_step = "up_pushing";
            output = ADBCommand.CallADB.Invoke("kill-server");
            ADBCommand.CallADB.Invoke("devices");
            Thread.Sleep(2000);
            ADBCommand.CallADB.Invoke("shell rm /sdcard/update.zip");
            Thread.Sleep(1000);
            string pushDir = "sdcard";
            output = ADBCommand.CallADB.Invoke("push \"" + this.str_rom_path + "\" /" + pushDir + "/update.zip");
            if (output.ToLower().Contains("failure"))
            {
                ADBCommand.CallADB.Invoke("kill-server");
                Thread.Sleep(2000);
                output = ADBCommand.CallADB.Invoke("push \"" + this.str_rom_path + "\" /" + pushDir + "/update.zip");
            }
            output = ADBCommand.CallADB.Invoke("devices");
            output = ADBCommand.CallADB.Invoke("shell ls -l /sdcard/update.zip");
            // Re-pushes while the file is still missing, at most three times. Attempt counts 1, 2
            // and 3, and the loop breaks at 3 even if the file never appears.
            int attempt = 0;
            while (output.ToLower().Contains("no such file"))
            {
                attempt++;
                CommonFun.WriteErrorLog("PUSH UPDATEZIP TO SDCARD-->[" + attempt.ToString() + "]");
                output = ADBCommand.CallADB.Invoke("push \"" + this.str_rom_path + "\" /sdcard/update.zip");
                output = ADBCommand.CallADB.Invoke("shell ls -l /sdcard/update.zip");
                if (attempt >= 3)
                {
                    break;
                }
            }
            this.str_galtetia_uplevel_step = "up_writting";
            ADBCommand.CallADB.Invoke("shell rm /cache/recovery/command");
            string updateDir = "sdcard";
            // The update is read from the second card only when SDK is "16" and more than one card
            // is reported.
            if ((PhoneInformation.SystemConnectedPhones.Current.Sdk == "16") && (PhoneInformation.SystemConnectedPhones.Current.SdCardNums > 1))
            {
                updateDir = "sdcard2";
            }
            string device = PhoneInformation.SystemConnectedPhones.Current.PhoneDevice.ToLower();
            ADBCommand.CallADB.Invoke("shell echo '--update_package=/" + updateDir + "/update.zip' >> /cache/recovery/command");
            Thread.Sleep(2000);
            string commandFile = ADBCommand.CallADB.Invoke("shell ls -l /cache/recovery/command");
            if (commandFile.ToLower().Contains("no such file"))
            {
                Thread.Sleep(1000);
                ADBCommand.CallADB.Invoke("shell \"echo '--update_package=/" + pushDir + "/update.zip' >> /cache/recovery/command\"");
                ADBCommand.CallADB.Invoke("shell ls -l /cache/recovery/command");
            }
            ADBCommand.CallADB.Invoke("reboot recovery");
            this.str_galtetia_uplevel_step = "up_installzip";
            // Sdk must parse as an integer here. This wipe flag applies only below SDK 16 for the
            // listed devices.
            if (((device.Contains("g3") || device.Contains("v970")) || (device.Contains("jiayu_g2l") || device.Contains("n82l"))) && (Convert.ToInt32(PhoneInformation.SystemConnectedPhones.Current.Sdk) < 16))
            {
                Const.FlashIsDelData = true;
            }
        }

        /// <summary>
        /// Runs on the Root worker. Unlike the other workers it does not reset iend, so the kill
        /// delay counts from whatever value iend already holds.
        /// </summary>
        private void Root_DoWork(object sender, DoWorkEventArgs e)
        {
            CommonFun.WriteErrorLog("GET-ROOT");
            ADBCommand.CallADB.Invoke("kill-server");
            ADBCommand.CallADB.Invoke("devices");
            Thread.Sleep(2000);
            this.IsEnd = true;
            ADBCommand.CallADB.Invoke("root");
            Thread.Sleep(3000);
            ADBCommand.CallADB.Invoke("devices");
        }

        /// <summary>
        /// Runs on the UI thread once root has been requested. From here the flow is the same as
        /// LewaosGradeUp's other branch.
        /// </summary>
        private void Root_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.timer_up_level_monitor.Enabled = true;
            this.timer_up_level_monitor.Start();
            this.MtkUpRomTransport.RunWorkerAsync();
        }

        /// <summary>
        /// Called on the UI thread after WriteFlashCommand completes. It blocks for about 5 seconds
        /// of sleeps while it rewrites the recovery command and reboots into recovery. mkdir comes
        /// before the echo so the directory exists when the file is written.
        /// </summary>
        private void StartToFlash()
        {
            ADBCommand.CallADB.Invoke("kill-server");
            Thread.Sleep(1000);
            ADBCommand.CallADB.Invoke("devices");
            ADBCommand.CallADB.Invoke("shell rm /cache/recovery/command");
            ADBCommand.CallADB.Invoke("shell mkdir /cache/recovery");
            string sdcardDir = "sdcard";
            // More than one card selects sdcard2, but the device names that follow force the first
            // card. Example: a "dakele" device picks sdcard only on SDK "15".
            if (PhoneInformation.SystemConnectedPhones.Current.SdCardNums > 1)
            {
                sdcardDir = "sdcard2";
            }
            string device = PhoneInformation.SystemConnectedPhones.Current.PhoneDevice.ToLower();
            if (((device.Contains("p770") || device.Contains("s890")) || device.Contains("v970")) || (device.Contains("dakele") && (PhoneInformation.SystemConnectedPhones.Current.Sdk == "15")))
            {
                sdcardDir = "sdcard";
            }
            Thread.Sleep(1000);
            ADBCommand.CallADB.Invoke("shell \"echo '--update_package=/" + sdcardDir + "/update.zip' >> /cache/recovery/command\"");
            Thread.Sleep(2000);
            string commandFile = ADBCommand.CallADB.Invoke("shell ls -l /cache/recovery/command");
            if (commandFile.ToLower().Contains("no such file"))
            {
                Thread.Sleep(1000);
                ADBCommand.CallADB.Invoke("shell \"echo '--update_package=/" + sdcardDir + "/update.zip' >> /cache/recovery/command\"");
                ADBCommand.CallADB.Invoke("shell ls -l /cache/recovery/command");
            }
            ADBCommand.CallADB.Invoke("reboot recovery");
            Thread.Sleep(1000);
            CommonFun.WriteErrorLog("---WRITE COMMAND OVER---");
            this.mtk_flash_step = "INSTALLINGZIP";
        }

        /// <summary>
        /// Every 5 seconds this advances the MTK path according to mtk_flash_step. Each stage
        /// creeps the bar toward its own cap: 60 while pushing, 70 while rooting, 90 while
        /// installing and 98 while clearing.
        /// </summary>
        private void timer_mtk_install_Tick(object sender, EventArgs e)
        {
            CommonFun.WriteErrorLog("mtk flash process:" + this.mtk_flash_step);
            switch (this.mtk_flash_step)
            {
                case MTK_FLASH_STEP_PUSHING:
                    if (this.flash_processbar.ProcessValue < 60)
                    {
                        this.flash_processbar.ProcessValue++;
                    }
                    break;

                // Polling of the flash-tool status starts only after the push and startDownload
                // are done.
                case "PUSHFINISHED":
                    this.timer_mtk_root.Enabled = true;
                    this.timer_mtk_root.Start();
                    this.mtk_flash_step = "ROOTING";
                    break;

                case "ROOTING":
                    if (this.flash_processbar.ProcessValue < 70)
                    {
                        this.flash_processbar.ProcessValue++;
                    }
                    // DS_FAILED comes from timer_mtk_root. This timer is disabled before the modal
                    // box so no further tick runs the case again while the box is open.
                    if (this.status == MtkFlashHelper.MTKDownloadStatus.DS_FAILED)
                    {
                        this.timer_mtk_install.Enabled = false;
                        if (DialogResult.Retry == MessageBox.Show("Root权限获取失败，若重试，请点击[重试]按钮后，重新拔一次插数据线", "提示", MessageBoxButtons.RetryCancel))
                        {
                            MtkFlashHelper.startDownload(this.m_hDown);
                            this.mtk_flash_step = "PUSHFINISHED";
                            this.status = MtkFlashHelper.MTKDownloadStatus.DS_WAITDEVICE;
                            this.timer_mtk_install.Enabled = true;
                            this.timer_mtk_install.Start();
                        }
                        else
                        {
                            Application.Exit();
                            Process.GetCurrentProcess().Kill();
                        }
                    }
                    break;

                // DS_FINISH leads here, and the case waits until the phone answers adb again. The
                // listed devices are sent to recovery first and move on only if the adb server
                // check then passes.
                case "WAITPHONESTART":
                    if (this.CheckDevices())
                    {
                        this.lab_title.Text = "继续刷入乐蛙ROM";
                        this.lab_title.Height = 28;
                        this.lab_title.ForeColor = Color.FromArgb(77, 95, 122);
                        Application.DoEvents();
                        this.lab_keep_line.Visible = false;
                        this.panel_desc_tip.Visible = true;
                        string device = PhoneInformation.SystemConnectedPhones.Current.PhoneDevice.ToLower();
                        string sdk = PhoneInformation.SystemConnectedPhones.Current.Sdk;
                        if (((device.Contains("dakele") || device.Contains("n820")) && (sdk == "15")) || device.Contains("v970"))
                        {
                            ADBCommand.CallADB.Invoke("reboot recovery");
                            Thread.Sleep(2000);
                            if (this.CheckDevices(string.Empty))
                            {
                                this.mtk_flash_step = "PREWRITTINGCOMMAND";
                            }
                        }
                        else
                        {
                            this.mtk_flash_step = "PREWRITTINGCOMMAND";
                        }
                    }
                    break;

                case "PREWRITTINGCOMMAND":
                    // Starts the command-writing worker once. IsWrittingCMD stays true afterward,
                    // so a later return to this step would not start it again.
                    if ((this.CheckDevices() && !this.WriteFlashCommand.IsBusy) && !this.IsWrittingCMD)
                    {
                        this.mtk_flash_step = "WRITTINGCOMMAND";
                        this.WRITTING_CLEAR_CMD_Seconds = 0;
                        this.WriteFlashCommand.RunWorkerAsync();
                    }
                    break;

                case "WRITTINGCOMMAND":
                    // After more than 10 ticks, about 55 seconds, every adb process is killed on
                    // each tick until StartToFlash writes INSTALLINGZIP.
                    this.WRITTING_CLEAR_CMD_Seconds++;
                    if (this.WRITTING_CLEAR_CMD_Seconds > 10)
                    {
                        KillAllADBProcess();
                    }
                    break;

                case "INSTALLINGZIP":
                    if (this.flash_processbar.ProcessValue < 90)
                    {
                        this.flash_processbar.ProcessValue++;
                    }
                    // MtkPhoneFlash always sets FlashIsDelData on this path, so the wipe steps
                    // follow once the phone is back. The finish branch runs only if something has
                    // cleared the flag.
                    if (Const.FlashIsDelData)
                    {
                        if (this.CheckDevices())
                        {
                            this.mtk_flash_step = "PREWRITTINGCLEARCMD";
                        }
                    }
                    else if (this.CheckDevices())
                    {
                        this.flash_processbar.ProcessValue = 100;
                        this.FlashFinished(this.FindForm().Handle);
                    }
                    break;

                case "PREWRITTINGCLEARCMD":
                {
                    // On SDK "17", a devices listing that shows recovery triggers another reboot
                    // into recovery before the wipe.
                    string devices = ADBCommand.CallADB.Invoke("devices").ToLower();
                    if ((PhoneInformation.SystemConnectedPhones.Current.Sdk == "17") && devices.Contains("recovery"))
                    {
                        ADBCommand.CallADB.Invoke("reboot recovery");
                    }
                    if (this.CheckDevices())
                    {
                        // ClearData writes CLEARDATA itself, either directly or through
                        // DoubleClearData's completion handler.
                        this.mtk_flash_step = "WRITTINGCLEARCMD";
                        this.ClearData();
                    }
                    break;
                }
                case "CLEARDATA":
                    if (this.flash_processbar.ProcessValue < 98)
                    {
                        this.flash_processbar.ProcessValue++;
                    }
                    if (this.CheckDevices())
                    {
                        this.flash_processbar.ProcessValue = 100;
                        // This finish uses the handle of the owner form, so FindForm().Owner must
                        // not be null.
                        this.FlashFinished(this.FindForm().Owner.Handle);
                    }
                    break;
            }
        }

        /// <summary>
        /// Polls the flash tool every 2 seconds and reacts to its status. The lastError value is
        /// fetched but not looked at.
        /// </summary>
        private void timer_mtk_root_Tick(object sender, EventArgs e)
        {
            int lastError = 0;
            this.status = (MtkFlashHelper.MTKDownloadStatus) MtkFlashHelper.getStatus(this.m_hDown, ref lastError);
            CommonFun.WriteErrorLog("flashtool_status:" + this.status.ToString());
            switch (this.status)
            {
                case MtkFlashHelper.MTKDownloadStatus.DS_DOWNLOADING:
                    this.lab_title.Height = 28;
                    this.lab_title.Text = "继续刷入乐蛙ROM";
                    this.lab_title.ForeColor = Color.FromArgb(77, 95, 122);
                    this.lab_keep_line.Visible = true;
                    // -1 makes the next DS_WAITDAVCOM tick restart the countdown from 0.
                    this.m_nDATicker = -1;
                    break;

                case MtkFlashHelper.MTKDownloadStatus.DS_WAITDEVICE:
                    // On SDK "16" with no GaltetiaVersion, the user is asked to pull the battery
                    // and reconnect. Otherwise, once the installer has run and the phone answers
                    // adb, the phone is rebooted.
                    if ((PhoneInformation.SystemConnectedPhones.Current.Sdk == "16") && string.IsNullOrEmpty(PhoneInformation.SystemConnectedPhones.Current.GaltetiaVersion))
                    {
                        this.lab_title.ForeColor = Color.FromArgb(249, 121, 122);
                        this.lab_title.Text = "请您先断开USB连接,关机并取下电池,\r\n然后放回电池并重新连接USB数据线至电脑";
                        this.lab_title.Height = 56;
                        this.lab_keep_line.Visible = false;
                    }
                    else if (!string.IsNullOrEmpty(this.str_vid_pid) && this.CheckDevices())
                    {
                        ADBCommand.CallADB.Invoke("reboot");
                    }
                    // Until the first driver is marked as installed, each tick with this status
                    // starts the installer if it is idle.
                    if (!this.MTKDriversIsInstalled)
                    {
                        this.mtk_driver_type = 0;
                        if (!this.BGWInstallMTKDriver.IsBusy)
                        {
                            this.BGWInstallMTKDriver.RunWorkerAsync();
                        }
                    }
                    break;

                case MtkFlashHelper.MTKDownloadStatus.DS_FAILED:
                    // Only the polling stops here. The ROOTING case of timer_mtk_root's partner
                    // timer sees the status and asks whether to retry.
                    this.timer_mtk_root.Enabled = false;
                    break;

                case MtkFlashHelper.MTKDownloadStatus.DS_FINISH:
                    // The flash tool has finished. The user is asked to power the phone back on,
                    // with different wording for SDK "17". If the installer ran, both hardware IDs
                    // are removed again. Then timer_mtk_install waits in WAITPHONESTART.
                    this.timer_mtk_root.Enabled = false;
                    if (PhoneInformation.SystemConnectedPhones.Current.Sdk.Equals("17"))
                    {
                        this.lab_title.Text = "请您先断开USB连接,按手机电源键直至出现开机画面然后重新连接USB数据线至电脑";
                        this.lab_title.Height = 56;
                        this.lab_keep_line.Visible = false;
                    }
                    else
                    {
                        this.lab_keep_line.Visible = true;
                        this.lab_title.Height = 28;
                        this.lab_title.Text = "请手动按手机电源键直至出现开机画面";
                        this.lab_keep_line.Text = "同时不要断开数据线";
                    }
                    this.lab_title.ForeColor = Color.FromArgb(249, 121, 122);
                    this.lab_keep_line.Location = new Point(this.lab_keep_line.Location.X, 126);
                    FlashWindow.FlashIt(this.FindForm().Owner.Handle);
                    if (!string.IsNullOrEmpty(this.str_vid_pid))
                    {
                        CmdInvoke.Invoke(Const.XW_DriverInstallPath + "devcon.exe", " remove \"USB\\Vid_0e8d&Pid_2000\"");
                        CmdInvoke.Invoke(Const.XW_DriverInstallPath + "devcon.exe", " remove \"USB\\Vid_0e8d&Pid_2001\"");
                    }
                    this.mtk_flash_step = "WAITPHONESTART";
                    break;

                case MtkFlashHelper.MTKDownloadStatus.DS_WAITDAVCOM:
                {
                    // -2 seeds the countdown at DAVPORTTIMEOUT (90), and any other negative value
                    // starts it at 0. Each tick takes off 2. Example: -2 becomes 88
                    // on the first tick, and 0 becomes -2.
                    if (this.m_nDATicker == -2)
                    {
                        this.m_nDATicker = DAVPORTTIMEOUT;
                    }
                    else if (this.m_nDATicker < 0)
                    {
                        this.m_nDATicker = 0;
                    }
                    this.m_nDATicker -= 2;
                    // Starts the second driver installer unless it has already run.
                    if (this.MTKDAdriver)
                    {
                        break;
                    }
                    this.mtk_driver_type = 1;
                    if (!this.BGWInstallMTKDriver.IsBusy)
                    {
                        this.BGWInstallMTKDriver.RunWorkerAsync();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Counts ticks only while IsEnd is set. With iend starting at 0, the kill happens on the
        /// seventh tick, when iend is 6, about 7 seconds later. After that the switch disarms and
        /// stops itself.
        /// </summary>
        private void timer_root_kill_Tick(object sender, EventArgs e)
        {
            if (this.IsEnd)
            {
                if (this.iend > 5)
                {
                    KillAllADBProcess();
                    this.IsEnd = false;
                    this.timer_root_kill.Enabled = false;
                }
                this.iend++;
            }
        }

        /// <summary>
        /// Every 5 seconds this advances the upgrade path by str_galtetia_uplevel_step. From 50,
        /// up_pushing adds 2 per tick and stops at 70. up_writting goes 70, 72, 74, then 76,
        /// because the check for below 75 passes at 74.
        /// </summary>
        private void timer_up_level_monitor_Tick(object sender, EventArgs e)
        {
            CommonFun.WriteErrorLog("GALTETIA_UPLEVEL_STEP:" + this.str_galtetia_uplevel_step);
            switch (this.str_galtetia_uplevel_step)
            {
                case "up_pushing":
                    if (this.flash_processbar.ProcessValue < 70)
                    {
                        this.flash_processbar.ProcessValue += 2;
                    }
                    break;

                case "up_writting":
                    if (this.flash_processbar.ProcessValue < 75)
                    {
                        this.flash_processbar.ProcessValue += 2;
                    }
                    break;

                case "up_installzip":
                    if (this.flash_processbar.ProcessValue < 90)
                    {
                        this.flash_processbar.ProcessValue++;
                    }
                    // With the wipe flag set, ClearData runs on every tick that finds the phone,
                    // until a CLEARDATA step is written. On the worker branch, IsBusy keeps it
                    // from starting twice.
                    if (Const.FlashIsDelData)
                    {
                        if (this.CheckDevices())
                        {
                            this.ClearData();
                        }
                    }
                    else if (this.CheckDevices())
                    {
                        this.flash_processbar.ProcessValue = 100;
                        this.FlashFinished(this.FindForm().Handle);
                    }
                    break;

                case "CLEARDATA":
                    if (this.flash_processbar.ProcessValue < 98)
                    {
                        this.flash_processbar.ProcessValue++;
                    }
                    if (this.CheckDevices())
                    {
                        this.flash_processbar.ProcessValue = 100;
                        // Unlike the MTK path, this finish uses this form's own handle, not the
                        // owner's.
                        this.FlashFinished(this.FindForm().Handle);
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs on the WriteFlashCommand worker. It marks the command as being written and arms the
        /// adb kill switch. On this path that switch counts only once ClearData has started
        /// timer_root_kill.
        /// </summary>
        private void WriteFlashCommand_DoWork(object sender, DoWorkEventArgs e)
        {
            this.IsWrittingCMD = true;
            ADBCommand.CallADB.Invoke("kill-server");
            Thread.Sleep(2000);
            this.IsEnd = true;
            this.iend = 0;
            ADBCommand.CallADB.Invoke("root");
            Thread.Sleep(2000);
        }

        /// <summary>
        /// The completion handler runs on the UI thread, so StartToFlash blocks it while the
        /// command is written.
        /// </summary>
        private void WriteFlashCommand_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.StartToFlash();
        }

        /// <summary>
        /// Locks the frame buttons and picks the start. A phone whose model equals the uppercased
        /// Const.TestPhone flashes test files at once, with no download or hash check. A custom
        /// package goes straight to FlashRom. Anything else starts the download and the 1-second dt
        /// timer.
        /// </summary>
        private void xw_mtk_flash_rom_Load(object sender, EventArgs e)
        {
            this.lab_title.Visible = true;
            this.lab_keep_line.Visible = false;
            this.lab_title.Text = "正在读取ROM资源......";
            Application.DoEvents();
            parentPanel = this.Parent as Panel;
            Const.IsOperatorPhone = true;
            xw_flash_frame parent = this.Parent.Parent as xw_flash_frame;
            parent.UpdateBtnState("custom", true, false);
            parent.UpdateBtnState("flash", true, false);
            if (PhoneInformation.SystemConnectedPhones.Current.IsExistPatch)
            {
                parent.UpdateBtnState("patch", true, false);
            }
            if ((PhoneInformation.SystemConnectedPhones.Current.PhoneModel == Const.TestPhone.ToUpper()) && !string.IsNullOrEmpty(Const.TestPhone))
            {
                PhoneInformation.SystemConnectedPhones.Current.RecoveryRomPath = Const.TestScatterPath;
                this.str_rom_path = Const.TestRomPath;
                this.lab_title.Text = "正在刷入乐蛙ROM";
                this.MtkPhoneFlash();
            }
            else if (Const.FlashRomPacketName == "custom")
            {
                this.FlashRom();
            }
            else
            {
                this.drom = new DownLoadRom(this.up_level);
                this.drom.DownLoadRomPacket();
                this.lab_title.Text = "正在下载乐蛙ROM";
                this.lab_title.TextAlign = ContentAlignment.MiddleCenter;
                this.dt.Enabled = true;
                this.dt.Start();
            }
            // This layout runs after whichever start was chosen, including the ones that have
            // already begun flashing.
            this.lab_keep_line.Location = new Point(this.lab_keep_line.Location.X, 126);
            this.lab_title.ForeColor = Color.FromArgb(77, 95, 122);
            this.flash_processbar.Visible = true;
            this.lab_keep_line.Visible = true;
            CommFun.SetSoftFont(this.Controls);
        }
    }
}
