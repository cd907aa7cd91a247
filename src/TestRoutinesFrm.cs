/*
 * Runs instrument self-tests on the Neph object passed to the constructor and shows its replies in
 * textBox1. Every handler runs on the UI thread and keeps the form responsive by calling
 * Application.DoEvents inside its loops, so clicks, including Stop buttons, are handled while a
 * test runs. The shared TestInProgress flag makes the start handlers refuse a second test and
 * keeps the form from closing meanwhile. The temperature, pressure and RH tests loop until their
 * own stop flag is set, while the system test sets the public SystemTestStarted field and closes
 * the form.
 */
using System;
using System.Windows.Forms;

namespace NGN_3A_Control.NET {
    public partial class TestRoutinesFrm : Form {
        /// <summary>
        /// Set for the length of a test; the D/A, A/D, temperature, pressure and RH handlers check
        /// it, as do CloseBtn_Click and OnFormClosing.
        /// </summary>
        private Boolean TestInProgress;
        private Neph myNeph;
        public Boolean SystemTestStarted = false;
        /// <summary>
        /// Each stop flag is set by its Stop button during a DoEvents call and read only by the
        /// outer loop of the matching test.
        /// </summary>
        private Boolean stopTempTest = false;
        private Boolean stopPressureTest = false;
        private Boolean stopRHTest = false;

        public TestRoutinesFrm(Neph aNeph) {
            InitializeComponent();
            this.myNeph = aNeph;
        }

        private void ADPortsBTN_Click(object sender, EventArgs e) {
            // Refused while another test runs, e.g. when clicked during the D/A wait.
            if (TestInProgress) {
                MessageBox.Show(Properties.Resources.tstInProgress);
                return;
            }
            try {
                // Set inside the try so the finally clears it even when StartADPortTest or the
                // read throws.
                TestInProgress = true;
                myNeph.StartADPortTest();
                textBox1.Text = Properties.Resources.msgStartingTest;
                // Lets the starting message paint before readTestReply blocks for up to 3000 ms.
                Application.DoEvents();
                textBox1.Text=readTestReply();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
            finally {
                TestInProgress = false;
            }

        }

        /// <summary>
        /// Returns one line from the instrument, waiting up to 3000 ms for it.
        /// </summary>
        private string readTestReply() {
            return myNeph.ReadLineFromReceiveBuffer(3000);
        }

        private void CloseBtn_Click(object sender, EventArgs e) {
            // A click during a test does nothing; OnFormClosing blocks the other ways of closing.
            if (!TestInProgress) this.Close();
        }

        private void DAPortsBTN_Click(object sender, EventArgs e) {
            if (TestInProgress) {
                MessageBox.Show(Properties.Resources.tstInProgress);
                return;
            }
            try {
                TestInProgress = true;
                myNeph.StartDAPortTest();
                textBox1.Text = Properties.Resources.msgStartingTest;
                Application.DoEvents();
                DateTime t0 = DateTime.Now;
                DAProgressBar.Value = 0;
                DAProgressBar.Visible = true;
                Double lDifference = 0;
                // Only waits: elapsed milliseconds are shown on DAProgressBar, whose Maximum is
                // also 30000, and nothing is read from the instrument.
                while (lDifference < 30000) {
                    lDifference = DateTime.Now.Subtract(t0).TotalMilliseconds;
                    // Keeps Value within Maximum; on the last pass, say at 30000.4 ms, the
                    // assignment is skipped and the loop exits.
                    if (lDifference < 30000) DAProgressBar.Value = (int)lDifference;
                    Application.DoEvents();
                }
                DAProgressBar.Visible = false;
                textBox1.Text = "";

            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
            finally {
                TestInProgress = false;
            }

        }

        private void TestRoutinesFrm_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Blocks closing, including via the title bar, while a test holds TestInProgress.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            // Cancel is set before the base call so FormClosing subscribers see it.
            if (TestInProgress) e.Cancel = true;
            base.OnFormClosing(e);
        }

        private void TempBTN_Click(object sender, EventArgs e) {
            if (TestInProgress) {
                MessageBox.Show(Properties.Resources.tstInProgress);
                return;
            }
            TestInProgress = true;
            stopTempTest = false;
            // Disables each Button that is a direct child of the form, the Stop button included,
            // so it is re-enabled just below; the exact type test leaves out subclasses of Button.
            foreach (Control ctrl in this.Controls) {
                if (ctrl.GetType() == typeof(Button)) ctrl.Enabled = false;
            }
            StopTempTestBTN.Visible = true;
            tempProgressBar.Visible = true;
            StopTempTestBTN.Enabled = true;
            textBox1.Text = Properties.Resources.msgStartingTest;
            Int32 progVal = 0;
            // StartTempTest is sent again on each pass, and the flag is read only when the inner
            // loop ends, so Stop takes effect after the current 7-second window or after a T_OUT
            // line arrives.
            while (stopTempTest == false) {
                myNeph.StartTempTest();
                DateTime t0 = DateTime.Now;
                while (DateTime.Now.Subtract(t0).TotalSeconds < 7) {
                    // Rises once per tick of about 60 ms and wraps to 0 once it passes the bar's
                    // Maximum, so the bar keeps cycling.
                    progVal++;
                    if (progVal > tempProgressBar.Maximum) progVal = 0;
                    tempProgressBar.Value = progVal;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(60);
                    Application.DoEvents();
                        // Reads only when the buffered count is above 10; a line without T_OUT is
                        // read and dropped.
                        if (myNeph.ReceiveBufferCount > 10) {
                            String lineOut = myNeph.ReadLineFromReceiveBuffer(100);
                            if (lineOut.Contains("T_OUT")) {
                                // The placeholder shows briefly before the line, so an unchanged
                                // reading still visibly refreshes.
                                textBox1.Text="*****";
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(20);
                                textBox1.Text = lineOut;
                                // Leaves only the inner loop, so the test sends its next request
                                // and keeps updating.
                                break;
                            }
                        }
                    }
                }
            // Re-enables every Button child, Stop included, which is why the Stop button is
            // disabled again afterwards.
            foreach (Control ctrl in this.Controls) {
                if (ctrl.GetType() == typeof(Button)) ctrl.Enabled = true;
            }
            StopTempTestBTN.Visible = false;
            StopTempTestBTN.Enabled = false;
            tempProgressBar.Visible = false;
            stopTempTest = false;
            TestInProgress = false;
        }

        private void StopTempTestBTN_Click(object sender, EventArgs e) {
            stopTempTest = true;
        }

        private void StopPressureTestBtn_Click(object sender, EventArgs e) {
            stopPressureTest = true;
        }

        private void PressureBTN_Click(object sender, EventArgs e) {
            if (TestInProgress) {
                MessageBox.Show(Properties.Resources.tstInProgress);
                return;
            }
            TestInProgress = true;
            stopPressureTest = false;
            foreach (Control ctrl in this.Controls) {
                if (ctrl.GetType() == typeof(Button)) ctrl.Enabled = false;
            }
            StopPressureTestBtn.Visible = true;
            PressureProgressBar.Visible = true;
            StopPressureTestBtn.Enabled = true;
            textBox1.Text = Properties.Resources.msgStartingTest;
            Int32 progVal = 0;
            // Same cycle as the temperature test, with a 200 ms read and a match on "P=".
            while (stopPressureTest == false) {
                myNeph.StartPressureTest();
                DateTime t0 = DateTime.Now;
                while (DateTime.Now.Subtract(t0).TotalSeconds<7) {
                    progVal++;
                    if (progVal > PressureProgressBar.Maximum) progVal = 0;
                    PressureProgressBar.Value= progVal;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(60);
                    Application.DoEvents();
                        if (myNeph.ReceiveBufferCount>10){
                            String lineOut = myNeph.ReadLineFromReceiveBuffer(200);
                            if (lineOut.Contains("P=")) {
                                textBox1.Text = lineOut;
                                Application.DoEvents();
                                break;
                            }
                        }
                    }
                }
            foreach (Control ctrl in this.Controls) {
                if (ctrl.GetType() == typeof(Button)) ctrl.Enabled = true;
            }
            // Hidden here but left enabled, unlike the temperature Stop button.
            StopPressureTestBtn.Visible = false;

            PressureProgressBar.Visible = false;
            stopPressureTest = false;
            TestInProgress = false;
        }

        private void RHSensBTN_Click(object sender, EventArgs e) {
            if (TestInProgress) {
                MessageBox.Show(Properties.Resources.tstInProgress);
                return;
            }
            TestInProgress = true;
            stopRHTest = false;
            foreach (Control ctrl in this.Controls) {
                if (ctrl.GetType() == typeof(Button)) ctrl.Enabled = false;
            }
            StopRHTestBTN.Visible = true;
            RHProgressBar.Visible = true;
            StopRHTestBTN.Enabled = true;
            textBox1.Text = Properties.Resources.msgStartingTest;
            Int32 progVal = 0;
            // Same cycle again, but it reads once the count is above 5, waits up to 300 ms and
            // matches on "RH".
            while (stopRHTest == false) {
                myNeph.StartRHTest();
                DateTime t0 = DateTime.Now;
                while (DateTime.Now.Subtract(t0).TotalSeconds < 7) {
                    progVal++;
                    if (progVal > RHProgressBar.Maximum) progVal = 0;
                    RHProgressBar.Value = progVal;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(60);
                    Application.DoEvents();
                    if (myNeph.ReceiveBufferCount>5) {
                            String lineOut = myNeph.ReadLineFromReceiveBuffer(300);
                        if (lineOut.Contains("RH")) {
                            textBox1.Text = lineOut;
                            Application.DoEvents();
                            break;
                        }
                    }
                }
            }
            foreach (Control ctrl in this.Controls) {
                if (ctrl.GetType() == typeof(Button)) ctrl.Enabled = true;
            }
            StopRHTestBTN.Visible = false;
            RHProgressBar.Visible = false;
            stopRHTest = false;
            TestInProgress = false;
        }

        private void StopRHTestBTN_Click(object sender, EventArgs e) {
            stopRHTest = true;
        }

        private void SystemTestBTN_Click(object sender, EventArgs e) {
            // Starts no loop: it clears the flag without checking it, so Close below is not
            // cancelled, and it hands control back through SystemTestStarted.
            TestInProgress = false;
            SystemTestStarted = true;
            myNeph.StartSystemTest();
            this.Close();
        }

    }
}
