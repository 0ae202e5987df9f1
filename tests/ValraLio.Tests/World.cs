/*
 * Sets up the outside world for the tests and drives WinForms for them. World is one fixture for
 * the whole run: it makes a temp root, sets the environment that the stub scripts inherit, starts
 * the Python update server on a free port, and waits until the server answers. Case is the base of
 * each test class; it resets the static Const and SystemConnectedPhones state and deletes the
 * phone and tmp folders before and after each test, and it adds or removes fake phones through
 * phone.py. Ui runs every test body on one STA thread fed by a queue. Until pumps messages on that
 * thread and rethrows any exception the UI raised.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Plugin.Core;
using Dallera.Product.Xunwa.Plugin.Core.HttpGet;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
using Dallera.Product.Xunwa.UserControls;
using Dallera.Product.Xuwwa.Plugin.Operation.PhoneInformation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValraLio.Tests
{
    /// <summary>
    /// The outside world of stubs/ for the whole run: the update server stand-in on a free port
    /// with its own files folder, and the fake phones' folder, all in one temp folder.
    /// </summary>
    public sealed class World : IDisposable
    {
        /// <summary>
        /// Found once per run by walking up from the test binaries' folder; if no stubs/adb.py is
        /// found, the type initializer throws and no World can be built.
        /// </summary>
        public static readonly string Stubs = FindStubs();
        /// <summary>
        /// Eight hex characters of a new GUID, so two runs do not share a folder.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "valralio-tests-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        public readonly string Url;
        private readonly Process server;

        public World()
        {
            Directory.CreateDirectory(Root);
            // Set in this process's environment, so the server and every phone.py started
            // afterwards inherit these values.
            Environment.SetEnvironmentVariable("FAKE_PHONES_DIR", Path.Combine(Root, "phones"));
            Environment.SetEnvironmentVariable("FAKE_RECOVERY_SECONDS", "1");
            Environment.SetEnvironmentVariable("FAKE_BOOT_SECONDS", "1");
            Environment.SetEnvironmentVariable("FAKE_DRIVER_SECONDS", "1");
            Environment.SetEnvironmentVariable("UPDATE_SERVER_RATE_KB", "8192");
            // Binding to port 0 lets the OS pick a free port; the listener is stopped so the
            // server can bind that same port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ProcessStartInfo psi = new ProcessStartInfo("python3", string.Format("\"{0}/update_server.py\" --port {1} --files \"{2}/files\"", Stubs, port, Root));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = psi.RedirectStandardError = true;
            server = Process.Start(psi);
            // Both output streams are read and thrown away, so the redirected pipes never fill and
            // stall the server.
            server.OutputDataReceived += delegate { };
            server.ErrorDataReceived += delegate { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            Url = "http://127.0.0.1:" + port + "/";
            Stopwatch sw = Stopwatch.StartNew();
            // Polls /ping every 200 ms and stops when the server answers, after 120 s, or if the
            // process has exited; none of these cases throws here.
            while (!HttpGetResult.CheckResIsLive(Url + "ping") && sw.Elapsed.TotalSeconds < 120 && !server.HasExited)
            {
                Thread.Sleep(200);
            }
            // The program's personal folder and the phone temp folder are both set to Root/tmp,
            // which Case.Reset deletes between tests.
            Const.PersonalFloderPath = SystemConnectedPhones.TempDirPath = Path.Combine(Root, "tmp");
        }

        public string File(string name)
        {
            return Path.Combine(Root, "files", name);
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException if the server has already exited; that case is
            // ignored, as is an IOException while deleting the folder.
            try { server.Kill(); } catch (InvalidOperationException) { }
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }

        private static string FindStubs()
        {
            // TrimEnd('/') makes GetDirectoryName step up past a trailing slash; the loop ends
            // when it returns null above the root.
            for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir.TrimEnd('/')))
            {
                if (System.IO.File.Exists(Path.Combine(dir, "stubs", "adb.py")))
                {
                    return Path.Combine(dir, "stubs");
                }
            }
            throw new DirectoryNotFoundException("stubs/ above " + AppDomain.CurrentDomain.BaseDirectory);
        }
    }

    /// <summary>
    /// Every class in the "world" collection shares this one World; the assembly attribute also
    /// makes all tests run one after another.
    /// </summary>
    [CollectionDefinition("world")]
    public class WorldCollection : ICollectionFixture<World>
    {
    }

    /// <summary>
    /// Base of every test class: fake phones in the world's folder, and the static state of
    /// Const and SystemConnectedPhones put back after each test.
    /// </summary>
    [Collection("world")]
    public abstract class Case : IDisposable
    {
        protected readonly World W;
        /// <summary>
        /// Taken when the test object is built and restored in Dispose; Reset does not touch it.
        /// </summary>
        private readonly string driverPath = Const.XW_DriverInstallPath;

        protected Case(World world)
        {
            W = world;
            // Also reset on construction, so a test starts clean even if the one before it left
            // state behind.
            Reset();
        }

        public void Dispose()
        {
            Reset();
            Const.XW_DriverInstallPath = driverPath;
        }

        private void Reset()
        {
            Const.ServerUrl = W.Url;
            Const.CurrentDeviceName = Const.FlashRomPacketName = Const.FlashRomHash = Const.FlashRomID = string.Empty;
            Const.FirstFlashOnlinePhoneList = Const.CheckPatchLink = string.Empty;
            Const.Flash_PreStep = 0;
            Const.IsOperatorPhone = Const.IsRomDowning = Const.FlashIsDelData = Const.IsFlashRomFinished = false;
            Const.IsUSBInserted = Const.IsUSBRemoved = false;
            Const.OperatePhoneState = OperationState.Ready;
            SystemConnectedPhones.Current = null;
            SystemConnectedPhones.Clear();
            // DirectoryNotFoundException is an IOException, so a folder that does not exist yet is
            // fine.
            try { Directory.Delete(Path.Combine(W.Root, "phones"), true); } catch (IOException) { }
            try { Directory.Delete(Path.Combine(W.Root, "tmp"), true); } catch (IOException) { }
        }

        /// <summary>phone.py add SERIAL --kind KIND [options]</summary>
        protected static void Plug(string serial, string kind, string options = "")
        {
            PhoneTool(string.Format("add {0} --kind {1} {2}", serial, kind, options));
        }

        /// <summary>phone.py remove SERIAL</summary>
        protected static void Unplug(string serial)
        {
            PhoneTool("remove " + serial);
        }

        private static void PhoneTool(string arguments)
        {
            // Standard output is read to the end before WaitForExit, so a full pipe cannot block
            // the script; a non-zero exit code fails the test.
            Process p = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}/phone.py\" {1}", World.Stubs, arguments)) { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        protected string PhoneFile(string serial, string name)
        {
            string path = Path.Combine(W.Root, "phones", serial, name);
            // A missing file reads as an empty string, so a Contains assertion fails and shows the
            // text instead of throwing.
            return System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path) : string.Empty;
        }

        /// <summary>Chooses the phone as the device list does.</summary>
        protected static PhoneInfo Choose(string serial)
        {
            Const.CurrentDeviceName = serial;
            // Creates the phone info after CurrentDeviceName is set, and stores it as the current
            // phone.
            return SystemConnectedPhones.Current = new GetPhoneInfo().GetPhoneInfoByDevice();
        }
    }

    /// <summary>WinForms on a thread of its own, with the message pump in the test's hands.</summary>
    public static class Ui
    {
        /// <summary>
        /// Filled by ThreadException on the UI thread, cleared at the start of each Run, and
        /// checked by Until.
        /// </summary>
        private static readonly List<Exception> errors = new List<Exception>();

        /// <summary>Mono posts every WindowsFormsSynchronizationContext call to the first UI thread, so all tests share one.</summary>
        private static readonly System.Collections.Concurrent.BlockingCollection<Action> Work = StartThread();

        private static System.Collections.Concurrent.BlockingCollection<Action> StartThread()
        {
            var work = new System.Collections.Concurrent.BlockingCollection<Action>();
            Thread t = new Thread(delegate ()
            {
                // Set before any control exists, so posted callbacks and continuations come back
                // to this thread.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                Application.ThreadException += (s, e) => errors.Add(e.Exception);
                // Runs queued actions one at a time in the order they were added, and blocks while
                // the queue is empty.
                foreach (Action a in work.GetConsumingEnumerable())
                {
                    a();
                }
            });
            // WinForms needs an STA thread; IsBackground keeps this thread from holding the
            // process open after the run.
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            return work;
        }

        public static void Run(Action test)
        {
            Exception failure = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Work.Add(delegate
            {
                errors.Clear();
                try
                {
                    test();
                }
                catch (Exception ex)
                {
                    // The exception is kept here and rethrown on the caller's thread with its
                    // original stack; done is set after the catch, so the caller wakes even when
                    // the test throws.
                    failure = ex;
                }
                done.Set();
            });
            done.Wait();
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>Pumps messages until the condition holds; fails on timeout or on an exception the UI raised.</summary>
        public static void Until(Func<bool> done, int seconds, string what)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (true)
            {
                // Pumps first, so the condition sees the effects of messages already queued.
                Application.DoEvents();
                if (errors.Count > 0)
                {
                    ExceptionDispatchInfo.Capture(errors[0]).Throw();
                }
                if (done())
                {
                    return;
                }
                // The timeout is checked after the condition, so a condition that holds at the
                // deadline still passes; with 30 s and 20 ms sleeps, that is roughly 1500 passes
                // at most.
                Assert.True(sw.Elapsed.TotalSeconds < seconds, "timed out waiting for " + what);
                Thread.Sleep(20);
            }
        }

        public static T Find<T>(Control root) where T : Control
        {
            // Searches depth-first, looking at a child and all its descendants before the next
            // sibling, and returns the first match; the root itself is not checked.
            foreach (Control c in root.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static T Named<T>(Control root, string name) where T : Control
        {
            // Searches all descendants; throws IndexOutOfRangeException if none has the name, or
            // InvalidCastException if it is not a T.
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>A click on the image button's label, as the mouse gives it.</summary>
        public static void Click(Control root, string button)
        {
            // The click is sent to the button's first child, its label, not to the button itself.
            Raise(Named<xw_btn_normal>(root, button).Controls[0], "OnClick", EventArgs.Empty);
        }

        /// <summary>A left button released over the control.</summary>
        public static void Press(Control control)
        {
            Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        /// <summary>Calls the control's protected method that takes one argument (an OnXxx handler, WndProc).</summary>
        public static void Raise(Control control, string method, object argument)
        {
            // The method is looked up on Control, so invoking it still calls a subclass override;
            // any exception it throws arrives wrapped in TargetInvocationException.
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(control, new object[] { argument });
        }

        /// <summary>Answers every tip dialog that opens; the texts shown go to the list.</summary>
        public static System.Windows.Forms.Timer Answer(DialogResult answer, List<string> shown)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            // Ticks on the UI thread every 100 ms and answers at most one dialog per tick; setting
            // DialogResult on a modal form closes it. The caller stops the returned timer.
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is Dallera.Product.Xunwa.Common.TipDialog && f.Visible && f.DialogResult == DialogResult.None)
                    {
                        shown.Add(f.Controls.Find("lab_content", true)[0].Text);
                        f.DialogResult = answer;
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>The form of the test, shown so that the Load events fire.</summary>
        public static Form Host(Control page)
        {
            Form form = new Form();
            form.ClientSize = new System.Drawing.Size(800, 500);
            form.Controls.Add(page);
            // Show makes the Load events fire for the page.
            form.Show();
            return form;
        }
    }
}
