/*
 * These tests run MainForm against the COM port of standIn. They connect by typing the port name
 * into ComPortCB and pressing buttons, then check the status text, the commands the instrument
 * received and the log file. Pump keeps the message loop running so that DataTimer ticks fire.
 * After schedules an action to run while a modal dialog blocks the click.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NGN_3A_Control.NET.Tests {
    public class MainFormTests : StandInTests {
        readonly MainForm form;

        public MainFormTests() {
            // The form starts with an unconnected instrument; each test connects through the UI
            // when it needs to.
            neph = new Neph();
            form = new MainForm(neph);
            form.Show();
        }

        public override void Dispose() {
            // A running trial is stopped first, because OnFormClosing cancels the close while a
            // trial logs.
            if (Find<Button>(form, "StartStopBTN").Text == Properties.Resources.BtnTxt_Stop) Click("StartStopBTN");
            form.Close();
            form.Dispose();
            base.Dispose();
        }

        string Status {
            get { return Find<Label>(form, "StatusLBL").Text; }
        }

        void Click(string button) {
            Find<Button>(form, button).PerformClick();
        }

        void Connect() {
            Find<ComboBox>(form, "ComPortCB").Text = standIn.Port;
            Click("ConnectBTN");
        }

        /// <summary>
        /// Application.DoEvents runs queued messages every 20 ms, so timer ticks are handled while
        /// the test waits.
        /// </summary>
        static void Pump(int milliseconds) {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void ConnectFromRunModeEntersTheSerialLoop() {
            Connect();

            Assert.Equal(Properties.Resources.msgInSerialMode, Status);
            Assert.Equal(new[] { "Nmmmmm", "NM" }, standIn.Received);
            // A new Neph reports the same port, so the chosen port is kept beyond this instance.
            Assert.Equal(standIn.Port, new Neph().ComPort);
        }

        [Fact]
        public void ConnectWithoutAPortAsksForOne() {
            Find<ComboBox>(form, "ComPortCB").Text = "";
            Click("ConnectBTN");

            Assert.Equal(Properties.Resources.msgSelComPort, Status);
            Assert.Empty(standIn.Received);
        }

        [Fact]
        public void ConnectToAMissingPortShowsTheError() {
            Find<ComboBox>(form, "ComPortCB").Text = standIn.Port + "-missing";
            Click("ConnectBTN");

            Assert.StartsWith(Properties.Resources.msgComPortIsClosed, Status);
        }

        [Fact]
        public void ATrialLogsTheInstrumentsLinesUntilStopped() {
            DocWriter.CloseFile();
            Connect();
            Click("StartStopBTN");
            // 1800 ms covers about three 500 ms timer ticks.
            Pump(1800);
            Click("StartStopBTN");
            string[] logged = File.ReadAllLines(DocWriter.GetCurrentLoggingFile());
            // The log is read before this extra pump and compared after it, which shows that
            // nothing is logged once the trial stops.
            Pump(1000);

            Assert.Equal(Properties.Resources.BtnTxt_Start, Find<Button>(form, "StartStopBTN").Text);
            Assert.Contains("NEEEEE", standIn.Received);
            Assert.NotEmpty(logged);
            Assert.All(logged, line => Assert.Contains(" B=", line));
            Assert.Equal(logged, File.ReadAllLines(DocWriter.GetCurrentLoggingFile()));
            Assert.Contains(logged.Last(), Find<TextBox>(form, "DataTB").Text);
        }

        [Fact]
        public void ATrialLogsNoLineSentBeforeItStarted() {
            DocWriter.CloseFile();
            Connect();
            Click("StartStopBTN");
            Pump(1200);
            Click("StartStopBTN");
            // The line count of the first trial marks where the second trial's lines begin in the
            // same log.
            int firstTrial = File.ReadAllLines(DocWriter.GetCurrentLoggingFile()).Length;
            Pump(3000);
            Click("StartStopBTN");
            Pump(1200);
            Click("StartStopBTN");
            // Each line starts with a 15-character timestamp in the form yyMMdd HH:mm:ss.
            DateTime[] stamps = File.ReadAllLines(DocWriter.GetCurrentLoggingFile())
                .Select(line => DateTime.ParseExact(line.Substring(0, 15), "yyMMdd HH:mm:ss", CultureInfo.InvariantCulture)).ToArray();

            Assert.InRange(firstTrial, 1, stamps.Length - 1);
            // Lines sent during the 3000 ms pause are drained at Start, so the log must jump by at
            // least 2 seconds where the second trial begins.
            Assert.True((stamps[firstTrial] - stamps[firstTrial - 1]).TotalSeconds >= 2, "the pause is missing from the log");
        }

        [Fact]
        public void ConnectAndClosingAreRefusedWhileATrialLogs() {
            Connect();
            Click("StartStopBTN");
            Assert.StartsWith(Properties.Resources.msgTrialStarted, Status);

            Click("ConnectBTN");
            Assert.Equal(Properties.Resources.msgLoggingMustStop, Status);
            // The close is cancelled, so the form stays visible.
            form.Close();
            Assert.True(form.Visible);
            Assert.Equal(Properties.Resources.tstInProgress, Status);
        }

        [Fact]
        public void ZeroSpanAndACommandReachTheInstrument() {
            Connect();
            Click("ZeroBTN");
            Assert.Equal(Properties.Resources.msgZeroStarted, Status);
            Click("SpanBTN");
            Assert.Equal(Properties.Resources.msgSpanStarted, Status);
            Find<TextBox>(form, "CmdTB").Text = "N@Hxxx";
            Click("SendBTN");

            // The two commands sent while connecting are skipped.
            Assert.Equal(new[] { "NZZZZZ", "NXXXXX", "N@Hxxx" }, standIn.Received.Skip(2));
            Assert.StartsWith("RH=", Find<TextBox>(form, "DataTB").Text);
        }

        [Fact]
        public void OptionsAndTestsOpenOnlyInTheSerialLoop() {
            Click("OptionsBTN");
            Assert.Equal(Properties.Resources.msgNotSerialModeOrSystemError, Status);
            Connect();
            Form opened = null;
            After(1000, () => {
                opened = Application.OpenForms.OfType<DeviceSetupForm>().Single();
                opened.Close();
            });
            Click("OptionsBTN");
            Assert.NotNull(opened);

            // Starting the system test from the tests dialog leaves the instrument busy, so the
            // next Tests click is refused and no dialog opens.
            After(500, () => Find<Button>(Application.OpenForms.OfType<TestRoutinesFrm>().Single(), "SystemTestBTN").PerformClick());
            Click("TestsBTN");
            Assert.Equal(Properties.Resources.msgSysTestStated, Status);

            Click("TestsBTN");
            Assert.Equal(Properties.Resources.msgNotSerialModeOrSystemError, Status);
            Assert.Empty(Application.OpenForms.OfType<TestRoutinesFrm>());
        }
    }
}
