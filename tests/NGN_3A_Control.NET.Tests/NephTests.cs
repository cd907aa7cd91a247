using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace NGN_3A_Control.NET.Tests {
    public class NephTests : StandInTests {
        [Fact]
        public void ConnectFromRunModeEntersTheSerialLoop() {
            // Built by hand instead of with StandIn.Connect, because the test must see the port
            // open but still outside the serial loop.
            neph = new Neph();
            neph.ComPort = standIn.Port;
            neph.OpenPort();
            var waited = new List<double>();
            // Each update's sender is a double. The list only has to be non-empty after
            // EnterSerialMode returns, which shows the wait was reported.
            neph.EnteringSerialModeUpdate += (s, e) => waited.Add((double)s);

            Assert.Equal(ConnectionStates.COM_PORT_OPEN, neph.ConnectionState);
            // CheckForSystemTest answers "?" outside the serial loop and "!" inside it, as the
            // last assertion shows.
            Assert.Equal("?", neph.CheckForSystemTest());
            Assert.False(neph.CheckForSerialMode());
            Assert.True(neph.EnterSerialMode());
            Assert.Equal(ConnectionStates.IN_SERIAL_LOOP, neph.ConnectionState);
            Assert.NotEmpty(waited);
            Assert.True(neph.CheckForSerialMode());
            Assert.Equal("!", neph.CheckForSystemTest());
        }

        [Fact]
        public void RefreshPostInfoReadsEveryField() {
            neph = standIn.Connect();
            neph.RefreshPostInfo();

            Assert.Equal("NEPH STAND-IN 007", neph.DeviceIdentifier);
            Assert.Equal(7, neph.SerialNumber);
            Assert.Equal('1', neph.RunMode);
            Assert.True(neph.PostAtStart);
            Assert.Equal(60, neph.IntegrationTime);
            Assert.Equal(60, neph.Intervals);
            Assert.Equal(new DateTime(2020, 3, 15, 9, 14, 0), neph.DeviceDateTime);
            Assert.Equal(500, neph.CalibrationSpan);
            Assert.Equal(20, neph.CalibrationZero);
            Assert.Equal(18, neph.CurrentZero);
            Assert.Equal(12.34, neph.SpanGasBScat);
            Assert.Equal(1.5, neph.Cst);
            Assert.False(neph.OutputBMass);
            Assert.Equal(1234, neph.TotalRunTime);
            Assert.Equal(100, neph.LowLampLimit);
            Assert.Equal(12.0, neph.SupplyVolts);
            Assert.True(neph.HeaterControlTemp);
            Assert.Equal(30, neph.TSetpoint);
            Assert.Equal(60, neph.RhSetpoint);
            Assert.Equal(1000, neph.RhSlopeCal);
            Assert.Equal(10, neph.RhOffsetCal);
            Assert.Equal(0.0m, neph.InsideTCal);
            Assert.Equal(0.0m, neph.OutsideTCal);
            Assert.Equal(0.0m, neph.PressureCal);
        }

        [Fact]
        public void RefreshPostInfoWaitsForAListingThatStartsLate() {
            using (var slow = new StandIn("--listing-delay 0.3")) {
                neph = slow.Connect();
                neph.RefreshPostInfo();
                neph.Disconnect();
            }

            Assert.Equal("NEPH STAND-IN 007", neph.DeviceIdentifier);
            Assert.Equal(7, neph.SerialNumber);
            Assert.Equal(0.0m, neph.PressureCal);
        }

        [Fact]
        public void SettingsWrittenAreReadBack() {
            neph = standIn.Connect();
            neph.RefreshPostInfo();
            neph.SerialNumber = 42;
            neph.RunMode = '3';
            neph.PostAtStart = false;
            neph.IntegrationTime = 120;
            neph.Intervals = 300;
            neph.CalibrationSpan = 610;
            neph.CalibrationZero = 25;
            neph.SpanGasBScat = 23.456;
            neph.Cst = 2.75;
            neph.OutputBMass = true;
            neph.LowLampLimit = 150;
            neph.HeaterControlTemp = false;
            neph.TSetpoint = 35;
            neph.RhSetpoint = 55;
            neph.RhSlopeCal = 980;
            neph.RhOffsetCal = 12;
            neph.RefreshPostInfo();

            Assert.Equal(42, neph.SerialNumber);
            Assert.Equal('3', neph.RunMode);
            Assert.False(neph.PostAtStart);
            Assert.Equal(120, neph.IntegrationTime);
            Assert.Equal(300, neph.Intervals);
            Assert.Equal(610, neph.CalibrationSpan);
            Assert.Equal(25, neph.CalibrationZero);
            // Sent in hundredths, truncated.
            Assert.Equal(23.45, neph.SpanGasBScat);
            Assert.Equal(2.75, neph.Cst);
            Assert.True(neph.OutputBMass);
            Assert.Equal(150, neph.LowLampLimit);
            Assert.False(neph.HeaterControlTemp);
            Assert.Equal(35, neph.TSetpoint);
            Assert.Equal(55, neph.RhSetpoint);
            Assert.Equal(980, neph.RhSlopeCal);
            Assert.Equal(12, neph.RhOffsetCal);
        }

        [Fact]
        public void CorrectionsAreSentInTenthsPlusOneHundred() {
            neph = standIn.Connect();
            neph.RefreshPostInfo();
            neph.InsideTCal = -2.5m;
            neph.OutsideTCal = 1.27m;
            neph.PressureCal = 3.0m;
            // A run mode other than 2 or 3 is sent as mode 1.
            neph.RunMode = 'x';
            neph.RefreshPostInfo();

            // Each correction is sent as tenths plus 100. InsideTCal -2.5 gives -25 + 100 = 75,
            // sent as NK1075. OutsideTCal 1.27 gives 12 + 100 = 112 with the hundredths dropped,
            // which is why it reads back as 1.2. PressureCal 3.0 gives 130, sent as NB0130.
            Assert.Contains("NK1075", standIn.Received);
            Assert.Contains("NK2112", standIn.Received);
            Assert.Contains("NB0130", standIn.Received);
            Assert.Contains("NO0001", standIn.Received);
            Assert.Equal(-2.5m, neph.InsideTCal);
            Assert.Equal(1.2m, neph.OutsideTCal);
            Assert.Equal(3.0m, neph.PressureCal);
        }

        [Fact]
        public void AValueEqualToTheReadOneIsNotSent() {
            neph = standIn.Connect();
            neph.RefreshPostInfo();
            // Counted after RefreshPostInfo, so only commands sent by the assignments below could
            // raise the count.
            int before = standIn.Received.Count;
            neph.Intervals = neph.Intervals;
            neph.InsideTCal = neph.InsideTCal;
            neph.RunMode = neph.RunMode;
            Thread.Sleep(200);

            Assert.Equal(before, standIn.Received.Count);
        }

        [Fact]
        public void SyncDateAndTimeSetsTheInstrumentsClock() {
            neph = standIn.Connect();
            // Taken before syncing, so the lower bound below cannot be later than the time the
            // Neph sets.
            DateTime now = DateTime.Now;
            neph.SyncDateAndTime();
            neph.RefreshPostInfo();

            Assert.Contains("NRxxxx", standIn.Received);
            Assert.Contains("NY" + now.Year, standIn.Received);
            Assert.Contains("ND" + now.ToString("MMdd"), standIn.Received);
            // The read-back time has no seconds, so the lower bound is now cut to the minute, and
            // the upper bound allows for a minute rolling over.
            Assert.InRange(neph.DeviceDateTime, now.Date.AddHours(now.Hour).AddMinutes(now.Minute), now.AddMinutes(1));
        }

        [Fact]
        public void ZeroAndSpanStart() {
            neph = standIn.Connect();
            neph.RefreshPostInfo();
            neph.CalibrationZero = 33;
            neph.CalibrationSpan = 700;
            neph.StartZero();
            neph.StartSpan();
            Thread.Sleep(200);
            neph.RefreshPostInfo();

            // Filtering the log to the two start commands checks that each was sent exactly once,
            // with zero before span.
            Assert.Equal(new[] { "NZZZZZ", "NXXXXX" }, standIn.Received.Where(c => c == "NZZZZZ" || c == "NXXXXX"));
            Assert.Equal(33, neph.CurrentZero);
            // The span run with CalibrationSpan 700 leaves SpanGasBScat at 70.0, one tenth of the
            // span value.
            Assert.Equal(70.0, neph.SpanGasBScat);
        }

        [Fact]
        public void TestStartersGetTheirReplies() {
            neph = standIn.Connect();
            // Each starter's reply is read with a 2000 ms timeout and matched only by a marker it
            // must contain.
            neph.StartADPortTest();
            Assert.StartsWith("CH0=", neph.ReadLineFromReceiveBuffer(2000));
            neph.StartTempTest();
            Assert.Contains("T_OUT", neph.ReadLineFromReceiveBuffer(2000));
            neph.StartPressureTest();
            Assert.Contains("P=", neph.ReadLineFromReceiveBuffer(2000));
            neph.StartRHTest();
            Assert.Contains("RH", neph.ReadLineFromReceiveBuffer(2000));
            neph.StartDAPortTest();
            // No reply is read: an empty string stands for the timeout.
            Assert.Equal("", neph.ReadLineFromReceiveBuffer(300));
            Assert.Contains("N@Dxxx", standIn.Received);
        }

        [Fact]
        public void SystemTestAnswersSTUntilItEnds() {
            neph = standIn.Connect();
            neph.StartSystemTest();
            Thread.Sleep(300);

            Assert.Equal("ST", neph.CheckForSystemTest());
            // While the system test runs, the Neph does not report being in the serial loop.
            Assert.False(neph.CheckForSerialMode());
            // Waits past the end of the system test, after which the answer is back to the
            // serial-loop "!".
            Thread.Sleep(2000);
            Assert.Equal("!", neph.CheckForSystemTest());
        }

        [Fact]
        public void SendDeviceCmdSendsTheTextUnchanged() {
            neph = standIn.Connect();
            // N@Bxxx is the pressure test command, so a reply starting with P= must come back.
            neph.SendDeviceCmd("N@Bxxx");

            Assert.StartsWith("P=", neph.ReadLineFromReceiveBuffer(2000));
            Assert.Contains("N@Bxxx", standIn.Received);
        }

        [Fact]
        public void EnterRunModeBringsDataLines() {
            neph = standIn.Connect();
            neph.EnterRunMode();
            string line = neph.ReadLineFromReceiveBuffer(3000);

            Assert.Equal(ConnectionStates.COM_PORT_OPEN, neph.ConnectionState);
            Assert.Contains(" B=", line);
            Assert.False(neph.CheckForSerialMode());
        }

        [Fact]
        public void ComPortChangesOnlyWhileClosed() {
            // Connected without the serial loop; setting ComPort on an open port throws
            // ApplicationException.
            neph = standIn.Connect(false);

            Assert.Throws<ApplicationException>(() => neph.ComPort = "/dev/null");
            neph.Disconnect();
            Assert.Equal(ConnectionStates.COM_PORT_CLOSED, neph.ConnectionState);
            // Once the port is closed, the setter accepts a new port. A fresh Neph reads that port
            // back, so the value outlives the instance; TestBase points the settings folders at a
            // temporary one.
            neph.ComPort = standIn.Port + "-other";
            Assert.Equal(standIn.Port + "-other", new Neph().ComPort);
        }
    }
}
