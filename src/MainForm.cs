/*
 * The main window drives one instrument object: it connects over a chosen COM port, gets the
 * instrument into its serial command loop, starts zero and span runs, sends typed commands and
 * runs timed trials. While a trial runs, DataTimer drains the instrument's receive buffer on every
 * tick, shows each line and hands it to DocWriter, which owns the log file that the Save As, Open
 * and Close buttons switch between. The trialRunning flag is shared state: it blocks connecting
 * and closing the window, and stopTrial is the only place that clears it. Errors from instrument
 * calls end up as text in StatusLBL rather than as exceptions.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace NGN_3A_Control.NET {
    public partial class MainForm : Form {
        /// <summary>
        /// The instrument passed in by the caller; the options and tests dialogs receive the same
        /// object, so their changes act on this connection.
        /// </summary>
        private Neph myNeph;
        /// <summary>
        /// True only between a successful EnterRunMode and stopTrial; it decides whether
        /// StartStopBTN starts or stops.
        /// </summary>
        private Boolean trialRunning = false;

        public MainForm(Neph neph) {
            // Controls must exist before the event handler and the port list touch them.
            InitializeComponent();
            myNeph = neph;
            myNeph.EnteringSerialModeUpdate += new EventHandler(myNeph_EnteringSerialModeUpdate);
            // The list holds the port names present when the window opens; ComPortCB.Text is then
            // set to the instrument's stored port, which can show a name that is not in the list.
            ComPortCB.Items.AddRange(SerialPort.GetPortNames());
            ComPortCB.Text = myNeph.ComPort;
            StartStopBTN.Text = Properties.Resources.BtnTxt_Start;
            showLoggingFile();
        }

        /// <summary>
        /// Runs a job on the instrument and shows any error in the status line.
        /// </summary>
        private void runOnDevice(Action job) {
            // Any exception thrown by the job becomes its message in StatusLBL, so a button
            // handler never lets an instrument error escape.
            try {
                this.Cursor = Cursors.WaitCursor;
                job();
            }
            catch (Exception ex) {
                StatusLBL.Text = ex.Message;
            }
            finally {
                // In finally, so the wait cursor is cleared even when the job throws.
                this.Cursor = Cursors.Default;
            }
        }

        private void showLoggingFile() {
            LogFileLBL.Text = DocWriter.GetCurrentLoggingFile();
        }

        /// <summary>
        /// The sender is the number of seconds waited so far, out of 12.
        /// </summary>
        private void myNeph_EnteringSerialModeUpdate(object sender, EventArgs e) {
            // The sender is a boxed double, so it is unboxed as double and then truncated: 4.7
            // gives 4. It is also capped at the bar's Maximum of 12, because a ProgressBar throws
            // on values above Maximum, so 13.2 shows as 12.
            int seconds = Math.Min((int)(double)sender, SerialModeProgressBar.Maximum);
            if (SerialModeProgressBar.Value != seconds) {
                SerialModeProgressBar.Value = seconds;
                // The bar is repainted only when its value changes, and Refresh paints it at once
                // instead of waiting for the message loop.
                SerialModeProgressBar.Refresh();
            }
        }

        private void ConnectBTN_Click(object sender, EventArgs e) {
            // Reconnecting during a trial would disturb the stream being logged.
            if (trialRunning) {
                StatusLBL.Text = Properties.Resources.msgLoggingMustStop;
                return;
            }
            if (ComPortCB.Text.Length == 0) {
                StatusLBL.Text = Properties.Resources.msgSelComPort;
                return;
            }
            runOnDevice(() => {
                // The stored port changes only while the port is closed; if a port is already
                // open, OpenPort is called with the existing name.
                if (ComPortCB.Text != myNeph.ComPort && myNeph.ConnectionState == ConnectionStates.COM_PORT_CLOSED) {
                    myNeph.ComPort = ComPortCB.Text;
                }
                // An open failure is caught here so that it gets its own prefix, and the method
                // returns before the instrument is queried.
                try {
                    myNeph.OpenPort();
                }
                catch (Exception ex) {
                    StatusLBL.Text = Properties.Resources.msgComPortIsClosed + " " + ex.Message;
                    return;
                }
                // "ST" means the instrument is busy, and "!" means it is already in the serial
                // loop. Any other reply leads to an attempt to enter the serial loop.
                string reply = myNeph.CheckForSystemTest();
                if (reply == "ST") {
                    StatusLBL.Text = Properties.Resources.msgDeviceDoingWork;
                }
                else if (reply == "!") {
                    StatusLBL.Text = Properties.Resources.msgInSerialMode;
                }
                else {
                    StatusLBL.Text = Properties.Resources.msgTryingToEnterSerMode;
                    SerialModeProgressBar.Value = 0;
                    // The status label is painted before the blocking EnterSerialMode call, so the
                    // user sees this message while the progress bar fills.
                    StatusLBL.Refresh();
                    StatusLBL.Text = myNeph.EnterSerialMode() ? Properties.Resources.msgInSerialMode
                                                              : Properties.Resources.msgCannotEnterSerialMode;
                }
            });
        }

        private void DisconnectBTN_Click(object sender, EventArgs e) {
            // Stopping the timer first means no tick tries to read after the port is closed.
            stopTrial();
            myNeph.Disconnect();
        }

        /// <summary>
        /// Options and Tests open only while the instrument answers in its serial loop.
        /// </summary>
        private bool inSerialLoop() {
            // Short-circuit: CheckForSerialMode is asked only when the port is not closed.
            if (myNeph.ConnectionState != ConnectionStates.COM_PORT_CLOSED && myNeph.CheckForSerialMode()) {
                return true;
            }
            StatusLBL.Text = Properties.Resources.msgNotSerialModeOrSystemError;
            return false;
        }

        private void OptionsBTN_Click(object sender, EventArgs e) {
            if (!inSerialLoop()) return;
            using (DeviceSetupForm setupForm = new DeviceSetupForm(myNeph)) {
                setupForm.ShowDialog(this);
            }
        }

        private void TestsBTN_Click(object sender, EventArgs e) {
            if (!inSerialLoop()) return;
            using (TestRoutinesFrm testForm = new TestRoutinesFrm(myNeph)) {
                testForm.ShowDialog(this);
                // The flag is read after the modal dialog returns, while the form is still within
                // its using block.
                if (testForm.SystemTestStarted) {
                    StatusLBL.Text = Properties.Resources.msgSysTestStated;
                }
            }
        }

        private void ZeroBTN_Click(object sender, EventArgs e) {
            runOnDevice(() => {
                myNeph.StartZero();
                StatusLBL.Text = Properties.Resources.msgZeroStarted;
            });
        }

        private void SpanBTN_Click(object sender, EventArgs e) {
            runOnDevice(() => {
                myNeph.StartSpan();
                StatusLBL.Text = Properties.Resources.msgSpanStarted;
            });
        }

        private void StartStopBTN_Click(object sender, EventArgs e) {
            if (trialRunning) {
                stopTrial();
                return;
            }
            runOnDevice(() => {
                // Bytes that arrived before the trial are discarded, so the log holds only lines
                // sent after Start.
                while (myNeph.ReceiveBufferCount > 0) {
                    myNeph.ReadByteFromReceiveBuffer();
                }
                myNeph.EnterRunMode();
                // Reached only if EnterRunMode did not throw; on a throw, the flag stays false and
                // the timer is never started.
                trialRunning = true;
                StartStopBTN.Text = Properties.Resources.BtnTxt_Stop;
                StatusLBL.Text = Properties.Resources.msgTrialStarted + Properties.Resources.msgExitSerialEnterRun;
                DataTimer.Start();
            });
        }

        /// <summary>
        /// Only the local state is reset here. Nothing is sent to the instrument.
        /// </summary>
        private void stopTrial() {
            DataTimer.Stop();
            trialRunning = false;
            StartStopBTN.Text = Properties.Resources.BtnTxt_Start;
        }

        /// <summary>
        /// While a trial runs, every line the instrument sends is shown and logged.
        /// </summary>
        private void DataTimer_Tick(object sender, EventArgs e) {
            // Each 500 ms tick reads every pending line, each with a 1000 ms timeout, and skips
            // empty lines, so blank reads reach neither the text box nor the log.
            while (myNeph.ReceiveBufferCount > 0) {
                string line = myNeph.ReadLineFromReceiveBuffer(1000);
                if (line.Length > 0) {
                    DataTB.AppendText(line + Environment.NewLine);
                    DocWriter.WriteLine(line);
                }
            }
        }

        private void SendBTN_Click(object sender, EventArgs e) {
            runOnDevice(() => {
                // The text is sent exactly as typed. One reply line is read, with a 1000 ms
                // timeout, and shown but not logged.
                myNeph.SendDeviceCmd(CmdTB.Text);
                DataTB.AppendText(myNeph.ReadLineFromReceiveBuffer(1000) + Environment.NewLine);
            });
        }

        private void SaveAsBTN_Click(object sender, EventArgs e) {
            using (SaveFileDialog sfd = new SaveFileDialog()) {
                sfd.Title = Properties.Resources.SaveFileDialogTitle;
                sfd.Filter = Properties.Resources.sfdFilter;
                sfd.InitialDirectory = DocWriter.DefaultSaveFileDirectory;
                if (sfd.ShowDialog(this) == DialogResult.OK) {
                    // DocWriter copies the current log to the chosen file and logs there from now
                    // on, so the label is refreshed.
                    DocWriter.SaveDocumentAs(sfd.FileName);
                    showLoggingFile();
                }
            }
        }

        private void OpenBTN_Click(object sender, EventArgs e) {
            using (OpenFileDialog ofd = new OpenFileDialog()) {
                ofd.Title = Properties.Resources.SaveFileDialogTitle;
                ofd.Filter = Properties.Resources.sfdFilter;
                ofd.InitialDirectory = DocWriter.DefaultSaveFileDirectory;
                // Short-circuit: the append prompt appears only after a file was picked, and
                // either a cancel or a No leaves logging unchanged.
                if (ofd.ShowDialog(this) != DialogResult.OK ||
                    MessageBox.Show(String.Format(Properties.Resources.SaveFileAppendPrompt, ofd.FileName),
                        Properties.Resources.SaveFileAppendPromptTitle, MessageBoxButtons.YesNo) != DialogResult.Yes) {
                    return;
                }
                try {
                    // An ApplicationException, for example for a file that is not .txt, goes to
                    // the status line; the label is refreshed either way.
                    DocWriter.OpenDataFile(ofd.FileName);
                }
                catch (ApplicationException ex) {
                    StatusLBL.Text = ex.Message;
                }
                showLoggingFile();
            }
        }

        private void CloseFileBTN_Click(object sender, EventArgs e) {
            // After closing, logging falls back to a fresh temporary log, which the label then
            // shows.
            DocWriter.CloseFile();
            showLoggingFile();
        }

        /// <summary>
        /// Closing is refused while a trial logs; otherwise the port is closed.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            if (trialRunning) {
                StatusLBL.Text = Properties.Resources.tstInProgress;
                // Cancel is set before base.OnFormClosing raises FormClosing, so handlers see the
                // refusal.
                e.Cancel = true;
            }
            else {
                myNeph.Disconnect();
            }
            base.OnFormClosing(e);
        }
    }
}
