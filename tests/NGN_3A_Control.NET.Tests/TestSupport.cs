using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NGN_3A_Control.NET.Tests {
    /// <summary>
    /// Points the application-data folders at a temporary folder before the program's code first
    /// reads them, so no test writes into the real ones.
    /// </summary>
    public abstract class TestBase {
        static readonly string home = Path.Combine(Path.GetTempPath(), "neph-tests-" + Process.GetCurrentProcess().Id);

        protected TestBase() {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, "data"));
        }

        protected static string NewFolder() {
            string dir = Path.Combine(home, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        protected static T Find<T>(Control parent, string name) where T : Control {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs the action from a Windows Forms timer after the given delay, so it can press a
        /// button or close a window while a modal loop or a test loop runs.
        /// </summary>
        protected static void After(int milliseconds, Action action) {
            var timer = new System.Windows.Forms.Timer { Interval = milliseconds };
            timer.Tick += (s, e) => { timer.Stop(); action(); };
            timer.Start();
        }

        /// <summary>
        /// Closes the next message box that opens and keeps its text.
        /// </summary>
        protected static List<string> CloseMessageBox() {
            var texts = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) {
                    var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    if (field != null) {
                        texts.Add((string)field.GetValue(f));
                        f.Close();
                        timer.Stop();
                    }
                }
            };
            timer.Start();
            return texts;
        }
    }

    /// <summary>
    /// Tests against a stand-in of their own, with the Neph that each test connects to it.
    /// </summary>
    public abstract class StandInTests : TestBase, IDisposable {
        protected readonly StandIn standIn = new StandIn();
        protected Neph neph;

        public virtual void Dispose() {
            if (neph != null) neph.Disconnect();
            standIn.Dispose();
        }
    }

    /// <summary>
    /// Starts the instrument's stand-in (stubs/neph_stub.py) on a pseudo-terminal of its own and
    /// collects the commands it prints.
    /// </summary>
    public sealed class StandIn : IDisposable {
        public readonly string Port;
        readonly Process process;
        readonly List<string> lines = new List<string>();
        readonly ManualResetEventSlim ready = new ManualResetEventSlim();

        public StandIn(string options = "") {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "neph_stub.py"))) {
                dir = Path.GetDirectoryName(dir);
            }
            Port = Path.Combine(Path.GetTempPath(), "neph-" + Guid.NewGuid().ToString("N"));
            process = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(dir, "stubs", "neph_stub.py") + "\" \"" + Port + "\" --period 0.5 --loop-delay 0.3 --systest 2 --clock 2003150914 " + options) {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            process.OutputDataReceived += (s, e) => {
                if (e.Data == null) return;
                lock (lines) lines.Add(e.Data);
                ready.Set();
            };
            process.BeginOutputReadLine();
            Assert.True(ready.Wait(10000), "the stand-in did not start");
        }

        /// <summary>
        /// The commands the stand-in received so far; it waits a moment first, as the stand-in's
        /// printed lines reach this process a little after its replies reach the port.
        /// </summary>
        public List<string> Received {
            get {
                Thread.Sleep(150);
                lock (lines) return lines.Skip(1).ToList();
            }
        }

        /// <summary>A Neph on the stand-in's port, opened and, if asked, in the serial loop.</summary>
        public Neph Connect(bool serialLoop = true) {
            var neph = new Neph();
            neph.ComPort = Port;
            neph.OpenPort();
            if (serialLoop) Assert.True(neph.EnterSerialMode());
            return neph;
        }

        public void Dispose() {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }
    }
}
