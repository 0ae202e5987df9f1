/*
 * Runs xUnit checks on phone detection, adb routing, file hashing, server upgrade records,
 * downloads, recovery unpacking, driver install and the MTK status call, each against the World
 * fixture that serves files under W.Url. Plug attaches phones by kind and options, and Choose
 * picks one of them. Downloads are awaited by hooking their completion event before starting and
 * then blocking for up to a minute, so a hung download fails the test instead of stalling the run.
 * Many tests set static state such as Const.FlashRomPacketName, Const.CurrentDeviceName or
 * SystemConnectedPhones.Current before acting, and their assertions depend on that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Dallera.Product.Xunwa.Common;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.HttpGet;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
using Dallera.Product.Xunwa.Plugin.DriverInstall;
using Dallera.Product.Xuwwa.Plugin.Core;
using Xunit;
using ADB = Dallera.Product.Xunwa.Plugin.Core.CallADB.ADBCommand.CallADB;

namespace ValraLio.Tests
{
    /// <summary>The rules of the library and of DownLoadRom, against the stand-ins.</summary>
    public class LibraryTests : Case
    {
        public LibraryTests(World w) : base(w) { }

        /// <summary>
        /// Reads the whole file into memory and returns its MD5 as lower-case hex without dashes.
        /// Downloaded and copied files are compared against this value.
        /// </summary>
        public static string Md5(string path)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(path))).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// The handler is attached before start runs, so a completion raised during or right after
        /// start is still caught. The completion args are captured in the handler and returned once
        /// the event has fired. If it does not fire within 60 seconds, the assertion fails.
        /// </summary>
        private static RunWorkerCompletedEventArgs Finish(HttpDownloadFile download, Action start)
        {
            RunWorkerCompletedEventArgs result = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            download.DownloadWorkerCompletedEventHandle += (s, e) => { result = e; done.Set(); };
            start();
            Assert.True(done.Wait(60000), "download did not complete");
            return result;
        }

        /// <summary>
        /// Each phone spec is "name=kind" or "name=kind=options". For example, "A=stock=--no-driver
        /// B=os" plugs A without a driver, so adb lists only B: the count is 1 and the current
        /// model is "FAKE OS".
        /// </summary>
        [Theory]
        [InlineData("", 0, null)]
        [InlineData("A=stock", 1, "FAKE STOCK")]
        [InlineData("A=stock B=os", 2, "FAKE STOCK")]
        [InlineData("A=stock=--no-driver B=os", 1, "FAKE OS")]
        public void GetPhone_ListsThePhonesAdbSees_AndChoosesTheFirst(string phones, int count, string current)
        {
            foreach (string phone in phones.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = phone.Split('=');
                // The options part is optional and is passed as an empty string when absent.
                Plug(p[0], p[1], p.Length > 2 ? p[2] : "");
            }
            SystemConnectedPhones.GetPhone();
            Assert.Equal(count, SystemConnectedPhones.ConnectedPhones.Count);
            // With no phones, Current is expected to stay null, so the expected model is null and
            // CheckDevices must report false.
            Assert.Equal(current, SystemConnectedPhones.Current == null ? null : SystemConnectedPhones.Current.PhoneModel);
            Assert.Equal(count > 0, SystemConnectedPhones.CheckDevices());
        }

        [Theory]
        [InlineData("B", "Fake OS")]
        [InlineData("", "more than one device")]
        public void CallAdb_TalksToThePhoneNamedByCurrentDeviceName(string device, string answer)
        {
            // With two phones plugged, an empty CurrentDeviceName leaves adb without a target and
            // it answers "more than one device". Naming "B" routes the getprop to that phone.
            Plug("A", "stock");
            Plug("B", "os");
            Const.CurrentDeviceName = device;
            Assert.Contains(answer, ADB.Invoke("shell getprop ro.product.model"));
        }

        [Theory]
        [InlineData("abc", "900150983cd24fb0d6963f7d28e17f72")]
        [InlineData("", "d41d8cd98f00b204e9800998ecf8427e")]
        [InlineData(null, "")]
        public void GetMD5Hash_GivesTheLowerHexHash_OrEmptyForAMissingFile(string content, string hash)
        {
            string path = Path.Combine(W.Root, "md5.txt");
            // File.Delete does nothing for a missing file, so every row starts without the file,
            // including the first run.
            File.Delete(path);
            if (content != null)
            {
                File.WriteAllText(path, content);
            }
            // In the null row no file is written, so the helper must return an empty string rather
            // than throw. The other rows expect the standard MD5 digests of "abc" and of an empty
            // file.
            Assert.Equal(hash, CommonFun.getMD5Hash(path));
        }

        /// <summary>
        /// The arguments are device, current version and a full flag of "0" or "1". Devices without
        /// a matching server record expect a null NewVersion and empty paths, hash and size.
        /// </summary>
        [Theory]
        [InlineData("fakeos", "4.1.0", "0", "4.1.1", "fakeos_dev_4.1.1.zip", "fakeos_dev_4.1.0-4.1.1.zip")]
        [InlineData("fakeos", "4.1.0", "1", "4.0.5", "fakeos_stable_4.0.5.zip", "")]
        [InlineData("fakestock", "", "0", null, "", "")]
        [InlineData("nosuch", "", "1", null, "", "")]
        public void GetOSUpGradeInfo_ReadsTheServersLine(string device, string version, string full, string newVersion, string pack, string upgrade)
        {
            OSUpGradeInfo info = new GetOSUpGradeInfo(device, version, full).UpLevelInfo;
            Assert.Equal(newVersion, info.NewVersion);
            Assert.Equal(pack == "" ? "" : W.Url + "files/" + pack, info.FullPackDownloadPath);
            Assert.Equal(upgrade == "" ? "" : W.Url + "files/" + upgrade, info.UpgradePackDownloadPath);
            Assert.Equal(pack == "" ? "" : Md5(W.File(pack)), info.FullHash);
            // The size is whole mebibytes rounded up, with an "M" suffix. For example, a
            // 1,048,577-byte pack gives (1048577 + 1048575) / 1048576 = 2, so the expected text is
            // "2M".
            Assert.Equal(pack == "" ? "" : (new FileInfo(W.File(pack)).Length + (1 << 20) - 1) / (1 << 20) + "M", info.FullPackSize);
            // FullId must be non-empty exactly when a full pack exists.
            Assert.Equal(pack != "", info.FullId.Length > 0);
        }

        [Theory]
        [InlineData("os", "--cards 2", "FAKE OS", "16", "4.1.0", "0", false, true, true, 2)]
        [InlineData("mtk", "", "FAKE MTK", "15", "", "", true, true, false, 1)]
        [InlineData("unsupported", "--no-card", "FAKE UNSUPPORTED", "15", "", "", false, false, false, 0)]
        public void GetPhoneInfoByDevice_ReadsThePhoneAndItsServerRecord(string kind, string options, string model, string sdk, string version,
            string type, bool mtk, bool supported, bool patch, int cards)
        {
            Plug("P1", kind, options);
            // A second phone of kind "online" is plugged next to P1. The last assertion expects
            // the online first-flash list to contain "fakeonline".
            Plug("P2", "online");
            PhoneInfo phone = Choose("P1");
            // PhoneDevice is expected as "fake" plus the kind, so kind "os" gives "fakeos". The
            // unsupported row was plugged with --no-card, so it expects zero cards.
            Assert.Equal(new object[] { model, "fake" + kind, sdk, version, type, mtk, supported, patch, cards },
                new object[] { phone.PhoneModel, phone.PhoneDevice, phone.Sdk, phone.GaltetiaVersion, phone.GaltetiaVersionType, phone.IsMTKPhone, phone.IsSupportedByGaltetia, phone.IsExistPatch, phone.SdCardNums });
            Assert.Equal(supported, phone.RecoveryUrl.StartsWith(W.Url + "files/recovery_"));
            Assert.Equal(W.Url + "files/phone.png", phone.ImageUrl);
            // The patch link is read from the static Const, not from the PhoneInfo. It is empty
            // when the phone has no patch.
            Assert.Equal(patch ? W.Url + "files/fakeos_patch.zip" : "", Const.CheckPatchLink);
            Assert.Equal(supported ? "4.0.5" : null, phone.StableOSInfo.NewVersion);
            Assert.Contains("fakeonline", Const.FirstFlashOnlinePhoneList);
        }

        [Theory]
        [InlineData("recovery_generic.zip", false)]
        [InlineData("missing.zip", true)]
        public void HttpDownloadFile_KnowsTheSizeWhenStarted_AndWritesTheFile(string name, bool fails)
        {
            string local = Path.Combine(W.Root, "tmp", "dl", name);
            HttpDownloadFile download = new HttpDownloadFile();
            RunWorkerCompletedEventArgs e = Finish(download, delegate
            {
                download.DownloadFileAsync(W.Url + "files/" + name, local);
                // This assertion runs inside start, right after DownloadFileAsync returns, so
                // FileTotalSize must already be known before completion: the file's length, or -1
                // for a missing file.
                Assert.Equal(fails ? -1 : new FileInfo(W.File(name)).Length, download.FileTotalSize);
            });
            // A missing file must end with an Error and leave no local file. A successful download
            // must have counted every byte and match the served file's hash.
            Assert.Equal(fails, e.Error != null);
            Assert.Equal(!fails, File.Exists(local));
            if (!fails)
            {
                Assert.Equal(download.FileTotalSize, download.FileDLsize);
                Assert.Equal(Md5(W.File(name)), Md5(local));
            }
        }

        /// <summary>
        /// FlashRomPacketName selects the pack. "dev_Full" fetches the full 4.1.1 pack and "dev_up"
        /// fetches the 4.1.0-to-4.1.1 upgrade pack. "custom" starts no download, so it is called
        /// directly without Finish and RomPath stays empty.
        /// </summary>
        [Theory]
        [InlineData("dev_Full", "fakeos_dev_4.1.1.zip")]
        [InlineData("dev_up", "fakeos_dev_4.1.0-4.1.1.zip")]
        [InlineData("custom", null)]
        public void DownLoadRomPacket_DownloadsThePackOfThePacketName(string packet, string pack)
        {
            SystemConnectedPhones.Current = new PhoneInfo { PhoneModel = "M1" };
            OSUpGradeInfo info = new GetOSUpGradeInfo("fakeos", "4.1.0", "0").UpLevelInfo;
            DownLoadRom drom = new DownLoadRom(info);
            Const.FlashRomPacketName = packet;
            RunWorkerCompletedEventArgs e = pack == null ? null : Finish(drom.DownloadRom, drom.DownLoadRomPacket);
            if (pack == null)
            {
                drom.DownLoadRomPacket();
                Assert.Equal("", drom.RomPath);
                return;
            }
            Assert.Equal(100, drom.dlrom_process);
            // The pack is saved under ValraLio\rom\<model>\<pack name>, with the model "M1" set
            // above.
            Assert.EndsWith("\\ValraLio\\rom\\M1\\" + pack, drom.RomPath);
            Assert.Equal(Md5(W.File(pack)), Md5(drom.RomPath));
            // Downloading also copies the pack's full hash into Const.FlashRomHash.
            Assert.Equal(info.FullHash, Const.FlashRomHash);
        }

        [Fact]
        public void DownLoadRom_Cancelled_ResetsProgressAndDeletesThePart()
        {
            SystemConnectedPhones.Current = new PhoneInfo { PhoneModel = "M1" };
            DownLoadRom drom = new DownLoadRom(new GetOSUpGradeInfo("fakestock", "", "1").UpLevelInfo);
            drom.IsDownloadFullPack = true;
            // Cancellation is requested from the first progress event, so part of the file has
            // already been written. The test then expects progress back at 0 and the partial file
            // deleted.
            drom.DownloadRom.DownloadProgressChangedEventHandler += (s, e) => drom.DownloadRom.CancelAsync();
            RunWorkerCompletedEventArgs done = Finish(drom.DownloadRom, drom.StartDownloadRom);
            Assert.True(done.Cancelled);
            Assert.Equal(0, drom.dlrom_process);
            Assert.False(File.Exists(drom.RomPath));
        }

        [Theory]
        [InlineData(37, 37)]
        [InlineData(150, 100)]
        public void DownLoadRom_Progress_IsCappedAt100(int reported, int shown)
        {
            DownLoadRom drom = new DownLoadRom(new OSUpGradeInfo());
            foreach (HttpDownloadFile download in new[] { drom.DownloadRom, drom.DownloadRecovery })
            {
                // Reflection reads the private handler field of each HttpDownloadFile and calls it
                // directly, so DownLoadRom's subscribed handlers run without a real download. For
                // example, a report of 150 must show as 100 on both the ROM and recovery progress.
                var handler = (ProgressChangedEventHandler)typeof(HttpDownloadFile).GetField("DownloadProgressChangedEventHandler",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(download);
                handler(download, new ProgressChangedEventArgs(reported, null));
            }
            Assert.Equal(new[] { shown, shown }, new[] { drom.dlrom_process, drom.dlrec_process });
        }

        [Theory]
        [InlineData("recovery_generic.zip", "/recovery/recovery.img")]
        [InlineData("phone.png", "/phone.png")]
        [InlineData("broken.zip", null)]
        public void DownloadRecovery_UnpacksAZipToItsRecoveryImage(string name, string path)
        {
            // broken.zip is written with plain text on every run, so the server returns a file
            // that has a .zip name but is not a zip.
            File.WriteAllText(W.File("broken.zip"), "not a zip");
            PhoneInfo phone = SystemConnectedPhones.Current = new PhoneInfo { PhoneModel = "M1", RecoveryUrl = W.Url + "files/" + name };
            DownLoadRom drom = new DownLoadRom(new OSUpGradeInfo());
            Finish(drom.DownloadRecovery, drom.StartDownloadRecovery);
            Assert.Equal(100, drom.dlrec_process);
            // A non-zip file such as phone.png is kept as it is under rec/M1. The broken zip
            // leaves RecoveryRomPath null, yet progress must still reach 100.
            if (path == null)
            {
                Assert.Null(phone.RecoveryRomPath);
                return;
            }
            // Backslashes are turned into slashes, so the suffix matches whichever separator the
            // path uses.
            Assert.EndsWith("/ValraLio/rec/M1" + path, phone.RecoveryRomPath.Replace('\\', '/'));
            Assert.True(File.Exists(phone.RecoveryRomPath));
        }

        [Theory]
        [InlineData(true, ADBDriverInstallState.Success)]
        [InlineData(false, ADBDriverInstallState.Failed)]
        public void MtkPhoneDriverInstall_ReportsInstallingThenTheOutcome(bool devconWorks, ADBDriverInstallState outcome)
        {
            Plug("D1", "mtk", "--no-driver");
            if (!devconWorks)
            {
                // For the failing case, a shell script named devcon.exe is placed in its own
                // directory. It passes "status" calls on to the devcon.py script and answers every
                // other command with a failure line. XW_DriverInstallPath then points the
                // installer at this directory.
                string dir = Path.Combine(W.Root, "faildevcon");
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "devcon.exe"), "#!/bin/sh\n[ \"$1\" = status ] && exec python3 '" + World.Stubs + "/devcon.py' \"$@\"\necho 'devcon failed.'\n");
                // The chmod is awaited so the script is executable before the install runs.
                System.Diagnostics.Process.Start("chmod", "+x '" + dir + "/devcon.exe'").WaitForExit();
                Const.XW_DriverInstallPath = dir + "/";
            }
            List<ADBDriverInstallState> states = new List<ADBDriverInstallState>();
            // states.Add becomes the handler, so the states are recorded in the order they are
            // raised. ChangeState is static, so the finally block removes the handler to keep
            // later tests from recording into this list.
            DriverInstall.ChangeDownLoadState record = states.Add;
            DriverInstall.ChangeState += record;
            try
            {
                DriverInstall.MtkPhoneDriverInstall();
            }
            finally
            {
                DriverInstall.ChangeState -= record;
            }
            // Exactly two states are expected: Installing, then the outcome. adb must see the
            // phone only when the driver install worked.
            Assert.Equal(new[] { ADBDriverInstallState.Installing, outcome }, states.ToArray());
            Assert.Equal(devconWorks, SystemConnectedPhones.CheckDevices());
        }

        /// <summary>The MTK tool writes its status text into the caller's buffer; the copy it returns stays its own.</summary>
        [Fact]
        public void MtkStatusText_ArrivesInTheBuffer_AndTheToolsCopyIsNotFreed()
        {
            int handle = MtkFlashHelper.openDownload();
            System.Text.StringBuilder text = new System.Text.StringBuilder(256);
            // The buffer's capacity is passed as its length, which bounds what the tool may write.
            // The second call on the same handle must still succeed and leave the same text.
            MtkFlashHelper.getStatusText(handle, text, text.Capacity);
            MtkFlashHelper.getStatusText(handle, text, text.Capacity);
            Assert.Equal("Not started", text.ToString());
        }
    }
}
