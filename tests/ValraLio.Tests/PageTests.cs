/*
 * Drives the flash pages inside a real xw_flash_frame hosted on a form, with each test body run
 * through Ui.Run. InFrame waits until the frame has placed its first page, then records every page
 * added to the right panel afterwards. Tests can then check which page a click or a background
 * check handed on to. Pages are swapped the way the pages do it themselves: the panel is cleared
 * and one control is added. Static state in Const and SystemConnectedPhones.Current is set before
 * the pages are created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
using Dallera.Product.Xunwa.UserControls;
using Xunit;

namespace ValraLio.Tests
{
    /// <summary>The step switches of the flash pages, each in a flash frame on a form as Main holds it.</summary>
    public class PageTests : Case
    {
        public PageTests(World w) : base(w) { }

        /// <summary>Runs the test with the chosen phone's flash frame shown; the pages put in its right panel are listed.</summary>
        private static void InFrame(Action<Panel, List<Control>> test)
        {
            Ui.Run(delegate
            {
                xw_flash_frame frame = new xw_flash_frame();
                using (Form form = Ui.Host(frame))
                {
                    Panel right = Ui.Named<Panel>(frame, "panel_right");
                    // This waits for the frame's own first page, so that page is never counted
                    // among the recorded ones.
                    Ui.Until(() => right.Controls.Count > 0, 10, "the frame's first page");
                    List<Control> pages = new List<Control>();
                    // The handler is attached only after that first page, so pages holds, in
                    // order, only what the test and the later steps add.
                    right.ControlAdded += (s, e) => pages.Add(e.Control);
                    test(right, pages);
                }
            });
        }

        private static void Show(Panel panel, Control page)
        {
            // Clearing before adding leaves exactly one page in the panel, as the checking page
            // does when it hands on.
            panel.Controls.Clear();
            panel.Controls.Add(page);
        }

        /// <summary>
        /// In the direct rows the pack is 25M. With 10 MB free that gives SpaceNotEnough; with 30
        /// MB free the check passes and the phone kind picks the MTK or the normal flashing page. A
        /// card size of 0 counts as no card. In the one-click row no upgrade info is passed, so the
        /// size comes from the server's pack for the current line, and 1 MB free is too little.
        /// </summary>
        [Theory]
        [InlineData("stock", "--no-card", typeof(xw_right_sdcard_tip), CardState.NoCardExisted, false)]
        [InlineData("stock", "--card-size-mb 0 --card-free-mb 0", typeof(xw_right_sdcard_tip), CardState.NoCardExisted, false)]
        [InlineData("stock", "--card-free-mb 10", typeof(xw_right_sdcard_tip), CardState.SpaceNotEnough, false)]
        [InlineData("stock", "--card-free-mb 30", typeof(xw_right_flashing_rom), CardState.IsAvailable, false)]
        [InlineData("mtk", "--card-free-mb 30", typeof(xw_mtk_flash_rom), CardState.IsAvailable, false)]
        [InlineData("stock", "--card-free-mb 1", typeof(xw_right_sdcard_tip), CardState.SpaceNotEnough, true)]
        public void FlashChecking_ChecksTheCardAgainstThePackSize_ThenHandsOn(string kind, string card, Type next, CardState state, bool oneClick)
        {
            Plug("P1", kind, card);
            Choose("P1").RecoveryUrl = string.Empty;
            InFrame(delegate (Panel right, List<Control> pages)
            {
                // One click on the default flash page hands no upgrade info to the check.
                Show(right, oneClick ? (Control)new xw_right_default_flash() : new xw_right_flash_checking(new OSUpGradeInfo { FullPackSize = "25M" }));
                if (oneClick)
                {
                    Ui.Click(right, "xw_btn_default_flash");
                }
                // The check page is found by its type, so the assertions look at the page added
                // right after it. In the one-click row that comes after the default flash page.
                int checking = pages.FindIndex(p => p is xw_right_flash_checking);
                Ui.Until(() => pages.Count > checking + 1, 20, "the page after the check");
                Control after = pages[checking + 1];
                Assert.IsType(next, after);
                // Only the tip page carries a card state. For the flashing pages IsAvailable is
                // used, so one assertion covers every row.
                Assert.Equal(state, after is xw_right_sdcard_tip ? ((xw_right_sdcard_tip)after).Cardstate : CardState.IsAvailable);
            });
        }

        [Theory]
        [InlineData(1, typeof(xw_right_default_flash))]
        [InlineData(2, typeof(xw_right_ver_choose))]
        [InlineData(3, typeof(xw_right_welcome))]
        [InlineData(0, typeof(xw_right_sdcard_tip))]
        public void SdcardTipBack_ReturnsToThePageOfTheStep(int step, Type back)
        {
            Plug("P1", "os");
            Choose("P1");
            InFrame(delegate (Panel right, List<Control> pages)
            {
                Show(right, new xw_right_sdcard_tip { Cardstate = CardState.NoCardExisted });
                // Steps 1, 2 and 3 send the back button to the default flash, version choice and
                // welcome pages. Step 0 leaves the tip in place, but IsOperatorPhone must be
                // cleared in every case.
                Const.Flash_PreStep = step;
                Const.IsOperatorPhone = true;
                Ui.Click(right, "xw_btn_sdcard_back");
                Assert.IsType(back, right.Controls[0]);
                Assert.False(Const.IsOperatorPhone);
            });
        }

        /// <summary>A click on a menu button as the mouse gives it: the click, then the button released.</summary>
        private static void Tap(Control root, string button)
        {
            Ui.Click(root, button);
            // The release is sent to the button's first child control, not to the button itself.
            Ui.Press(Ui.Named<xw_btn_normal>(root, button).Controls[0]);
        }

        [Fact]
        public void MenuButtons_ClickedOffline_LoadTheirPagesOnceOnline()
        {
            Plug("P1", "os");
            Choose("P1");
            // This address points at a local port with no server, so the frame starts offline and
            // shows the unconnected page.
            Const.ServerUrl = "http://127.0.0.1:9/";
            InFrame(delegate (Panel right, List<Control> pages)
            {
                Control menu = Ui.Named<Panel>(right.Parent, "panel_left_menu");
                Assert.IsType<xw_right_internet_unconnected>(right.Controls[0]);
                // Each click: online or not, the menu button, the page it ends on.
                var clicks = new[]
                {
                    Tuple.Create(true, "xw_btn_flash", typeof(xw_right_welcome)),
                    Tuple.Create(false, "xw_btn_custom", typeof(xw_right_internet_unconnected)),
                    Tuple.Create(true, "xw_btn_custom", typeof(xw_right_ver_choose)),
                    Tuple.Create(false, "xw_btn_flash", typeof(xw_right_internet_unconnected)),
                    Tuple.Create(true, "xw_btn_flash", typeof(xw_right_welcome)),
                };
                foreach (var click in clicks)
                {
                    // Before each click, ServerUrl is switched between the working server and the
                    // offline address, so the same button can lead to either page. The sequence
                    // checks that a button clicked while offline still loads its page when clicked
                    // again online.
                    Const.ServerUrl = click.Item1 ? W.Url : "http://127.0.0.1:9/";
                    Tap(menu, click.Item2);
                    Assert.IsType(click.Item3, right.Controls[0]);
                }
            });
        }

        /// <summary>An MTK phone above SDK 15 on the stable line: the stable line is hidden, so nothing is chosen for it.</summary>
        [Fact]
        public void VerChoose_WithTheStableLineHidden_AsksForAVersion()
        {
            Plug("P1", "os");
            PhoneInfo phone = Choose("P1");
            phone.IsMTKPhone = true;
            phone.GaltetiaVersionType = "1";
            InFrame(delegate (Panel right, List<Control> pages)
            {
                Show(right, new xw_right_ver_choose());
                List<string> asked = new List<string>();
                // Ui.Answer answers each message box with OK and collects its text. The test
                // expects exactly one prompt, and the version page stays shown.
                using (Ui.Answer(DialogResult.OK, asked))
                {
                    Ui.Click(right, "xw_btn_flash");
                }
                Assert.Equal("您还没有选择要刷的ROM版本", Assert.Single(asked));
                Assert.IsType<xw_right_ver_choose>(right.Controls[0]);
            });
        }

        [Fact]
        public void WelcomeShare_OfAnUpToDatePhone_OpensTheSharePageWithTheTextAsTitle()
        {
            Plug("P1", "os");
            // Version 4.1.1 is the newest one this server offers for the device, so the welcome
            // page shows the share panel.
            Choose("P1").GaltetiaVersion = "4.1.1";
            string log = Path.Combine(W.Root, "opened-urls.txt");
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            // PATH is prefixed with World.Stubs and XDG_OPEN_LOG names a log file, so the URL the
            // page opens is expected in that file, and the test waits for it.
            Environment.SetEnvironmentVariable("PATH", World.Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            InFrame(delegate (Panel right, List<Control> pages)
            {
                Assert.True(Ui.Named<Panel>(right, "panel_share").Visible);
                Ui.Click(right, "xw_btn_tencent");
                Ui.Until(() => File.Exists(log), 10, "the browser");
            });
            string url = Assert.Single(File.ReadAllLines(log));
            Assert.StartsWith("http://share.v.t.qq.com/", url);
            Assert.DoesNotContain(" ", url);
            // The title is everything after "&title=", skipping those 7 characters. Once
            // unescaped, it must end with the page's text, line break and indentation included.
            // The absence of raw spaces shows the URL was escaped.
            Assert.EndsWith("\r\n            不妨来试试吧！", Uri.UnescapeDataString(url.Substring(url.IndexOf("&title=") + 7)));
        }

        [Fact]
        public void FlashingCancel_Confirmed_StopsTheDownloadAndGoesBack()
        {
            Plug("P1", "stock");
            Choose("P1");
            Const.Flash_PreStep = 1;
            Const.FlashRomPacketName = "stable_full";
            InFrame(delegate (Panel right, List<Control> pages)
            {
                // Null upgrade info together with "stable_full" makes the page fetch the stable
                // line itself. The test waits for IsRomDowning before clicking cancel, so there is
                // a download to stop.
                Show(right, new xw_right_flashing_rom(null));
                Assert.True(Const.IsOperatorPhone);
                Ui.Until(() => Const.IsRomDowning, 20, "the download under way");
                List<string> asked = new List<string>();
                using (Ui.Answer(DialogResult.OK, asked))
                {
                    Ui.Click(right, "xw_btn_flash_cancel");
                }
                // The OK answer confirms the cancel. With Flash_PreStep 1 the frame returns to the
                // default flash page, and both download and operator flags must be cleared.
                Assert.Single(asked);
                Assert.IsType<xw_right_default_flash>(right.Controls[0]);
                Assert.False(Const.IsRomDowning || Const.IsOperatorPhone);
            });
        }

        [Fact]
        public void MtkFlash_WithWrongHash_AsksAndGoesBackOnCancel()
        {
            Plug("P1", "mtk");
            Choose("P1");
            Const.Flash_PreStep = 1;
            Const.FlashRomPacketName = "dev_Full";
            OSUpGradeInfo info = new GetOSUpGradeInfo("fakemtk", "", "0").UpLevelInfo;
            // With FullHash overwritten, the test expects a mismatch prompt. Answering Cancel must
            // lead back to the page before.
            info.FullHash = new string('0', 32);
            InFrame(delegate (Panel right, List<Control> pages)
            {
                List<string> asked = new List<string>();
                using (Ui.Answer(DialogResult.Cancel, asked))
                {
                    // The page is shown inside the Answer scope because its prompt comes from its
                    // own work after it appears, not from a click.
                    Show(right, new xw_mtk_flash_rom(info));
                    Ui.Until(() => right.Controls[0] is xw_right_default_flash, 60, "the page before");
                }
                Assert.Contains("不匹配", Assert.Single(asked));
            });
            // After the frame is gone, the phone's adb history must contain no push, so no file
            // reached the phone.
            Assert.DoesNotContain("push", PhoneFile("P1", "history"));
        }
    }
}
