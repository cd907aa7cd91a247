/*
 * These tests drive DeviceSetupForm against a connected standIn. Each test shows the form first,
 * so it starts with the values the form read from the instrument. Controls are found by name, and
 * validation errors are read from the form's private ErrorProvider through reflection. The tests
 * cover the loaded values, the exact commands that Submit sends and the values read back
 * afterwards, the range checks that stop Submit, the clock sync, the width toggle and the password
 * gate on the serial number.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NGN_3A_Control.NET.Tests {
    public class DeviceSetupFormTests : StandInTests {
        readonly DeviceSetupForm form;

        public DeviceSetupFormTests() {
            // The form reads the instrument when it loads, so the connection must exist before the
            // form is shown.
            neph = standIn.Connect();
            form = new DeviceSetupForm(neph);
            form.Show();
        }

        public override void Dispose() {
            form.Close();
            form.Dispose();
            base.Dispose();
        }

        string Text(string name) {
            return Find<Control>(form, name).Text;
        }

        string Error(string name) {
            // The test is tied to the private field name errorProvider1; renaming that field
            // breaks this helper.
            var errors = (ErrorProvider)typeof(DeviceSetupForm).GetField("errorProvider1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return errors.GetError(Find<Control>(form, name));
        }

        /// <summary>
        /// Moving focus to SubmitBTN and pumping messages lets any focus-change validation on the
        /// field run before the test continues.
        /// </summary>
        void Enter(string name, string text) {
            var field = Find<TextBox>(form, name);
            field.Focus();
            field.Text = text;
            Find<Control>(form, "SubmitBTN").Focus();
            Application.DoEvents();
        }

        [Fact]
        public void LoadShowsTheInstrumentsSettings() {
            Assert.Equal("NEPH STAND-IN 007", Text("devIdentLBL"));
            Assert.Equal("7", Text("serialNumLBL"));
            Assert.Equal("1", Text("runModeCB"));
            Assert.Equal("Yes", Text("PostAtStartCB"));
            Assert.Equal("60", Text("IntegrationTimeTB"));
            Assert.Equal("60", Text("IntervalsTB"));
            DateTime clock = new DateTime(2020, 3, 15, 9, 14, 0);
            // The expected strings are built with the current culture's formats, so the test
            // passes whatever the machine's date and decimal settings are.
            Assert.Equal(clock.ToLongDateString() + " " + clock.ToLongTimeString(), Text("DateTimeLBL"));
            Assert.Equal("500", Text("CalSpanTB"));
            Assert.Equal("20", Text("CalZeroTB"));
            Assert.Equal("18", Text("CurrentZeroLBL"));
            Assert.Equal(12.34.ToString(), Text("SpanGasBScatLBL"));
            Assert.Equal(1.5.ToString("0.00"), Text("CstTB"));
            Assert.Equal("False", Text("OutputBMassCB"));
            Assert.Equal("1234 hrs", Text("TotalRunTimeLBL"));
            Assert.Equal("100", Text("LowLampLimitTB"));
            Assert.Equal(12.0.ToString("0.000 VDC"), Text("SupplyVoltsLBL"));
            Assert.False(Find<CheckBox>(form, "UseRhForHeaterCB").Checked);
            Assert.Equal("30", Text("TSetpointTB"));
            Assert.Equal("60", Text("RHSetpointTB"));
            Assert.Equal("1000", Text("RHSlopeTB"));
            Assert.Equal("10", Text("RHZeroTB"));
            Assert.Equal(0m.ToString("0.0"), Text("InsideTempCorrTB"));
            Assert.Equal(0m.ToString("0.0"), Text("OutsideTempCorrTB"));
            Assert.Equal(0m.ToString("0.0"), Text("PressureCorrectionTB"));
        }

        [Fact]
        public void SubmitSendsChangedFieldsAndShowsWhatTheInstrumentReadsBack() {
            // Combo boxes are set by index; reading back index 2 shows "3", and index 0 of
            // OutputBMassCB shows "True".
            Find<ComboBox>(form, "runModeCB").SelectedIndex = 2;
            Find<ComboBox>(form, "OutputBMassCB").SelectedIndex = 0;
            Enter("IntervalsTB", "300");
            Enter("CstTB", "2.5");
            Enter("InsideTempCorrTB", "-2.5");
            Find<CheckBox>(form, "UseRhForHeaterCB").Checked = true;
            Enter("RHSlopeTB", "");
            Find<Button>(form, "SubmitBTN").PerformClick();

            // Only commands after the first N@Pxxx, the one sent at load, are compared. Each
            // changed field sends one command in field order, the cleared RHSlopeTB sends none,
            // and a final N@Pxxx rereads the values.
            Assert.Equal(new[] { "NO0003", "Nb0001", "NC0300", "Nc0250", "NK1075", "Nt0000", "N@Pxxx" },
                standIn.Received.SkipWhile(c => c != "N@Pxxx").Skip(1));
            Assert.Equal("3", Text("runModeCB"));
            Assert.Equal("True", Text("OutputBMassCB"));
            Assert.Equal("300", Text("IntervalsTB"));
            Assert.Equal(2.5.ToString("0.00"), Text("CstTB"));
            Assert.Equal((-2.5m).ToString("0.0"), Text("InsideTempCorrTB"));
            Assert.True(Find<CheckBox>(form, "UseRhForHeaterCB").Checked);
            Assert.Equal("1000", Text("RHSlopeTB"));
        }

        [Theory]
        [InlineData("IntervalsTB", "9")]
        [InlineData("CstTB", "99.991")]
        [InlineData("InsideTempCorrTB", "15.6")]
        [InlineData("CalSpanTB", "1000")]
        [InlineData("IntervalsTB", "")]
        public void AFieldOutOfRangeStopsSubmit(string field, string value) {
            Enter(field, value);
            // Message boxes are handled by CloseMessageBox before the click, so the modal Submit
            // call can return and their texts can be compared.
            var messages = CloseMessageBox();
            // The count is taken after Enter, so only what Submit sends is measured.
            int sent = standIn.Received.Count;
            Find<Button>(form, "SubmitBTN").PerformClick();

            Assert.Equal(new[] { Properties.Resources.vaildationFailed }, messages);
            Assert.Equal(sent, standIn.Received.Count);
            // Only CalSpanTB's error text is checked against a resource string.
            if (field == "CalSpanTB") {
                Assert.Equal(Properties.Resources.valCalSpan, Error(field));
            }
        }

        [Theory]
        [InlineData("SerialNumTB")]
        [InlineData("RHSlopeTB")]
        public void AnEmptyFieldThatSubmitSkipsIsNotFlagged(string field) {
            Enter(field, "");

            // No error is flagged, and the field keeps its empty text.
            Assert.Equal("", Error(field));
            Assert.Equal("", Text(field));
        }

        [Fact]
        public void ATextSubmitCannotReadIsReportedAndSubmitReturns() {
            Enter("InsideTempCorrTB", "-");
            var messages = CloseMessageBox();
            Find<Button>(form, "SubmitBTN").PerformClick();

            // The shown message must equal the FormatException message that decimal.Parse gives
            // for "-", and the form must stay open.
            Assert.Equal(new[] { Assert.Throws<FormatException>(() => decimal.Parse("-")).Message }, messages);
            Assert.True(form.Visible);
        }

        [Fact]
        public void SyncWritesTheComputersClockAndShowsTheInstruments() {
            Find<Button>(form, "SyncBTN").PerformClick();

            Assert.StartsWith(DateTime.Now.ToLongDateString(), Text("DateTimeLBL"));
            // Sync writes the computer's clock, and a command starting with NY and the current
            // year is expected among those received.
            Assert.Contains("NY" + DateTime.Now.Year, standIn.Received);
        }

        [Fact]
        public void TheExpandButtonTogglesTheWidth() {
            // Each click of button1 switches the width between 400 and 650.
            Assert.Equal(400, form.Width);
            Find<Button>(form, "button1").PerformClick();
            Assert.Equal(650, form.Width);
            Find<Button>(form, "button1").PerformClick();
            Assert.Equal(400, form.Width);
        }

        [Fact]
        public void TheSerialNumberRefusesKeystrokesWithoutThePassword() {
            Find<TextBox>(form, "PasswordTB").Text = "wrong";
            var messages = CloseMessageBox();
            var key = new KeyPressEventArgs('5');
            // OnKeyPress is protected, so it is invoked through reflection. Handled set to true
            // means the keystroke is dropped.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<TextBox>(form, "SerialNumTB"), new object[] { key });

            Assert.True(key.Handled);
            Assert.Equal(new[] { "Please enter the correct password first" }, messages);
        }
    }
}
