/*
 * Shows the settings held by a Neph object in a form and writes edited values back to it. On load,
 * and after each sync or submit, refreshPostData asks the Neph to refresh and copies its
 * properties into the controls. Most edit boxes filter keystrokes through TB_KeyPress and check
 * their range in a Validating handler that records or clears a message on errorProvider1.
 * Submit_Click refuses to write while any control holds such a message, then parses the fields
 * into the Neph and reloads the form. A button toggles the form width between two sizes, and the
 * serial number box accepts typing only once the password box holds the expected text.
 */
using System;
using System.Windows.Forms;

namespace NGN_3A_Control.NET {
    public partial class DeviceSetupForm : Form {
        /// <summary>
        /// Pixel widths that button1_Click switches between; any other width, such as one left by a
        /// manual resize, goes to widthSmall on the next click.
        /// </summary>
        private const int widthSmall = 400;
        private const int widthExpanded = 650;
        /// <summary>
        /// The object this form reads from and writes to; it is set once in the constructor and
        /// used by the load, sync and submit paths.
        /// </summary>
        private Neph myNeph;

        /// <summary>
        /// InitializeComponent runs first so the controls exist; the Neph is only read later, when
        /// the Load event fires.
        /// </summary>
        public DeviceSetupForm(Neph neph) {
            InitializeComponent();
            myNeph = neph;
        }

        protected override void OnFormClosing(FormClosingEventArgs e) {
        }

        /// <summary>
        /// Load handler wired in the designer; it fills every control before the form is first
        /// shown.
        /// </summary>
        private void DeviceSetupForm_Load(object sender, EventArgs e) {
            refreshPostData();
        }

        private void refreshPostData() {
            // Runs before any property is read, so the controls show the values this call has just
            // fetched rather than older ones.
            myNeph.RefreshPostInfo();
            devIdentLBL.Text = myNeph.DeviceIdentifier;
            serialNumLBL.Text = myNeph.SerialNumber.ToString();
            runModeCB.Text = myNeph.RunMode.ToString();
            // Index 0 stands for true and index 1 for false; Submit_Click reads it back with the
            // same mapping.
            PostAtStartCB.SelectedIndex = myNeph.PostAtStart ? 0 : 1;
            IntegrationTimeTB.Text = myNeph.IntegrationTime.ToString();
            IntervalsTB.Text = myNeph.Intervals.ToString();
            // Joins the long date and long time in the current culture, separated by one space.
            DateTimeLBL.Text = myNeph.DeviceDateTime.ToLongDateString() + " " + myNeph.DeviceDateTime.ToLongTimeString();
            CalSpanTB.Text = myNeph.CalibrationSpan.ToString();
            CalZeroTB.Text = myNeph.CalibrationZero.ToString();
            CurrentZeroLBL.Text = myNeph.CurrentZero.ToString();
            SpanGasBScatLBL.Text = myNeph.SpanGasBScat.ToString();
            // The "0.00" format always shows two decimals, e.g. 1.5 shows as 1.50.
            CstTB.Text = myNeph.Cst.ToString("0.00");
            OutputBMassCB.Text = myNeph.OutputBMass.ToString();
            // The custom format appends the unit text, e.g. 1234 shows as "1234 hrs".
            TotalRunTimeLBL.Text = myNeph.TotalRunTime.ToString("0 hrs");
            LowLampLimitTB.Text = myNeph.LowLampLimit.ToString();
            // Three decimals plus the unit, e.g. 12.5 shows as "12.500 VDC".
            SupplyVoltsLBL.Text = myNeph.SupplyVolts.ToString("0.000 VDC");
            // The box is checked when HeaterControlTemp is false; Submit_Click writes back the
            // negation, so loading and submitting without a change keeps the value.
            UseRhForHeaterCB.Checked = !myNeph.HeaterControlTemp;
            TSetpointTB.Text = myNeph.TSetpoint.ToString();
            RHSetpointTB.Text = myNeph.RhSetpoint.ToString();
            RHSlopeTB.Text = myNeph.RhSlopeCal.ToString();
            RHZeroTB.Text = myNeph.RhOffsetCal.ToString();
            // These three corrections show one decimal, e.g. -2 shows as -2.0.
            InsideTempCorrTB.Text = myNeph.InsideTCal.ToString("0.0");
            OutsideTempCorrTB.Text = myNeph.OutsideTCal.ToString("0.0");
            PressureCorrectionTB.Text = myNeph.PressureCal.ToString("0.0");
        }

        /// <summary>
        /// Shows the wait cursor while SyncDateAndTime runs, then reloads the form so DateTimeLBL
        /// shows the new time. An exception is shown as its message, and the finally block restores
        /// the cursor on both paths.
        /// </summary>
        private void Sync_Click(object sender, EventArgs e) {
            try {
                this.Cursor = Cursors.WaitCursor;
                myNeph.SyncDateAndTime();
                refreshPostData();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Depth-first search of the child controls: it returns true at the first named control
        /// that has error text on errorProvider1 or has such a control below it, and false for a
        /// control with no children.
        /// </summary>
        private bool hasValidationError(Control parent) {
            foreach (Control c in parent.Controls) {
                // Under Mono, ErrorProvider adds an unnamed error window beside each control it is
                // asked about; asking about those windows too would add windows without end.
                if (c.Name.Length > 0 && (this.errorProvider1.GetError(c).Length > 0 || hasValidationError(c))) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the form back to the Neph in one pass. The error check only covers fields whose
        /// Validating handler has run, so a field not left since loading holds no error. A parse
        /// that throws stops the pass: properties set before it keep their new values, the rest and
        /// the reload are skipped, and the exception message is shown.
        /// </summary>
        private void Submit_Click(object sender, EventArgs e) {
            try {
                this.Cursor = Cursors.WaitCursor;

                // be sure no validation errors
                foreach(Control c in this.Controls) {
                    // Same test as hasValidationError, applied to the top-level controls; one
                    // message is shown and nothing is written.
                    if(c.Name.Length > 0 && (this.errorProvider1.GetError(c).Length > 0 || hasValidationError(c))) {
                        MessageBox.Show(Properties.Resources.vaildationFailed);
                        return;
                    }
                }

                // With no selection RunMode is left unchanged; otherwise only the first character
                // of the shown item text is assigned.
                if (runModeCB.SelectedIndex >= 0) {
                    myNeph.RunMode = runModeCB.Text[0];
                }
                // Index 0 means true; index 1 or no selection (-1) gives false.
                myNeph.PostAtStart = PostAtStartCB.SelectedIndex == 0 ? true : false;
                myNeph.OutputBMass = OutputBMassCB.SelectedIndex == 0 ? true : false;
                // These fields are parsed with no empty check, so an empty or non-numeric box
                // throws here and ends the pass in the catch block.
                myNeph.IntegrationTime = int.Parse(IntegrationTimeTB.Text);
                myNeph.Intervals = int.Parse(IntervalsTB.Text);
                myNeph.Cst = double.Parse(CstTB.Text);
                myNeph.LowLampLimit = int.Parse(LowLampLimitTB.Text);
                myNeph.CalibrationZero = int.Parse(CalZeroTB.Text);
                myNeph.CalibrationSpan = int.Parse(CalSpanTB.Text);
                // The fields below are written only when non-empty; an empty box leaves the Neph's
                // value unchanged.
                if (this.SerialNumTB.Text.Length > 0) {
                    myNeph.SerialNumber = int.Parse(SerialNumTB.Text);
                }
                if (InsideTempCorrTB.Text.Length > 0) {
                    myNeph.InsideTCal = decimal.Parse(InsideTempCorrTB.Text);
                }
                if (OutsideTempCorrTB.Text.Length > 0) {
                    myNeph.OutsideTCal = decimal.Parse(OutsideTempCorrTB.Text);
                }
                if (RHSlopeTB.Text.Length > 0) {
                    myNeph.RhSlopeCal = int.Parse(RHSlopeTB.Text);
                }
                if (RHZeroTB.Text.Length > 0) {
                    myNeph.RhOffsetCal = int.Parse(RHZeroTB.Text);
                }
                if (RHSetpointTB.Text.Length > 0) {
                    myNeph.RhSetpoint = int.Parse(RHSetpointTB.Text);
                }
                if (TSetpointTB.Text.Length > 0) {
                    myNeph.TSetpoint = int.Parse(TSetpointTB.Text);
                }
                // Unlike the optional fields around it, this is written on every submit.
                myNeph.HeaterControlTemp = !UseRhForHeaterCB.Checked;
                if (PressureCorrectionTB.Text.Length > 0) {
                    myNeph.PressureCal = decimal.Parse(PressureCorrectionTB.Text);
                }
                // this needs to be last
                refreshPostData();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lets backspace and 'm' through; otherwise it appends "0" to the typed character and
        /// keeps the key only if the result parses as a decimal in the current culture. For
        /// example, '7' gives "70" and '-' gives "-0", both kept, while 'x' gives "x0", which
        /// fails, so Handled suppresses the key. Only one character is checked at a time, so a
        /// second minus sign still gets through and is left to the Validating handlers.
        /// </summary>
        private void TB_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Back) return;
            if (e.KeyChar == 'm') return;
            decimal d;
            if(! decimal.TryParse(e.KeyChar + "0",out d))
                e.Handled = true;
        }

        private void IntervalsTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = sender as TextBox;
            double val;
            // Truncates to a whole number before the range check and writes it back, e.g. "12.7"
            // becomes "12". Empty or non-numeric text is left as it is and fails the check.
            bool isNumber = double.TryParse(tb.Text, out val);
            if (isNumber) tb.Text = ((int)val).ToString();
            // Range 10 to 9999. On failure focus moves to the form itself and the event is not
            // cancelled, so the user can leave the field, but the error stays on errorProvider1
            // and blocks Submit_Click until the field validates again.
            if(!isNumber || int.Parse(tb.Text) < 10 ||int.Parse(tb.Text) > 9999 ) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valIntervals);
                this.Focus();
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        private void CstTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = sender as TextBox;
            double val;
            // Accepts 0.1 to 99.99; refreshPostData shows this value with two decimals. Empty or
            // non-numeric text fails.
            if(!double.TryParse(tb.Text, out val) || val <0.1 || val > 99.99) {
                // Unlike the whole-number fields, the text is left as typed, so e.g. 2.345 passes
                // and Submit_Click parses it as a double.
                errorProvider1.SetError((Control)sender, Properties.Resources.valCst);
                this.Focus();
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        private void LowLampLimitTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = sender as TextBox;
            double val;
            // Empty or non-numeric text is left as it is and fails the check.
            bool isNumber = double.TryParse(tb.Text, out val);
            if (isNumber) tb.Text = ((int)val).ToString();
            // Range 1 to 9999 after truncation, e.g. "0.5" becomes "0" and fails.
            if (!isNumber || int.Parse(tb.Text) < 1 || int.Parse(tb.Text) > 9999) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valLowLamp);
                this.Focus();
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        /// <summary>
        /// Toggles the form width; since the layout comes from resources, the wider size presumably
        /// uncovers the group boxes on the right.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            if (this.Width == widthSmall) {
                this.Width = widthExpanded;
            }
            else {
                this.Width = widthSmall;
            }
        }

        /// <summary>
        /// Blocks every keystroke, backspace included, and shows a message for each one until
        /// PasswordTB holds exactly the expected text; the comparison is case-sensitive.
        /// </summary>
        private void SerialNumTB_KeyPress(object sender, KeyPressEventArgs e) {
            if (PasswordTB.Text != "SERVICE_PASSWORD_PLACEHOLDER") {
                e.Handled = true;
                MessageBox.Show("Please enter the correct password first");
            }
        }

        private void SerialNumTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            // Treats non-numeric text as a failure; the valid range is 1 to 255 inclusive. An empty
            // field passes, as Submit skips it.
            int val = 0;
            bool failed = true;
            if(!Int32.TryParse(SerialNumTB.Text,out val)) {
                failed = SerialNumTB.Text.Length > 0;
            }
            else {
                if (val <= 0 || val > 255) {
                    failed = true;
                }
                else {
                    failed = false;
                }
            }
            // Unlike most handlers here, a failure does not move focus; only the error text is
            // set.
            if (failed) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valSerialNum);
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        private void PressureCorrectionTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            double val = 0;
            // A failed TryParse sets val to 0, which lies inside -10.0 to 89.9, so empty or
            // non-numeric text clears the error; Submit_Click skips empty text, and decimal.Parse
            // throws on anything else.
            Double.TryParse(PressureCorrectionTB.Text, out val);
            if (val < -10.0 || val > 89.9) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valPressCorr);
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        private void InsideTempCorrTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            double val = 0;
            // As with the pressure field, unparsable text counts as 0 and passes; the range is
            // -10.0 to 15.5, and the message is shared with the outside field.
            Double.TryParse(InsideTempCorrTB.Text, out val);
            if (val < -10.0 || val > 15.5) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valTempCorr);
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        private void OutsideTempCorrTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            double val = 0;
            // Same range and message as the inside correction; unparsable text counts as 0 and
            // passes.
            Double.TryParse(OutsideTempCorrTB.Text, out val);
            if (val < -10.0 || val > 15.5) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valTempCorr);
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        private void TSetpointTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = sender as TextBox;
            double val;
            bool isNumber = double.TryParse(tb.Text, out val);
            // The cast truncates toward zero, so "-0.5" becomes "0" and passes the 0 check.
            if (isNumber) tb.Text = ((int)val).ToString();
            // Accepts 0 to 99 after truncation; an empty field passes, as Submit skips it.
            if (tb.Text.Length > 0 && (!isNumber || int.Parse(tb.Text) < 0 || int.Parse(tb.Text) > 99)) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valTSetpoint);
                this.Focus();
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        private void IntegrationTimeTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = sender as TextBox;
            double val;
            // Empty or non-numeric text is left as it is and fails the check.
            bool isNumber = double.TryParse(tb.Text, out val);
            if (isNumber) tb.Text = ((int)val).ToString();
            // Range 1 to 255 after truncation, e.g. "300.5" becomes "300" and fails.
            if (!isNumber || int.Parse(tb.Text) < 1 || int.Parse(tb.Text) > 255) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valIntTime);
                this.Focus();
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        private void RHSetpointTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = sender as TextBox;
            double val;
            bool isNumber = double.TryParse(tb.Text, out val);
            // Truncation runs before the empty check, so "55.9" is stored as "55" and passes.
            if (isNumber) tb.Text = ((int)val).ToString();
            // Accepts 0 to 99 after truncation; an empty field passes, as Submit skips it.
            if (tb.Text.Length > 0 && (!isNumber || int.Parse(tb.Text) < 0 || int.Parse(tb.Text) > 99)) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valRHSetpoint);
                this.Focus();
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }

        }

        private void RHSlopeTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = sender as TextBox;
            double val;
            bool isNumber = double.TryParse(tb.Text, out val);
            // A value such as "12345" is rewritten unchanged and then fails the 9999 limit.
            if (isNumber) tb.Text = ((int)val).ToString();
            // Accepts 0 to 9999 after truncation; an empty field passes, as Submit skips it.
            if (tb.Text.Length > 0 && (!isNumber || int.Parse(tb.Text) < 0 || int.Parse(tb.Text) > 9999)) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valRHSlope);
                this.Focus();
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }

        }

        private void RHZeroTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = sender as TextBox;
            double val;
            bool isNumber = double.TryParse(tb.Text, out val);
            // Negative input truncates but still fails, e.g. "-1.2" becomes "-1", which is below
            // 0.
            if (isNumber) tb.Text = ((int)val).ToString();
            // Accepts 0 to 9999 after truncation; an empty field passes, as Submit skips it.
            if (tb.Text.Length > 0 && (!isNumber || int.Parse(tb.Text) < 0 || int.Parse(tb.Text) > 9999)) {
                errorProvider1.SetError((Control)sender, Properties.Resources.varRHOffset);
                this.Focus();
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        private void CalZeroTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = sender as TextBox;
            double val;
            // Empty or non-numeric text is left as it is and fails the check.
            bool isNumber = double.TryParse(tb.Text, out val);
            if (isNumber) tb.Text = ((int)val).ToString();
            // Range 0 to 255 after truncation, e.g. "255.9" becomes "255" and passes.
            if (!isNumber || int.Parse(tb.Text) < 0 || int.Parse(tb.Text) > 255) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valCalZero);
                this.Focus();
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }

        private void CalSpanTB_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = sender as TextBox;
            double val;
            // Empty or non-numeric text is left as it is and fails the check.
            bool isNumber = double.TryParse(tb.Text, out val);
            if (isNumber) tb.Text = ((int)val).ToString();
            // Range 0 to 999 after truncation, e.g. "999.9" becomes "999" and passes, while "1000"
            // fails.
            if (!isNumber || int.Parse(tb.Text) < 0 || int.Parse(tb.Text) > 999) {
                errorProvider1.SetError((Control)sender, Properties.Resources.valCalSpan);
                this.Focus();
            }
            else {
                errorProvider1.SetError((Control)sender, "");
            }
        }
    }
}
