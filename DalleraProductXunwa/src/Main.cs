/*
 * Runs the main window: a borderless, rounded form with a ShadowForm owner behind it, skinned
 * title buttons, and a middle panel whose single child control is swapped as the device state
 * changes. Main_Load and USB arrival call GetDeviceInfo, which polls for phones on
 * BwgGetPhoneInfo; its completion shows the device list or, when none is found, calls
 * SetUIWithoutGetPhoneInfo to start DeviceScan and timer_driver_install. The timer reads
 * ADBDriver_Install_Status, which DeviceScan and the installer's ChangeState callback write, and
 * on Success restarts adb and polls again. Shared Const flags pick the button skin set and gate
 * the USB message handling.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

using System.Runtime.InteropServices;
using System.Threading;

using Dallera.Product.Xunwa.Common;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.DriverInstall;
using Dallera.Product.Xunwa.UserControls;
using Dallera.Product.Xunwa.Plugin.Core.CallADB;
using Dallera.Product.Xunwa.Plugin.DriverInstall.USBControl;
using Dallera.Product.Xunwa.CommUC;
using ADBCommand = Dallera.Product.Xunwa.Plugin.Core.CallADB.ADBCommand;

namespace Dallera.Product.Xunwa
{
    public partial class Main : Form
    {
        //自定义资源文件管理
        private Image ImgReplace;
        /// <summary>
        /// Skin images are fetched by name at run time; the "_0_" names belong to the start skin
        /// and the "_1_" names to the main skin, picked by Const.IcoChangeNormal.
        /// </summary>
        private System.Resources.ResourceManager rmManager = Properties.Resources.ResourceManager;

        /// <summary>
        /// Becomes this form's Owner in the constructor; Form_Shown, the title drag and Main_Move
        /// keep it 46 px outside this form's bounds on every side.
        /// </summary>
        private ShadowForm shadow = new ShadowForm();
        /// <summary>
        /// 再次执行获取信息命令
        /// </summary>
        private bool runGetPhoneAgain;
        /// <summary>
        /// The worker's argument is the number of GetPhone attempts; a run started with no argument
        /// makes exactly one attempt.
        /// </summary>
        private BackgroundWorker BwgGetPhoneInfo = new BackgroundWorker();

        /// <summary>
        /// Never reused: each state change builds a new xw_default with a status string
        /// ("CONNECTING", "DEVICElIST", "DRIVERING" or empty) and makes it the only child of
        /// panel_middle.
        /// </summary>
        private xw_default default_index = new xw_default(string.Empty);

        #region Variables

        /// <summary>
        /// Written by DeviceScan on its worker thread and by ChangeDriverDownLoadState, and read by
        /// timer_driver_install_Tick on the UI thread.
        /// </summary>
        private ADBDriverInstallState ADBDriver_Install_Status;
        
        private BackgroundWorker DeviceScan = new BackgroundWorker();

        /// <summary>
        /// True while a driver scan round is running. It stops SetUIWithoutGetPhoneInfo from
        /// starting a second round, and it is reset by a NoDevices give-up or a USB arrival.
        /// </summary>
        private Boolean IsChecked = false;

        /// <summary>
        /// Set by SetCurrentPhone and cleared only by a USB removal; while true,
        /// SetUIWithoutGetPhoneInfo does nothing and a NoDevices tick leaves the status label
        /// unchanged.
        /// </summary>
        private Boolean IsPhoneConnected = false;

        #endregion

        #region window message

        /// <summary>
        /// WndProc compares the wParam of this message with the two DBT codes below.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x0219;

        public const int DBT_DEVICEARRIVAL = 0x8000;

        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        /// <summary>
        /// Called only by the title-bar MouseDown handler, right after ReleaseCapture.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// CreateParams builds the window from WS_CLIPCHILDREN, WS_SYSMENU and CS_DBLCLKS.
        /// </summary>
        private const int WS_CLIPCHILDREN = 0x02000000;

        private const int WS_MINIMIZEBOX = 0x20000;

        private const int WS_MAXIMIZEBOX = 0x10000;

        private const int WS_SYSMENU = 0x80000;               //一定要设置这个参数

        private const int CS_DBLCLKS = 0x8;

        #endregion

        /// <summary>
        /// Order matters: controls must exist before they are configured. The form starts fully
        /// transparent, and timer_flash makes it opaque on its first tick, about 20 ms after the
        /// message loop runs.
        /// </summary>
        public Main()
        {
            InitializeComponent();
            this.Opacity = 0;
            timer_flash.Enabled = true;
            // The temp path is set before any GetPhone call can run on the worker.
            Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.TempDirPath = Const.PersonalFloderPath;

            //添加异步获取多线程
            this.BwgGetPhoneInfo.WorkerSupportsCancellation = true;//设置线程可以中止
            this.BwgGetPhoneInfo.DoWork += new DoWorkEventHandler(BwgGetPhoneInfo_DoWork);
            this.BwgGetPhoneInfo.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BwgGetPhoneInfo_RunWorkerCompleted);
            // Installer progress arrives through this event and simply overwrites
            // ADBDriver_Install_Status; the next timer tick acts on it.
            DriverInstall.ChangeState += new Dallera.Product.Xunwa.Plugin.DriverInstall.DriverInstall.ChangeDownLoadState(ChangeDriverDownLoadState);
            
            //取消跨线程错误检测
            Control.CheckForIllegalCrossThreadCalls = false;
            //添加阴影效果
            this.Shown += this.Form_Shown;
            //设备扫描
            DeviceScan.DoWork += new DoWorkEventHandler(DeviceScan_DoWork);

            // Starts on the empty-status default page until detection reports something.
            panel_middle.Controls.Clear();
            panel_middle.Controls.Add(default_index);
            // The shadow can ask for Form_Shown again, which re-fits its bounds to this form and
            // shows it.
            shadow.DoEvent += this.Form_Shown;

            // Main_Move and the title drag use Owner directly, so it must be set before the form
            // can move.
            this.Owner = shadow;

            
        }
        #region 添加阴影效果

        /// <summary>
        /// Inflate grows the rectangle by 46 on each side. For an 800x495 form at (100,100), the
        /// shadow gets bounds (54,54) of size 892x587.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            Rectangle r = this.Bounds;
            r.Inflate(46, 46);
            shadow.Bounds = r;
            shadow.Show();
        }

        /// <summary>
        /// Any old region is dropped and a new one is built from the current Width and Height, so
        /// the rounded clip follows each resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.Region = null;
            SetWindowRegion();
        }

        public void SetWindowRegion()
        {
            Rectangle Rect = new Rectangle(0, 0, this.Width, this.Height);
            // 10 is the side of each corner arc's box, the arc's diameter. So 10 gives corners
            // of 5 px radius, with boxes at (0,0), (790,0), (790,485) and (0,485) for an 800x495
            // form.
            using (GraphicsPath FormPath = GetRoundedRectPath(Rect, 10))
            {
                this.Region = new Region(FormPath);
            }
        }

        /// <summary>
        /// One arc box is moved clockwise through the corners, and each arc sweeps 90 degrees
        /// starting at 180, 270, 0 and 90 degrees. AddArc joins consecutive arcs with straight
        /// edges, and CloseFigure adds the left edge. Right and Bottom are exclusive, so Right -
        /// diameter puts the box flush with the right and bottom edges. The caller owns the
        /// returned path and disposes it.
        /// </summary>
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int diameter)
        {
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();

            // 左上角
            path.AddArc(arcRect, 180, 90);

            // 右上角
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);

            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);

            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            path.CloseFigure();
            return path;
        }
        #endregion
        #region 拖动窗体效果

        /// <summary>
        /// Only the left button drags. Before the message is sent, the owner is placed at the same
        /// -46 offset that Main_Move keeps.
        /// </summary>
        private void picbox_title_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                timer_flash.Enabled = false;
                ReleaseCapture();
                SendMessage(this.Handle, 0xA1, 0x0002, 0);
                Owner.Location = new Point(this.Location.X - 46, this.Location.Y - 46);
            }
        }

        /// <summary>
        /// Runs on every position change, including during a drag, so the shadow keeps the -46
        /// offset that matches Inflate(46,46) in Form_Shown.
        /// </summary>
        private void Main_Move(object sender, EventArgs e)
        {
            Owner.Location = new Point(this.Location.X - 46, this.Location.Y - 46);
        }
        #endregion

        #region 关闭按钮皮肤切换 退出事件
        /// <summary>
        /// Every hover, press and leave handler for the three title buttons follows this pattern:
        /// IcoChangeNormal false gives the "_0_" image and true gives the "_1_" image.
        /// ChangeBackgroundImage sets the flag to match the current background.
        /// </summary>
        private void picbox_close_MouseEnter(object sender, EventArgs e)
        {
            if (!Const.IcoChangeNormal)
            {
                ImgReplace = (Image)this.rmManager.GetObject("off_0_hovered");
            }
            else
            {
                ImgReplace = (Image)this.rmManager.GetObject("off_1_hovered");
            }
            picbox_close.BackgroundImage = ImgReplace;
        }

        private void picbox_close_MouseDown(object sender, MouseEventArgs e)
        {
            if (!Const.IcoChangeNormal)
            {
                ImgReplace = (Image)this.rmManager.GetObject("off_0_pressed");
            }
            else
            {
                ImgReplace = (Image)this.rmManager.GetObject("off_1_pressed");
            }
            picbox_close.BackgroundImage = ImgReplace;
        }

        private void picbox_close_MouseLeave(object sender, EventArgs e)
        {
            if (!Const.IcoChangeNormal)
            {
                ImgReplace = (Image)this.rmManager.GetObject("off_0_normal");
            }
            else
            {
                ImgReplace = (Image)this.rmManager.GetObject("off_1_normal");
            }
            picbox_close.BackgroundImage = ImgReplace;
        }

        /// <summary>
        /// MouseUp also fires when the button is released off the control. CheckMouseIsOnControl
        /// compares the control-relative point with the control's size and ignores the click when
        /// the pointer has left.
        /// </summary>
        private void picbox_close_MouseUp(object sender, MouseEventArgs e)
        {
            if (!CommonFun.CheckMouseIsOnControl(e.X, e.Y, picbox_close.Width, picbox_close.Height))
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Up to three confirmations follow in turn, and Cancel on any of them keeps the
                // program open. For example, a close during a ROM download and a flash shows all
                // three prompts.
                if (Const.IsRomDowning)
                {
                    if (CommFun.ShowDialog(this.FindForm(), "关闭晨星一键刷机", "正在下载晨星ROM，您确定要退出吗？") == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                if (Const.IsOperatorPhone)
                {
                    if (CommFun.ShowDialog(this.FindForm(),"关闭晨星一键刷机", "正在刷机，退出可能导致手机无法使用，您确定要退出吗？") == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                if (CommFun.ShowDialog(this.FindForm(), "关闭晨星一键刷机", "您确定要退出吗？") == DialogResult.Cancel)
                {
                    return;
                }

                // Every adb process is killed first. Close and Application.Exit follow, and the
                // current process is then killed so it ends even while background workers are
                // still running.
                KillAllADBProcess();
                this.Close();
                Application.Exit();
                Process p = Process.GetCurrentProcess(); p.Kill();

            }
        }

        /// <summary>
        /// Kills every process named "adb" on the machine, not only those this program started. The
        /// try wraps the whole loop, so the first exception (for example a process that already
        /// exited) stops the remaining kills, and the exception is swallowed.
        /// </summary>
        private static void KillAllADBProcess()
        {
            try
            {
                Process[] myProcess = Process.GetProcessesByName("adb");
                if (myProcess.Length > 0)
                {
                    foreach (Process process in myProcess)
                    {
                        process.Kill();
                    }
                }
            }
            catch
            {
                
            }
            
        }

        #endregion

        #region 最小化按钮  切换皮肤事件
        private void picbox_min_MouseEnter(object sender, EventArgs e)
        {
            if (!Const.IcoChangeNormal)
            {
                ImgReplace = (Image)this.rmManager.GetObject("minimize_0_hovered");
            }
            else
            {
                ImgReplace = (Image)this.rmManager.GetObject("minimize_1_hovered");
            }
            picbox_min.BackgroundImage = ImgReplace;
        }

        private void picbox_min_MouseDown(object sender, MouseEventArgs e)
        {
            if (!Const.IcoChangeNormal)
            {
                ImgReplace = (Image)this.rmManager.GetObject("minimize_0_pressed");
            }
            else
            {
                ImgReplace = (Image)this.rmManager.GetObject("minimize_1_pressed");
            }
            picbox_min.BackgroundImage = ImgReplace;
        }

        private void picbox_min_MouseLeave(object sender, EventArgs e)
        {
            if (!Const.IcoChangeNormal)
            {
                ImgReplace = (Image)this.rmManager.GetObject("minimize_0_normal");
            }
            else
            {
                ImgReplace = (Image)this.rmManager.GetObject("minimize_1_normal");
            }
            picbox_min.BackgroundImage = ImgReplace;
        }

        /// <summary>
        /// There is no button check, so releasing any mouse button over the icon minimizes both
        /// this form and its shadow.
        /// </summary>
        private void picbox_min_MouseUp(object sender, MouseEventArgs e)
        {
            if (!CommonFun.CheckMouseIsOnControl(e.X, e.Y, picbox_min.Width, picbox_min.Height))
            {
                return;
            }
            this.WindowState = FormWindowState.Minimized;
            this.shadow.WindowState = FormWindowState.Minimized;
        }

        #endregion

        #region 显示版权信息 切换皮肤
        private void picbox_about_MouseLeave(object sender, EventArgs e)
        {
            if (!Const.IcoChangeNormal)
            {
                ImgReplace = (Image)this.rmManager.GetObject("info_0_normal");
            }
            else
            {
                ImgReplace = (Image)this.rmManager.GetObject("info_1_normal");
            }
            picbox_about.BackgroundImage = ImgReplace;
        }

        private void picbox_about_MouseDown(object sender, MouseEventArgs e)
        {
            if (!Const.IcoChangeNormal)
            {
                ImgReplace = (Image)this.rmManager.GetObject("info_0_pressed");
            }
            else
            {
                ImgReplace = (Image)this.rmManager.GetObject("info_1_pressed");
            }
            picbox_about.BackgroundImage = ImgReplace;
        }

        private void picbox_about_MouseEnter(object sender, EventArgs e)
        {
            if (!Const.IcoChangeNormal)
            {
                ImgReplace = (Image)this.rmManager.GetObject("info_0_hovered");
            }
            else
            {
                ImgReplace = (Image)this.rmManager.GetObject("info_1_hovered");
            }
            picbox_about.BackgroundImage = ImgReplace;
        }

        /// <summary>
        /// Any mouse button released over the icon opens the about dialog.
        /// </summary>
        private void picbox_about_MouseUp(object sender, MouseEventArgs e)
        {
            if (!CommonFun.CheckMouseIsOnControl(e.X, e.Y, picbox_about.Width, picbox_about.Height))
            {
                return;
            }

            CommFun.ShowAboutDialog(this.FindForm());
        }

        #endregion

        #region 扫描设备
        /// <summary>
        /// Runs on a worker thread. When a device without a driver is present, the status is set to
        /// Installing before the installer runs synchronously on this thread, so the timer shows
        /// progress while it works.
        /// </summary>
        private void DeviceScan_DoWork(object sender, DoWorkEventArgs e)
        {
            if (HardDevice.CheckSysIsExsitDevicesNonDriver())
            {
                ADBDriver_Install_Status = ADBDriverInstallState.Installing;
                DriverInstall.MtkPhoneDriverInstall();
            }
            else
            {
                ADBDriver_Install_Status = ADBDriverInstallState.NoDevices;
            }
        }

        /// <summary>
        /// The CONNECTING page and label change happen at once. If a poll is still running, only
        /// runGetPhoneAgain is set and this call's tryTimes is dropped; the completion handler then
        /// restarts the worker with no argument.
        /// </summary>
        public void GetDeviceInfo(int tryTimes)
        {
            default_index = new xw_default("CONNECTING");
            panel_middle.Controls.Clear();
            panel_middle.Controls.Add(default_index);

            lab_conn_phone.Text = "正在检测设备，请稍候...";

            //得到设备列表,异步操作
            if (BwgGetPhoneInfo.IsBusy)
            {
                //上次的异步获取手机信息操作未结束，不运行
                runGetPhoneAgain = true;
                return;
            }

            BwgGetPhoneInfo.RunWorkerAsync(tryTimes);
        }

        /// <summary>
        /// The worker waits 500 ms and calls GetPhone once. The loop then adds up to tryTimes - 1
        /// more calls, 5 s apart, and stops early once Current is set. With tryTimes = 2 there are
        /// at most two calls over about 5.5 s; with 1 or a null argument ("0") the loop never runs.
        /// </summary>
        private void BwgGetPhoneInfo_DoWork(object sender, DoWorkEventArgs e)
        {

            //初次获取手机  开始0.5秒后
            System.Threading.Thread.Sleep(500);

            Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.GetPhone();

            //每轮询一次 等待5秒
            for (int index = 1; index < int.Parse(e.Argument == null ? "0" : e.Argument.ToString()) && Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.Current == null; index++)
            {
                System.Threading.Thread.Sleep(5000);

                Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.GetPhone();


            }
        }

        /// <summary>
        /// A pending rerun takes priority, and this run's result is not shown. Otherwise
        /// ConnectedPhones.Count, not Current, chooses between the device list page and the
        /// no-device path.
        /// </summary>
        private void BwgGetPhoneInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CommonFun.WriteErrorLog("获取手机信息结束" + DateTime.Now.ToString());
            if (runGetPhoneAgain)
            {
                if (!BwgGetPhoneInfo.IsBusy)
                {
                    // The flag is cleared only when the restart actually happened, so a still-busy
                    // worker keeps the request pending.
                    BwgGetPhoneInfo.RunWorkerAsync();
                    runGetPhoneAgain = false;
                }
                return;
            }

            if (Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.ConnectedPhones.Count > 0)
            {
                this.SetUIAfterGetPhoneInfo();
                return;
            }

            this.SetUIWithoutGetPhoneInfo();
        }
        #region 设置界面显示设备状态信息

        /// <summary>
        /// Shows the device list page; picking a phone is left to that page.
        /// </summary>
        public void SetUIAfterGetPhoneInfo()
        {
            lab_conn_phone.Text = "设备检测结束";

            default_index = new xw_default("DEVICElIST");
            panel_middle.Controls.Clear();
            panel_middle.Controls.Add(default_index);
        }

        /// <summary>
        /// Reads Current.PhoneModel, so Current must be non-null here. The method then shows the
        /// flash frame and switches to the "_1_" skin set.
        /// </summary>
        public void SetCurrentPhone()
        {
            IsPhoneConnected = true;

            lab_conn_phone.Text = "已连接：  " + Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.Current.PhoneModel;

            xw_flash_frame flash_frame = new xw_flash_frame();

            this.panel_middle.Controls.Clear();
            this.panel_middle.Controls.Add(flash_frame);

            ChangeBackgroundImage(false);
        }

        /// <summary>
        /// The early return keeps a later empty poll from undoing a connection already made.
        /// </summary>
        public void SetUIWithoutGetPhoneInfo()
        {
            //如果安装驱动后重新获取信息成功后，手机端又突然拔下了，那么什么都不做
            if (IsPhoneConnected)
            {
                return;
            }

            lab_conn_phone.Text = "设备未连接";

            default_index = new xw_default(string.Empty);
            panel_middle.Controls.Clear();
            panel_middle.Controls.Add(default_index);

                // A scan round starts only when none is running. IsChecked is set only if
                // DeviceScan actually starts, but the timer runs either way. DoEvents lets the
                // label repaint before the worker starts.
                if (!IsChecked)
                {
                    timer_driver_install.Enabled = true;
                    timer_driver_install.Start();
                    lab_conn_phone.Text = "正在检测设备，请稍候...";
                    Application.DoEvents();
                    if (!DeviceScan.IsBusy)
                    {
                        IsChecked = true;
                        DeviceScan.RunWorkerAsync();
                    }
                }
        }

        #endregion

        #endregion

        #region Event callbacks

        /// <summary>
        /// May be raised off the UI thread; it only stores the value for the next tick to handle.
        /// </summary>
        private void ChangeDriverDownLoadState(ADBDriverInstallState Message)
        {
            ADBDriver_Install_Status = Message;
        }

        //Recheck thread counter
        private int no_devices_count = 0;
        /// <summary>
        /// Runs every 3500 ms as a small state machine over ADBDriver_Install_Status. Installing
        /// can move itself to Success, and a NoDevices give-up, Success or Failed stop the timer.
        /// </summary>
        private void timer_driver_install_Tick(object sender, EventArgs e)
        {
            CommonFun.WriteErrorLog("ADBDriver_Install_Status:::" + ADBDriver_Install_Status.ToString());
            if (ADBDriver_Install_Status == ADBDriverInstallState.NoDevices)
            {
                // NoDevices must be seen 5 ticks in a row (5 × 3500 ms ≈ 17.5 s) before giving
                // up. The counter is reset only by a USB arrival, so a later scan without a new
                // plug-in gives up on its first tick.
                if ((no_devices_count = no_devices_count + 1) < 5)
                {
                    return;
                }
            }
            string message = string.Empty;
            switch (ADBDriver_Install_Status)
            {
                case ADBDriverInstallState.NoDevices:
                    // Clearing IsChecked lets the next SetUIWithoutGetPhoneInfo call start a fresh
                    // scan round.
                    this.IsChecked = false;
                    timer_driver_install.Stop();
                    timer_driver_install.Enabled = false;
                    if (!this.IsPhoneConnected)
                    {
                        message = "设备未连接";
                    }
                    break;
                case ADBDriverInstallState.Installing:
                    message = "正在安装驱动，请稍候...";
                    // The page is swapped to DRIVERING only while the current child is an
                    // xw_default with another status. The break right after Clear leaves the loop,
                    // so the changed collection is not enumerated again.
                    foreach (Control uc in this.panel_middle.Controls)
                    {
                        if (uc is xw_default)
                        {
                            xw_default df = (xw_default)uc;
                            if (df.strStatus != "DRIVERING")
                            {
                                default_index = new xw_default("DRIVERING");
                                panel_middle.Controls.Clear();
                                panel_middle.Controls.Add(default_index);
                                break;
                            }
                        }

                    }
                    if (Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.CheckDevices())
                    {
                        // CRLF line breaks become '&' before the split, the header line containing
                        // "attached" and empty lines are skipped, and each serial is the text
                        // before the tab. For example, "List of devices
                        // attached\r\nABC123\tdevice\r\n\r\n" yields the serial ABC123.
                        string devicesOutput = ADBCommand.CallADB.Invoke("devices").Replace("\r\n", "&");
                        string[] lines = devicesOutput.Split('&');
                        ArrayList serials = new ArrayList();
                        foreach (string line in lines)
                        {
                            if (line.IndexOf("attached") <= -1 && line != string.Empty)
                            {
                                serials.Add(line.Split('\t')[0]);
                            }
                        }
                        if (serials.Count > 0)
                        {
                            // Success is acted on at the next tick, not in this one.
                            ADBDriver_Install_Status = ADBDriverInstallState.Success;
                        }
                    }
                    else
                    {
                        // With no device visible yet, the scan runs again if idle, and it can set
                        // the status back to Installing or NoDevices.
                        if (!DeviceScan.IsBusy)
                        {
                            DeviceScan.RunWorkerAsync();
                        }
                    }
                    break;
                case ADBDriverInstallState.Success:
                    timer_driver_install.Stop();
                    timer_driver_install.Enabled = false;
                    message = "驱动安装成功,正在尝试重连手机...";
                    // The adb server is stopped before GetDeviceInfo(2) polls, which allows up to
                    // two GetPhone calls.
                    ADBCommand.CallADB.Invoke("kill-server");
                    GetDeviceInfo(2);
                    timer_driver_install.Enabled = false;
                    break;
                case ADBDriverInstallState.Failed:
                    // The timer stops but IsChecked stays true, so no new scan round starts until
                    // a USB arrival resets it.
                    message = "驱动安装失败";
                    timer_driver_install.Enabled = false;
                    break;
                default:
                    message = string.Empty;
                    break;
            }
            // An empty message leaves the label as it was, e.g. NoDevices while a phone is
            // connected.
            if (!string.IsNullOrEmpty(message))
            {
                lab_conn_phone.Text = message;
            }
        }

        /// <summary>
        /// Logs the start and checks for other instances: when more than one process has the name
        /// below, the OK choice kills adb and exits. It then tries to launch the updater and
        /// finally makes one detection attempt.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            CommonFun.WriteErrorLog("del");

            CommonFun.WriteErrorLog("程序启动" + DateTime.Now.ToString());

            try
            {
                Process[] instances = Process.GetProcessesByName("ValraLio");
                // A running instance counts itself only when its own process has this name.
                if (instances.Length > 1)
                {
                    
                    if (DialogResult.OK == CommFun.ShowDialog(this.FindForm(), "提示", "晨星一键刷机正在运行", CommFun.ButtonType.OK))
                    {
                        KillAllADBProcess();
                        this.Close();
                        Application.Exit();
                        Process p = Process.GetCurrentProcess(); p.Kill();
                    }
                }

                Process.Start(Const.XW_MainModulePath + "\\updater.exe");

            }
            catch (Exception exp)
            {
                // Only a failure whose text contains the system's file-not-found message, as shown
                // in that language, is logged; any other exception is ignored.
                if (exp.ToString().Contains("系统找不到指定的文件"))
                {
                    CommonFun.WriteErrorLog("找不到升级程序");
                }

            }
            GetDeviceInfo(1);
        }
        #endregion

        #region Register events recall

        /// <summary>
        /// Custom form message response
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            try
            {
                // Both cases ignore the message while a phone is being flashed or while the
                // matching IsUSBInserted/IsUSBRemoved flag shows it is a repeat. An early return
                // also skips base.WndProc for that message.
                if (m.Msg == WM_DEVICECHANGE)//判断收到的是否为设备消息
                {
                    IntPtr intPtr = m.WParam;
                    switch (intPtr.ToInt32())
                    {
                        case DBT_DEVICEARRIVAL:
                            {
                                if (Const.IsOperatorPhone)
                                {
                                    return;
                                }

                                if (Const.IsUSBInserted)
                                {
                                    return;
                                }

                                Const.IsUSBInserted = true;
                                Const.IsUSBRemoved = false;
                                //如果是在刷机结束后
                                if (Const.OperatePhoneState == OperationState.Done && !Const.IsFlashRomFinished)
                                {
                                    return;
                                }
                                //recheck thread reset counter
                                IsChecked = false;
                                no_devices_count = 0;

                                CommonFun.WriteErrorLog("usb connected...");
                                
                                if (Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.Current == null)
                                {
                                    GetDeviceInfo(1);
                                }
                                break;
                            }
                        case DBT_DEVICEREMOVECOMPLETE:
                            {
                                if (Const.IsOperatorPhone)
                                {
                                    return;
                                }

                                if (Const.IsUSBRemoved)
                                {
                                    return;
                                }
                                Const.IsUSBRemoved = true;
                                Const.IsUSBInserted = false;
                                //如果是在刷机结束后
                                if (Const.OperatePhoneState == OperationState.Done && !Const.IsFlashRomFinished)
                                {
                                    return;
                                }

                                CommonFun.WriteErrorLog("usb remove...");
                                lab_conn_phone.Text = "设备未连接";
                                // Removal resets the phone list, the current phone, the connection
                                // flag, the start skin and the empty default page together.
                                Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.Clear();
                                Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.Current = null;
                                IsPhoneConnected = false;

                                ChangeBackgroundImage(true);

                                default_index = new xw_default(string.Empty);
                                panel_middle.Controls.Clear();
                                panel_middle.Controls.Add(default_index);

                                break;
                            }
                    }
                }
            }
            catch (Exception exp)
            {
                // Exceptions from the handling are shown in a message box, and the message still
                // reaches base.WndProc.
                MessageBox.Show(exp.Message);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// The base style is replaced, not combined, so only WS_CLIPCHILDREN and WS_SYSMENU remain,
        /// and the class style becomes CS_DBLCLKS alone.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style = WS_CLIPCHILDREN | WS_SYSMENU;
                cp.ClassStyle = CS_DBLCLKS;
                return cp;
            }
        }

        #endregion

        #region panel Paint

        /// <summary>
        /// Runs on every repaint of the status strip and reapplies the program's font to its child
        /// controls, including the status label.
        /// </summary>
        private void panel_state_Paint(object sender, PaintEventArgs e)
        {
            CommFun.SetSoftFont(this.panel_state.Controls);
        }
        #endregion

        /// <summary>
        /// true restores the start skin ("_0_" buttons and the bg_start images), and false applies
        /// the main skin ("_1_" buttons and the bg_main images). The flag is set last so later
        /// hover and press handlers load images from the matching set.
        /// </summary>
        public void ChangeBackgroundImage(bool IsReady)
        {
            if (IsReady)
            {
                shadow.SetBits((Bitmap)this.rmManager.GetObject("bg_start_back"));
                this.BackgroundImage = (Image)this.rmManager.GetObject("bg_start_no_border");
                //关闭按钮
                picbox_close.BackgroundImage = (Image)this.rmManager.GetObject("off_0_normal");
                //最小化
                picbox_min.BackgroundImage = (Image)this.rmManager.GetObject("minimize_0_normal");
                //版权按钮
                picbox_about.BackgroundImage = (Image)this.rmManager.GetObject("info_0_normal");
                Const.IcoChangeNormal = false;
            }
            else
            {
                shadow.SetBits((Bitmap)this.rmManager.GetObject("bg_main"));
                this.BackgroundImage = (Image)this.rmManager.GetObject("bg_main_no_border");
                picbox_close.BackgroundImage = (Image)this.rmManager.GetObject("off_1_normal");
                picbox_min.BackgroundImage = (Image)this.rmManager.GetObject("minimize_1_normal");
                picbox_about.BackgroundImage = (Image)this.rmManager.GetObject("info_1_normal");
                Const.IcoChangeNormal = true;
            }
        }

        /// <summary>
        /// Fires once: the form is made opaque and the timer turns itself off.
        /// </summary>
        private void timer_flash_Tick(object sender, EventArgs e)
        {
            Opacity = 1;
            timer_flash.Enabled = false;
        }

        private void Main_Resize(object sender, EventArgs e)
        {
            
        }

    }
}
