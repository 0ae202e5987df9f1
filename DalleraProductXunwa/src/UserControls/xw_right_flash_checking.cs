using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Common;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
using ADBCommand = Dallera.Product.Xunwa.Plugin.Core.CallADB.ADBCommand;

namespace Dallera.Product.Xunwa.UserControls
{
    /// <summary>
    /// 刷机前检查：手机存储卡是否存在、剩余空间是否够放刷机包，
    /// 通过后进入刷机页（MTK 手机为 xw_mtk_flash_rom，其他为 xw_right_flashing_rom）
    /// </summary>
    public partial class xw_right_flash_checking : UserControl
    {
        /// <summary>
        /// Handed on to the flashing page. Null lets that page ask the server itself.
        /// </summary>
        private OSUpGradeInfo up_level = null;

        /// <summary>
        /// Local ROM file (custom flash); empty when the pack is downloaded.
        /// </summary>
        private string str_rom_path = string.Empty;

        private BackgroundWorker bgw_check_card = new BackgroundWorker();

        public xw_right_flash_checking()
        {
            InitializeComponent();
            bgw_check_card.DoWork += new DoWorkEventHandler(bgw_check_card_DoWork);
            bgw_check_card.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_check_card_RunWorkerCompleted);
        }

        public xw_right_flash_checking(OSUpGradeInfo gradeInfo)
            : this()
        {
            up_level = gradeInfo;
        }

        public xw_right_flash_checking(OSUpGradeInfo gradeInfo, string romPath)
            : this()
        {
            up_level = gradeInfo;
            str_rom_path = romPath ?? string.Empty;
        }

        /// <summary>
        /// The check starts only here, so a page that is created but never shown runs no adb
        /// command.
        /// </summary>
        private void xw_right_flash_checking_Load(object sender, EventArgs e)
        {
            lab_title.Text = "正在检测手机存储卡，请稍候......";
            uc_line_process1.Start = true;
            CommFun.SetSoftFont(this.Controls);
            if (!bgw_check_card.IsBusy)
            {
                bgw_check_card.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on a worker thread and only calls adb; the answer is read on completion.
        /// </summary>
        private void bgw_check_card_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = ADBCommand.CallADB.Invoke("shell df /sdcard");
        }

        /// <summary>
        /// Runs on the UI thread. Nothing is shown when this page has already left its panel.
        /// </summary>
        private void bgw_check_card_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            uc_line_process1.Start = false;
            Panel parent = this.Parent as Panel;
            if (parent == null)
            {
                return;
            }

            CardState state;
            if (e.Error != null)
            {
                // The card could not be read, so it is treated as missing.
                CommonFun.WriteErrorLog("检测存储卡失败:" + e.Error.ToString());
                state = CardState.NoCardExisted;
            }
            else
            {
                CommonFun.WriteErrorLog("检测存储卡:" + e.Result);
                state = CheckCard(e.Result as string, GetPackSize());
            }

            Control next;
            if (state == CardState.NoCardExisted || state == CardState.SpaceNotEnough)
            {
                xw_right_sdcard_tip tip = new xw_right_sdcard_tip();
                tip.Cardstate = state;
                next = tip;
            }
            else if (SystemConnectedPhones.Current.IsMTKPhone)
            {
                next = new xw_mtk_flash_rom(up_level, str_rom_path);
            }
            else
            {
                next = new xw_right_flashing_rom(up_level, str_rom_path);
            }
            parent.Controls.Clear();
            parent.Controls.Add(next);
        }

        /// <summary>
        /// Bytes the pack needs on the card: the local file's length when a ROM path is given,
        /// else the upgrade info's FullPackSize; without upgrade info, the full pack of the line the
        /// flashing page will download (stable for "stable_full", else dev); -1 when unknown.
        /// </summary>
        private long GetPackSize()
        {
            if (!string.IsNullOrEmpty(str_rom_path))
            {
                return File.Exists(str_rom_path) ? new FileInfo(str_rom_path).Length : -1;
            }
            OSUpGradeInfo info = up_level ?? (Const.FlashRomPacketName == "stable_full"
                ? SystemConnectedPhones.Current.StableOSInfo : SystemConnectedPhones.Current.DevOSInfo);
            return ParseSize(info.FullPackSize);
        }

        #region 存储卡检测

        /// <summary>
        /// Reads the answer of "df /sdcard" (toolbox: "Filesystem Size Used Free Blksize", then
        /// "/sdcard 7.5G 2.0G 5.5G 4096"). No "/sdcard" line, or a size of 0, means no card;
        /// free space below packSize (when packSize is known) means not enough space.
        /// </summary>
        private static CardState CheckCard(string answer, long packSize)
        {
            if (string.IsNullOrEmpty(answer))
            {
                return CardState.NoCardExisted;
            }
            foreach (string line in answer.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] items = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // "/sdcard: No such file or directory" starts with "/sdcard:" and is skipped here.
                if (items.Length < 4 || items[0] != "/sdcard")
                {
                    continue;
                }
                long total = ParseSize(items[1]);
                long free = ParseSize(items[3]);
                if (total <= 0 || free < 0)
                {
                    return CardState.NoCardExisted;
                }
                if (packSize > 0 && free < packSize)
                {
                    return CardState.SpaceNotEnough;
                }
                return CardState.IsAvailable;
            }
            return CardState.NoCardExisted;
        }

        /// <summary>
        /// "5.5G", "512K", "80M", "80MB" or a plain byte count to bytes; -1 when unreadable.
        /// </summary>
        private static long ParseSize(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }
            string value = text.Trim().ToUpperInvariant().Replace(" ", "");
            if (value.Length > 1 && value.EndsWith("B"))
            {
                value = value.Substring(0, value.Length - 1);
            }
            double unit = 1;
            int index = "KMGT".IndexOf(value.Length > 0 ? value[value.Length - 1] : ' ');
            if (index >= 0)
            {
                unit = Math.Pow(1024, index + 1);
                value = value.Substring(0, value.Length - 1);
            }
            double number;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || number < 0)
            {
                return -1;
            }
            return (long)(number * unit);
        }

        #endregion
    }
}
