/*
 * Drives TestRoutinesFrm on a connected Neph by clicking its buttons by name and reading its
 * controls. A click that starts a repeating reading or a progress run does not return until that
 * run ends. Such tests first schedule an After timer, which inspects the form and presses stop or
 * close from inside the running loop. Once the click returns, the test checks the state left
 * behind.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NGN_3A_Control.NET.Tests {
    public class TestRoutinesFrmTests : StandInTests {
        readonly TestRoutinesFrm form;

        public TestRoutinesFrmTests() {
            neph = standIn.Connect();
            form = new TestRoutinesFrm(neph);
            form.Show();
        }

        public override void Dispose() {
            form.Dispose();
            base.Dispose();
        }

        void Click(string name) {
            Find<Button>(form, name).PerformClick();
        }

        [Fact]
        public void ADPortsShowsTheReplyLine() {
            Click("ADPortsBTN");

            Assert.StartsWith("CH0=", Find<TextBox>(form, "textBox1").Text);
        }

        [Fact]
        public void DAPortsRunsItsProgressAndCloseWaitsForIt() {
            bool barShown = false;
            // Fires while the DAPortsBTN click below is still running, so the bar's visibility is
            // sampled mid-run.
            After(1000, () => {
                barShown = Find<ProgressBar>(form, "DAProgressBar").Visible;
                Click("CloseBtn");
            });
            Click("DAPortsBTN");

            Assert.True(barShown);
            // The close pressed during the run left the form open; only the close pressed after
            // the run hides it.
            Assert.True(form.Visible);
            Assert.False(Find<ProgressBar>(form, "DAProgressBar").Visible);
            Assert.Contains("N@Dxxx", standIn.Received);
            Click("CloseBtn");
            Assert.False(form.Visible);
        }

        [Theory]
        [InlineData("TempBTN", "StopTempTestBTN", "T_OUT", "N@Txxx")]
        [InlineData("PressureBTN", "StopPressureTestBtn", "P=", "N@Bxxx")]
        [InlineData("RHSensBTN", "StopRHTestBTN", "RH", "N@Hxxx")]
        public void AReadingRepeatsUntilStopped(string start, string stop, string reading, string command) {
            bool closedMeanwhile = true;
            After(1500, () => {
                // As from the title bar: closing is refused while the reading repeats.
                form.Close();
                closedMeanwhile = !form.Visible;
                Click(stop);
            });
            Click(start);

            Assert.False(closedMeanwhile);
            Assert.Contains(reading, Find<TextBox>(form, "textBox1").Text);
            // More than one logged command shows that the reading repeated rather than ran once.
            Assert.True(standIn.Received.Count(c => c == command) > 1);
            Assert.False(Find<Button>(form, stop).Visible);
            // After stopping, every button is enabled again except the stop button, which is also
            // hidden.
            Assert.All(form.Controls.OfType<Button>(), b => Assert.True(b.Enabled || b.Name == stop, b.Name));
        }

        [Fact]
        public void SystemTestStartsAndClosesTheWindow() {
            Click("SystemTestBTN");

            Assert.True(form.SystemTestStarted);
            Assert.False(form.Visible);
            System.Threading.Thread.Sleep(200);
            Assert.Equal("ST", neph.CheckForSystemTest());
        }
    }
}
