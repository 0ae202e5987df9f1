/*
 * Shows the progress of flashing a ROM to a connected phone and drives the whole flash from one
 * page. On load it either flashes at once (custom package) or starts a DownLoadRom download and
 * polls it every second, using the first half of the bar for download progress. FlashRom then runs
 * a BackgroundWorker that issues adb and fastboot commands off the UI thread and records its
 * current stage in str_process. A 3-second UI timer reads that stage, creeps the bar toward a cap
 * for each stage, and shows the finished page once the phone answers again. Cancel swaps this page
 * for one chosen by Const.Flash_PreStep.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Properties;
using Dallera.Product.Xunwa.Plugin.Core.CallADB.ADBCommand;
using Dallera.Product.Xunwa.Common;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
using Dallera.Product.Xunwa.Plugin.Core.DeviceSpecific;
using CallADB = Dallera.Product.Xunwa.Plugin.Core.CallADB;
using ADBCommand = Dallera.Product.Xunwa.Plugin.Core.CallADB.ADBCommand;
using PhoneInformation = Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;

namespace Dallera.Product.Xunwa.UserControls
{
    /// <summary>
    /// 长龙系列的刷机过程状态的UC
    /// </summary>
    public class xw_right_flashing_rom : UserControl
    {
        /// <summary>
        /// Counts dt ticks. At the 1000 ms interval this is the seconds since the download began,
        /// and it is the divisor for the average speed.
        /// </summary>
        public int DownLoadTime = 0;
        /// <summary>
        /// Static, so every instance shares it. It is reassigned to the hosting panel before that
        /// panel's Controls are replaced with another page.
        /// </summary>
        public static   Panel parentPanel;
        /// <summary>
        /// The worker allows cancellation so that BgwFlashNew.CancelAsync in DownloadCancel does
        /// not throw. The cancel button stays hidden until dt_Tick sees bytes arrive.
        /// </summary>
        public  xw_right_flashing_rom()
        {
            InitializeComponent();
            this.xw_btn_flash_cancel.DoCustomVoid += new xw_btn_normal.DoWork(DownloadCancel);
            xw_btn_flash_cancel.Visible = false;
            BgwFlashNew.DoWork += new DoWorkEventHandler(BgwFlashNew_DoWork);
            BgwFlashNew.WorkerSupportsCancellation = true;     
        }
        /// <summary>
        /// Passed to DownLoadRom in the Load handler. It is null when the parameterless constructor
        /// was used.
        /// </summary>
        OSUpGradeInfo up_level = null;
        public xw_right_flashing_rom(OSUpGradeInfo gradeInfo):this()
        {
            up_level = gradeInfo;
        }
        /// <summary>
        /// Chains to this() so the event wiring runs before the fields are set. str_rom_path here
        /// is the ROM that the custom path pushes without downloading.
        /// </summary>
        public xw_right_flashing_rom(OSUpGradeInfo gradeInfo, string strrompath):this()
        {
            up_level = gradeInfo;
            str_rom_path = strrompath;
        }
        public System.ComponentModel.BackgroundWorker BgwFlashNew = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// The device path where the ROM is pushed. The same string is written into the recovery
        /// install command, so both steps always agree.
        /// </summary>
        string fileCardPath = "/sdcard/update.zip";
        public System.ComponentModel.BackgroundWorker MtkRomTransport = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// On the download path the Load handler replaces this instance. On the custom path this
        /// default instance stays in place.
        /// </summary>
        Common.DownLoadRom drom = new Common.DownLoadRom();
        
        /// <summary>
        /// Each second, reports total bytes from both downloads and the average speed. For example,
        /// after 10 ticks with 5,242,880 bytes done, aveTime is 524,288 B/s, or 512.00 KB/s, and
        /// with 300 MB total the label reads "5M/300M ,512.00KB/s".
        /// </summary>
        private void dt_Tick(object sender, EventArgs e)
        {
            DownLoadTime++;
            double filedlsize = drom.DownloadRecovery.FileDLsize + drom.DownloadRom.FileDLsize;//已经下载的大小
            double filetotalsize = drom.DownloadRecovery.FileTotalSize + drom.DownloadRom.FileTotalSize;
            // A total of zero or less means there is nothing to download. The bar jumps to the
            // halfway mark and flashing starts.
            if (filetotalsize <= 0)//总大小为0，则直接刷机
            {
                dt.Stop();
                dt.Enabled = false;
                flash_processbar.ProcessValue = 50;
                FlashRom();
                return;
            }
            double aveTime = filedlsize / DownLoadTime;

            // No bytes have arrived yet, so the label and the cancel button are left unchanged
            // until a later tick.
            if (aveTime == 0)
            {
                return;
            }

            xw_btn_flash_cancel.Visible = true;
            Const.IsRomDowning = true;
            aveTime /= 1024;//转化为KB
            filedlsize = filedlsize / 1024 / 1024;//转化为Mg
            filetotalsize = filetotalsize / 1024 / 1024;//转化为Mg

            label_show_velocity.Visible = filetotalsize > 0;
            string speedText = string.Format("{0}M/{1}M ,{2}KB/s",
                                                   Convert.ToInt32(filedlsize),
                                                    Convert.ToInt32(filetotalsize),
                                                     aveTime.ToString("F2"));
            label_show_velocity.Text = speedText;
            // Maps the downloaded megabytes onto the first half of the bar (0 to 50). For example,
            // 120 MB of 300 MB gives 120 * 50 / 300 = 20; a total under 1 MB still divides. The
            // bar never shows less than 4, so it is visibly started.
            int pro = Convert.ToInt32(filedlsize * 50 / filetotalsize);
            flash_processbar.ProcessValue = pro > 4 ? pro : 4;
            // Both downloads must report 100. The timer stops before FlashRom so a later tick
            // cannot start the flash a second time.
            if (drom.dlrec_process == 100 && drom.dlrom_process == 100)
            {
                Const.IsRomDowning = false;
                this.dt.Stop();
                this.dt.Enabled = false;
                label_show_velocity.Visible = false;
                FlashRom();
            }
        }
        /// <summary>
        /// Expects Parent.Parent to be an xw_flash_frame; the cast gives null otherwise and
        /// UpdateBtnState would then throw. The patch button is updated only when the current phone
        /// has a patch.
        /// </summary>
        private void xw_right_flashing_rom_Load(object sender, EventArgs e)
        {
            parentPanel = this.Parent as Panel;
            Const.IsOperatorPhone = true;
            CommFun.SetSoftFont(this.Controls);
            flash_processbar.Visible = true;
            this.lab_title.Visible =  true;
            xw_flash_frame parent = this.Parent.Parent as xw_flash_frame;
            parent.UpdateBtnState("custom", true, false);
            parent.UpdateBtnState("flash", true, false);
            if (PhoneInformation.SystemConnectedPhones.Current.IsExistPatch)
            {
                parent.UpdateBtnState("patch", true, false);
            }
            // The custom package skips downloading and uses the path handed to the constructor.
            if (Const.FlashRomPacketName == "custom")
            {
                FlashRom();
            }
            else
            {
                drom = new Common.DownLoadRom(up_level); //由于这两个进程异步执行，所以需要构造 down load clss
                drom.DownLoadRomPacket();
                dt.Enabled = true;
                dt.Start();
            }
        }
        /// <summary>
        /// Reached from the Load handler (custom package) or from dt_Tick (download finished). On
        /// the download path, an empty RecoveryRomPath replaces this page with a network-failure
        /// page and nothing is flashed. Otherwise the downloaded ROM path is used.
        /// </summary>
        private void FlashRom()
        {
            Const.IsOperatorPhone = true;//置为我们自己的手机
            Const.FlashIsDelData = true;
            xw_btn_flash_cancel.Visible = false;
            if (Const.FlashRomPacketName != "custom")
            {
                if (string.IsNullOrEmpty(PhoneInformation.SystemConnectedPhones.Current.RecoveryRomPath))
                {
                    xw_right_internet_unconnected xw = new xw_right_internet_unconnected();
                    xw.showtext = "网络不给力，资源获取失败，请稍后重试";
                    parentPanel = this.Parent as Panel;
                    parentPanel.Controls.Clear();
                    parentPanel.Controls.Add(xw);
                    return;
                }
                else
                {
                    str_rom_path = drom.RomPath;
                }
            }

            // The IsBusy guard keeps a second call from starting the worker or the stage timer
            // again. The form is cast to Main, so obj is null on any other form.
            if (!BgwFlashNew.IsBusy)
            {
                timer_flash_process_control.Enabled = true;
                timer_flash_process_control.Start();
                BgwFlashNew.RunWorkerAsync();
                Main obj = this.FindForm() as Main;
                obj.ChangeBackgroundImage(false);
            }
        }
        string str_rom_path = string.Empty;
        string str_process = string.Empty;
        /// <summary>
        /// Runs on the worker thread. Flash_PreStep 1 selects the full flash with the fastboot
        /// stage; any other value pushes the ROM and writes the recovery script only.
        /// </summary>
        private void BgwFlashNew_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Const.Flash_PreStep == 1)
            {
                Const.FlashIsDelData = true;//完整刷机需要删数据
                FlashNew();
            }
            else
            {
                FlashNewUpdate();
            }
        }
        /// <summary>
        /// Each stage writes str_process before it starts, so the UI timer can cap the bar for that
        /// stage. boot.img and recovery.img are taken from the folder of RecoveryRomPath. For
        /// example, "D:\rom\rec.img" gives "D:\rom\boot.img"; with no backslash, LastIndexOf
        /// returns -1 and only the bare file name remains.
        /// </summary>
        private void FlashNew()
        {

            string recpath = PhoneInformation.SystemConnectedPhones.Current.RecoveryRomPath;
            string _returnMsg = string.Empty;
             
            str_process = "pushing_rom";
            //step 2.push rom file to sdcard
            CallADB.ADBCommand.CallADB.Invoke(string.Format("push \"{0}\" {1}", str_rom_path, fileCardPath));
           
            //reboot to fastboot
            str_process = "reboot bootloader";
            CallADB.ADBCommand.CallADB.Invoke(string.Format("reboot bootloader"));
            // After the reboot, fastboot devices is polled every 2 s until its output contains
            // "fastboot". The loop has no limit, so the worker waits as long as the device is
            // missing.
            Thread.Sleep(5000);
            _returnMsg = CallADB.ADBCommand.CallFastboot.Invoke(string.Format("devices"));
            while (_returnMsg.IndexOf("fastboot") < 0)
            {
                Thread.Sleep(2000);
                _returnMsg = CallADB.ADBCommand.CallFastboot.Invoke(string.Format("devices"));
            }
   
                //step 4.flashing boot.img and recovery.img
                str_process = "flashing_img";
                //flash boot.img
                _returnMsg = CallADB.ADBCommand.CallFastboot.Invoke(string.Format("flash boot \"{0}\"", recpath.Substring(0,recpath.LastIndexOf(@"\")+1)+ "boot.img"));
                //flash recovery.img
                _returnMsg = CallADB.ADBCommand.CallFastboot.Invoke(string.Format("flash recovery \"{0}\"", recpath.Substring(0, recpath.LastIndexOf(@"\") + 1) + "recovery.img"));
                //reboot
                _returnMsg = CallADB.ADBCommand.CallFastboot.Invoke(string.Format("reboot"));

            //step 5.write command and boot into recovery
            str_process = "writting_command";
            // Waits for adb to see the phone after the fastboot reboot. With the stage
            // "writting_command", CheckDevices also sets Const.CurrentDeviceName for some models.
            while (!CheckDevices())
            { 
                Thread.Sleep(2000); 
            }
            CallADB.ADBCommand.CallADB.Invoke("remount");
            Thread.Sleep(3000);
            _returnMsg = CallADB.ADBCommand.CallADB.Invoke("shell mkdir /cache/recovery");
            // Appends with >> to /cache/recovery/extendedcommand, writing the install line first
            // and the format lines after it. FlashRom sets FlashIsDelData to true before the
            // worker starts, so those lines are written here.
            _returnMsg = CallADB.ADBCommand.CallADB.Invoke("shell echo 'install_zip(\\\"" + fileCardPath + "\\\");' >> /cache/recovery/extendedcommand");
            if (Const.FlashIsDelData)
            {
                _returnMsg = CallADB.ADBCommand.CallADB.Invoke("shell echo 'format(\\\"/data\\\");' >> /cache/recovery/extendedcommand");
                 _returnMsg = CallADB.ADBCommand.CallADB.Invoke("shell echo 'format(\\\"/cache\\\");' >> /cache/recovery/extendedcommand");
            }
            CallADB.ADBCommand.CallADB.Invoke("reboot recovery");
            Thread.Sleep(3000); //wait for the phone to flush into recovery
            // From this stage on, the UI timer polls CheckDevices to detect that the phone has
            // come back.
            str_process = "install_update";
        }
       
        /// <summary>
        /// The update path has no fastboot step and never sets "flashing_img". On the bar, it moves
        /// from the pushing cap of 65 straight to the install stage.
        /// </summary>
        private void FlashNewUpdate()
        {
            string _returnMsg = string.Empty;
            // The update path treats the download half of the bar as already done; the bar is
            // set on the UI thread.
            this.Invoke(new MethodInvoker(delegate { flash_processbar.ProcessValue = 50; }));
            str_process = "pushing_rom";
            CallADB.ADBCommand.CallADB.Invoke(string.Format("push \"{0}\" {1}", str_rom_path, fileCardPath));
            CallADB.ADBCommand.CallADB.Invoke("remount");
            Thread.Sleep(3000);
            str_process = "writting_command";
            _returnMsg = CallADB.ADBCommand.CallADB.Invoke("shell mkdir /cache/recovery");
            _returnMsg = CallADB.ADBCommand.CallADB.Invoke("shell echo 'install_zip(\\\"" + fileCardPath + "\\\");' >> /cache/recovery/extendedcommand");
            if (Const.FlashIsDelData)
            {
                _returnMsg = CallADB.ADBCommand.CallADB.Invoke("shell echo 'format(\\\"/data\\\");' >> /cache/recovery/extendedcommand");
                _returnMsg = CallADB.ADBCommand.CallADB.Invoke("shell echo 'format(\\\"/cache\\\");' >> /cache/recovery/extendedcommand");
            }
            CallADB.ADBCommand.CallADB.Invoke("reboot recovery");
            Thread.Sleep(3000); //wait for the phone to flush into recovery
            str_process = "install_update";
        }
        /// <summary>
        /// 取消下载
        /// </summary>
        private void DownloadCancel()
        {
            // Only an OK in the dialog cancels. It cancels both downloads and the worker, clears
            // the flags, resets the bar and stops dt. The button is hidden once FlashRom runs, so
            // this normally happens while downloading.
            parentPanel = this.Parent as Panel;
            if (CommFun.ShowDialog(this.FindForm(), "确认取消刷机", "正在下载乐蛙ROM，你确定取消吗？") == DialogResult.OK)
            {
                Const.IsRomDowning = false;
                Const.IsOperatorPhone = false;//下载取消对自己的手机无影响

                drom.DownloadRecovery.CancelAsync();
                BgwFlashNew.CancelAsync();
                drom.DownloadRom.CancelAsync();
                flash_processbar.ProcessValue = 0;
                dt.Enabled = false;
                dt.Stop();
                xw_flash_frame parent = this.Parent.Parent as xw_flash_frame;
                parent.UpdateBtnState("flash", true, true);
                // Picks the page to return to by the step the user came from. Any other value only
                // does the resets above and leaves this page in place.
                switch (Const.Flash_PreStep)
                {
                    case 1:
                        xw_right_default_flash rf = new xw_right_default_flash();
                        parentPanel.Controls.Clear();
                        parentPanel.Controls.Add(rf);
                        break;
                    case 2:
                        parent.UpdateBtnState("custom", true, true);
                        xw_right_ver_choose rv = new xw_right_ver_choose();
                        parentPanel.Controls.Clear();
                        parentPanel.Controls.Add(rv);
                        break;
                    case FlashSteps.Step3_DownLoadAndCheckPackage:
                        xw_right_welcome rw = new xw_right_welcome();
                        parentPanel.Controls.Clear();
                        parentPanel.Controls.Add(rw);
                        break;
                    default:
                        break;
                }
            }
            
        }     
      
        /// <summary>
        /// Every 3 s, adds 1 to the bar up to a cap for each stage: 65 while pushing, 75 while
        /// flashing images, 90 while installing. For example, going from 50 to 65 takes 15 ticks,
        /// about 45 s. "writting_command" and any unknown stage hit the default case and leave the
        /// bar as it is.
        /// </summary>
        private void timer_flash_process_control_Tick(object sender, EventArgs e)
        {
            CommonFun.WriteErrorLog("2.3 flash process:" + str_process);
            switch (str_process)
            {
                case "pushing_rom":
                    if (flash_processbar.ProcessValue < 65)
                        flash_processbar.ProcessValue += 1;
                    else
                        return;
                    break;
                case "flashing_img":
                    if (flash_processbar.ProcessValue < 75)
                        flash_processbar.ProcessValue += 1;
                    else
                        return;
                    break;
                case "install_update":
                    if (flash_processbar.ProcessValue < 90)
                        flash_processbar.ProcessValue += 1;
                    // CheckDevices runs several adb commands on the UI thread on every tick of
                    // this stage. Its first success sets the bar to 100 and switches to the
                    // finished page.
                    if (CheckDevices())
                    {
                        flash_processbar.ProcessValue = 100;
                        FlashFinished(this.FindForm().Owner.Handle);//停止进度条之前就要额插上 已刷机完成页面
                    }
                    break;
                default:
                    return;
            }

        }

        //刷机完成函数
        private void FlashFinished(IntPtr handle)
        {
            // The timer stops first so no later tick checks the device again. The page is swapped
            // only when the parent is a Panel, and the owner window's handle is passed to
            // FlashWindow.FlashIt.
            this.timer_flash_process_control.Stop();
            this.timer_flash_process_control.Enabled = false;
            xw_right_flash_finished ff = new xw_right_flash_finished();
             Panel panel = this.Parent as Panel;
             if (panel != null)
             {
                 panel.Controls.Clear();
                 panel.Controls.Add(ff);
                 FlashWindow.FlashIt(handle);
             }
        }

        /// <summary>
        /// 检查连接设备是否用正确
        /// </summary>
        /// <returns></returns>
        private bool CheckDevices()
        {
            // Restarts the adb server, then treats empty output or any listed error text as not
            // connected. Otherwise the result depends on the model and stage: a C8650 writing the
            // script needs "recovery" in the devices output, and any other case needs a non-empty
            // ro.product.device without "not found". The outputs are lowercased, so these matches
            // ignore case.
            bool checkResult = false;//返回的结果

            ADBCommand.CallADB.Invoke("kill-server");//杀掉adb
            string _returnMessage = ADBCommand.CallADB.Invoke("devices").ToLower();//调用adb EX命令
            if (string.IsNullOrEmpty(_returnMessage) || _returnMessage.Contains("error: device not found") || _returnMessage.Contains("getprop: not found")
                || _returnMessage.Contains("error: protocol fault") || _returnMessage.Contains("adb server is out of date") ||
                 _returnMessage.Contains("adb server didn't ack"))//如果有这些情况发生
            {

            }
            else
            {
                _returnMessage = ADBCommand.CallADB.Invoke("devices").ToLower();
                // Sets CurrentDeviceName as a side effect, by model and current stage. PhoneModel
                // is matched case-sensitively.
                if (PhoneInformation.SystemConnectedPhones.Current.PhoneModel.Contains("N880S"))
                {
                    if (str_process == "writting_command")
                    {
                        Const.CurrentDeviceName = "Blade";
                    }
                    else if (str_process == "install_update")
                    {
                        Const.CurrentDeviceName = "CM7-Blade";
                    }
                }
                else if (PhoneInformation.SystemConnectedPhones.Current.PhoneModel.Contains("V880") && str_process == "writting_command")
                {
                    Const.CurrentDeviceName = "Blade";
                }
                //在手机型号为C8650时，在写脚本阶段，不需要在adb shell getprop中确认设备连接状态
                if (PhoneInformation.SystemConnectedPhones.Current.PhoneModel.Contains("C8650") && str_process == "writting_command")
                {
                    if (_returnMessage.Contains("recovery"))
                    {
                        checkResult = true;
                    }
                }
                else
                {
                    _returnMessage = ADBCommand.CallADB.Invoke("shell getprop ro.product.device").ToLower();//在recovery模式下，连接普通手机然后执行adb shell getprop命令看回返信息，为空信息为-1
                    if (!string.IsNullOrEmpty(_returnMessage) && !_returnMessage.Contains("not found"))
                    {
                        checkResult = true;
                    }
                }
                
            }

            return checkResult;
        }
        
        /// <summary>
        /// The components container owns both timers, because they were created with it, so
        /// disposing it disposes them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xw_right_flashing_rom));
            this.lab_title = new System.Windows.Forms.Label();
            this.dt = new System.Windows.Forms.Timer(this.components);
            this.timer_flash_process_control = new System.Windows.Forms.Timer(this.components);
            this.label_show_velocity = new System.Windows.Forms.Label();
            this.flash_processbar = new Dallera.Product.Xunwa.CommUC.uc_flash_processbar();
            this.xw_btn_flash_cancel = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.SuspendLayout();
            // 
            // lab_title
            // 
            this.lab_title.Font = new System.Drawing.Font("微软雅黑", 14.5F);
            this.lab_title.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.lab_title.Location = new System.Drawing.Point(173, 96);
            this.lab_title.Margin = new System.Windows.Forms.Padding(0);
            this.lab_title.Name = "lab_title";
            this.lab_title.Size = new System.Drawing.Size(334, 26);
            this.lab_title.TabIndex = 0;
            this.lab_title.Text = "刷机中，请勿断开手机与电脑的连接";
            this.lab_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lab_title.Visible = false;
            // 
            // dt
            // 
            this.dt.Interval = 1000;
            this.dt.Tick += new System.EventHandler(this.dt_Tick);
            // 
            // timer_flash_process_control
            // 
            this.timer_flash_process_control.Interval = 3000;
            this.timer_flash_process_control.Tick += new System.EventHandler(this.timer_flash_process_control_Tick);
            // 
            // label_show_velocity
            // 
            this.label_show_velocity.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_show_velocity.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.label_show_velocity.Location = new System.Drawing.Point(187, 156);
            this.label_show_velocity.Name = "label_show_velocity";
            this.label_show_velocity.Size = new System.Drawing.Size(311, 30);
            this.label_show_velocity.TabIndex = 38;
            this.label_show_velocity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // flash_processbar
            // 
            this.flash_processbar.BackColor = System.Drawing.Color.Transparent;
            this.flash_processbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flash_processbar.BackgroundImage")));
            this.flash_processbar.CustomMaxNum = 100;
            this.flash_processbar.CustomMinNum = 0;
            this.flash_processbar.DefaultBackgroundImagePath = "";
            this.flash_processbar.Location = new System.Drawing.Point(125, 206);
            this.flash_processbar.Margin = new System.Windows.Forms.Padding(0);
            this.flash_processbar.Name = "flash_processbar";
            this.flash_processbar.ProcessLeftImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_progressbar_action_left;
            this.flash_processbar.ProcessMiddleImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_progressbar_action_middle;
            this.flash_processbar.ProcessRightImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_progressbar_action_right;
            this.flash_processbar.ProcessValue = 0;
            this.flash_processbar.Size = new System.Drawing.Size(431, 12);
            this.flash_processbar.TabIndex = 39;
            // 
            // xw_btn_flash_cancel
            // 
            this.xw_btn_flash_cancel.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_flash_cancel.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_cancel_normal;
            this.xw_btn_flash_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_flash_cancel.ButtonText = "";
            this.xw_btn_flash_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_flash_cancel.CustomFont = null;
            this.xw_btn_flash_cancel.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_flash_cancel.Location = new System.Drawing.Point(259, 328);
            this.xw_btn_flash_cancel.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_flash_cancel.MouseDownImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_cancel_normal;
            this.xw_btn_flash_cancel.MouseEnterImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_cancel_hoverd;
            this.xw_btn_flash_cancel.MouseleaveImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_cancel_normal;
            this.xw_btn_flash_cancel.MouseUpImage = null;
            this.xw_btn_flash_cancel.Name = "xw_btn_flash_cancel";
            this.xw_btn_flash_cancel.Size = new System.Drawing.Size(162, 42);
            this.xw_btn_flash_cancel.TabIndex = 32;
            this.xw_btn_flash_cancel.Visible = false;
            // 
            // xw_right_flashing_rom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flash_processbar);
            this.Controls.Add(this.label_show_velocity);
            this.Controls.Add(this.xw_btn_flash_cancel);
            this.Controls.Add(this.lab_title);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_right_flashing_rom";
            this.Size = new System.Drawing.Size(681, 433);
            this.Load += new System.EventHandler(this.xw_right_flashing_rom_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Label lab_title;
        private IContainer components;
        private xw_btn_normal xw_btn_flash_cancel;
        /// <summary>
        /// dt polls the download every 1000 ms; timer_flash_process_control advances the flash
        /// stages every 3000 ms.
        /// </summary>
        private System.Windows.Forms.Timer dt;
        private System.Windows.Forms.Timer timer_flash_process_control;
        private Label label_show_velocity;
        private CommUC.uc_flash_processbar flash_processbar;
    }
}
