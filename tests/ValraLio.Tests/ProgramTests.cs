/*
 * Runs the program's main form against fake phones and checks which page and buttons end up
 * showing. WithMain creates Main on the shared UI thread, shows it, and runs the test body there.
 * UntilPage and Ui.Until pump messages until the right-hand panel holds the expected page type.
 * Phones are added with Plug before Main starts, or during a test for the USB cases. Case resets
 * the static Const state after each test, so a test can change values such as ServerUrl without
 * restoring them.
 */
using System;
using System.Windows.Forms;
using Dallera.Product.Xunwa;
using Dallera.Product.Xunwa.CommUC;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.UserControls;
using Xunit;

namespace ValraLio.Tests
{
    /// <summary>The program's jobs, from the start of Main, with fake phones plugged in.</summary>
    public class ProgramTests : Case
    {
        public ProgramTests(World w) : base(w) { }

        private static void WithMain(Action<Main> test)
        {
            Ui.Run(delegate
            {
                Main main = new Main();
                try
                {
                    main.Show();
                    test(main);
                }
                finally
                {
                    // Owner is read before Main is disposed, and that form is disposed too, so no
                    // form from this test stays open on the UI thread that every test shares.
                    Form shadow = main.Owner;
                    main.Dispose();
                    shadow.Dispose();
                }
            });
        }

        private static Control Right(Main main)
        {
            // Returns null until the flash frame exists, so UntilPage can poll before the frame
            // has been built.
            xw_flash_frame frame = Ui.Find<xw_flash_frame>(main);
            return frame == null ? null : Ui.Named<Panel>(frame, "panel_right");
        }

        private static void UntilPage(Main main, Type page, int seconds)
        {
            // Compares the exact type of the panel's first child, so a subclass of the page does
            // not count.
            Ui.Until(() => Right(main) != null && Right(main).Controls.Count > 0 && Right(main).Controls[0].GetType() == page, seconds, page.Name);
        }

        [Fact]
        public void Start_WithoutPhone_ShowsPreConnectPage()
        {
            // Waits up to 20 s for three things: the pre-connect page is shown, the connecting
            // page is gone, and the label shows the detection text.
            WithMain(main => Ui.Until(() => Ui.Find<xw_pre_connect>(main) != null && Ui.Find<xw_connecting>(main) == null
                && Ui.Named<Label>(main, "lab_conn_phone").Text == "正在检测设备，请稍候...", 20, "pre-connect page after the lookup"));
        }

        [Theory]
        [InlineData("stock", true, typeof(xw_right_default_flash), false, false)]
        [InlineData("online", true, typeof(xw_right_online_flash), false, false)]
        [InlineData("os", true, typeof(xw_right_welcome), true, true)]
        [InlineData("unsupported", true, typeof(xw_right_unsupport_tip), false, false)]
        [InlineData("stock", false, typeof(xw_right_internet_unconnected), true, false)]
        public void Start_WithOnePhone_ConnectsAndShowsThePageOfItsKind(string kind, bool online, Type page, bool customEnabled, bool patchVisible)
        {
            // Each row is traced through the same flow; for example, "os" online expects
            // xw_right_welcome with the custom button enabled and the patch button visible, while
            // offline "stock" expects xw_right_internet_unconnected with custom enabled and patch
            // hidden.
            Plug("P1", kind);
            if (!online)
            {
                // Points the server URL away from World's update server, so the program cannot
                // reach it; Case.Reset puts the URL back after the test.
                Const.ServerUrl = "http://127.0.0.1:9/";
            }
            WithMain(delegate (Main main)
            {
                UntilPage(main, page, 30);
                // The label ends with the fake model in capitals, e.g. "FAKE STOCK" for kind
                // "stock".
                Assert.EndsWith("FAKE " + kind.ToUpper(), Ui.Named<Label>(main, "lab_conn_phone").Text);
                Assert.Equal(customEnabled, Ui.Named<xw_btn_normal>(main, "xw_btn_custom").Enabled);
                Assert.Equal(patchVisible, Ui.Named<xw_btn_normal>(main, "xw_btn_patch").Visible);
            });
        }

        [Fact]
        public void Start_WithTwoPhones_ListsThemAndConnectsTheOneChosen()
        {
            Plug("P1", "stock");
            Plug("P2", "os");
            WithMain(delegate (Main main)
            {
                // Both phones are found by their control names in the device list; the wait ends
                // once exactly one "Fake OS" entry exists.
                Ui.Until(() => Ui.Find<xw_device_list>(main) != null && main.Controls.Find("Fake OS", true).Length == 1, 30, "device list");
                Assert.Single(main.Controls.Find("Fake Stock", true));
                // The release goes to the entry's first child, which is where the list takes the
                // choice, and it should select P2.
                Ui.Press(main.Controls.Find("Fake OS", true)[0].Controls[0]);
                UntilPage(main, typeof(xw_right_welcome), 30);
                Assert.Equal("P2", Const.CurrentDeviceName);
            });
        }

        [Fact]
        public void Start_WithDriverlessPhone_InstallsTheDriverAndConnects()
        {
            Plug("P1", "stock", "--no-driver");
            WithMain(main => UntilPage(main, typeof(xw_right_default_flash), 40));
            // Checked after Main is disposed; the phone's history file records the driver install
            // done by the program.
            Assert.Contains("driver installed", PhoneFile("P1", "history"));
        }

        [Fact]
        public void UsbRemovalThenArrival_OfDriverlessPhone_InstallsTheDriverAndConnects()
        {
            Plug("P1", "stock");
            WithMain(delegate (Main main)
            {
                UntilPage(main, typeof(xw_right_default_flash), 30);
                // The removal message is sent before the fake phone is taken away.
                DeviceChange(main, 0x8004);
                Unplug("P1");
                // Waits for the label to show the no-device text and for the flash frame to be
                // gone.
                Ui.Until(() => Ui.Named<Label>(main, "lab_conn_phone").Text == "设备未连接" && Ui.Find<xw_flash_frame>(main) == null, 10, "the removal");
                Plug("P2", "stock", "--no-driver");
                DeviceChange(main, 0x8000);
                UntilPage(main, typeof(xw_right_default_flash), 40);
            });
            Assert.Contains("driver installed", PhoneFile("P2", "history"));
        }

        /// <summary>WM_DEVICECHANGE as Windows sends it on a USB arrival (0x8000) or removal (0x8004).</summary>
        private static void DeviceChange(Main main, int change)
        {
            Ui.Raise(main, "WndProc", Message.Create(main.Handle, 0x0219, new IntPtr(change), IntPtr.Zero));
        }

        /// <summary>Download, card check, push, boot/recovery images (full flash) and the recovery command file.</summary>
        [Theory]
        [InlineData("stock", "xw_btn_default_flash", "fakestock_stable_4.0.5.zip", "fastboot flash recovery")]
        [InlineData("os", "xw_btn_normal_flash", "fakeos_dev_4.1.1.zip", "adb reboot recovery")]
        public void OneClickFlash_InstallsTheServedPackAndEndsOnTheFinishedPage(string kind, string button, string pack, string step)
        {
            // For example, "stock" clicks xw_btn_default_flash, expects fakestock_stable_4.0.5.zip
            // to be installed, and expects a "fastboot flash recovery" step in the history.
            Plug("P1", kind);
            WithMain(delegate (Main main)
            {
                Ui.Until(() => main.Controls.Find(button, true).Length == 1, 30, button);
                Ui.Click(main, button);
                UntilPage(main, typeof(xw_right_flash_finished), 120);
                Assert.False(Const.IsOperatorPhone);
            });
            string history = PhoneFile("P1", "history");
            Assert.Contains(step, history);
            // The size and MD5 come from the pack file in World's files folder, so the install
            // line proves the whole served file reached the phone.
            Assert.Contains("recovery: install /sdcard/update.zip size=" + new System.IO.FileInfo(W.File(pack)).Length + " md5=" + LibraryTests.Md5(W.File(pack)), history);
            Assert.Contains("recovery: wipe /data", history);
            Assert.Contains("ro.fake.pack=" + pack, PhoneFile("P1", "props"));
        }

        [Fact]
        public void OneClickFlash_OfMtkPhone_RunsTheMtkToolAndEndsOnTheFinishedPage()
        {
            Plug("P1", "mtk");
            WithMain(delegate (Main main)
            {
                Ui.Until(() => main.Controls.Find("xw_btn_default_flash", true).Length == 1, 30, "default flash page");
                Ui.Click(main, "xw_btn_default_flash");
                // The MTK tool page must appear within 30 s before the finished page, which then
                // gets up to 180 s.
                UntilPage(main, typeof(xw_mtk_flash_rom), 30);
                UntilPage(main, typeof(xw_right_flash_finished), 180);
            });
            string history = PhoneFile("P1", "history");
            Assert.Contains("push ", history);
            Assert.Contains("md5=" + LibraryTests.Md5(W.File("fakemtk_dev_4.1.1.zip")), history);
            Assert.Contains("recovery: install /sdcard/update.zip", history);
            Assert.Contains("recovery: wipe /data", history);
        }

        /// <summary>The upgrade path of a stock MTK phone with the data wipe: the 5 s step timer ticks while the wipe worker runs.</summary>
        [Fact]
        public void MtkUpgrade_WithDataWipe_WipesAndEndsOnTheFinishedPage()
        {
            Plug("P1", "mtk");
            WithMain(delegate (Main main)
            {
                UntilPage(main, typeof(xw_right_default_flash), 30);
                // Sets the flash state by hand instead of going through the buttons; the values
                // are cleared again by Case.Reset.
                Const.Flash_PreStep = 2;
                Const.FlashRomPacketName = "dev_Full";
                Const.FlashIsDelData = true;
                Right(main).Controls.Clear();
                // Replaces the right panel's content with a new MTK flash page for the current
                // phone, as if the step before it had just finished.
                Right(main).Controls.Add(new xw_mtk_flash_rom(Dallera.Product.Xunwa.Plugin.Core.PhoneInformation.SystemConnectedPhones.Current.DevOSInfo));
                UntilPage(main, typeof(xw_right_flash_finished), 180);
            });
            string history = PhoneFile("P1", "history");
            Assert.Contains("recovery: install /sdcard/update.zip", history);
            Assert.Contains("recovery: wipe /data", history);
        }
    }
}
