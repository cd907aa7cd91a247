/*
 * Controls a serial-attached instrument by writing short command strings that start with 'N' and
 * reading its replies, using a port name kept in application settings. A connection state moves
 * from closed to open through OpenPort, to the serial loop through EnterSerialMode,
 * CheckForSerialMode or CheckForSystemTest, and back to open or closed through EnterRunMode or
 * Disconnect. RefreshPostInfo reads a multi-line report that parsePostData turns into cached
 * fields, and the property getters return those cached fields. Each setter writes one command and
 * waits, but leaves its cached field unchanged, so a getter shows the new value only after the
 * next refresh. A static lock guards opening, byte and buffer-count reads and the report read,
 * while the other writes run without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using System.Globalization;

namespace NGN_3A_Control.NET
{
    /*
     * This is the serial interface to the Neph. 
     * */
    public class Neph
    {
        #region Fields
        /// <summary>
        /// The one port instance; the constructor sets its line terminator, and OpenPort sets its
        /// name and baud rate.
        /// </summary>
        SerialPort mySerialPort;
        /// <summary>
        /// Backing delegate for EnteringSerialModeUpdate; EnterSerialMode invokes it with the
        /// elapsed seconds passed as the sender.
        /// </summary>
        EventHandler entering_serial_mode_update_event;
        ConnectionStates connectionState;

        /// <summary>
        /// Cached device values filled only by parsePostData; setters compare against them to skip
        /// unchanged writes, and only DeviceDateTime's setter changes its field.
        /// </summary>
        string deviceIdentifier = "";
        int serialNumber;
        char runMode = 'A';
        bool postAtStart;
        int integrationTime;
        int intervals;
        DateTime deviceDateTime = DateTime.Now;
        int calibrationSpan;
        int calibrationZero;
        int currentZero;
        double spanGasBScat;
        double cst;
        bool outputBMass;
        int totalRunTime;
        int lowLampLimit;
        double supplyVolts;
        bool heaterControlTemp;
        int tSetpoint;
        int rhSetpoint;
        int rhSlopeCal;
        int rhOffsetCal;
        decimal insideTCal;
        decimal outsideTCal;
        decimal pressureCal;
        /// <summary>
        /// Static, so every Neph instance in the process shares this one lock.
        /// </summary>
        static object LockObject = new object();
        /// <summary>
        /// Milliseconds; setters wait this long after each command, and the two probe methods poll
        /// for replies for this long.
        /// </summary>
        private const int PropSetDelay = 200;


        #endregion // Fields

        #region Constructor
        public Neph()
        {
            connectionState = ConnectionStates.COM_PORT_CLOSED;
            mySerialPort = new SerialPort();
            // ReadLine splits on this exact line-feed then carriage-return pair, the same
            // terminator the probes look for in "!\n\r" and "SERIAL LOOP\n\r".
            mySerialPort.NewLine = "\n\r";
        }
        #endregion // Constructor

        #region Methods
        #region Public Methods
        /// <summary>
        /// Port name is read from and saved to application settings, so it persists between runs.
        /// </summary>
        public string ComPort
        {
            get
            {
                return Properties.Settings.Default.ComPort;
            }
            set
            {
                // A port name can't be changed while the port is open, so this refuses any change
                // unless both the tracked state and the port report closed.
                if (connectionState != ConnectionStates.COM_PORT_CLOSED || mySerialPort.IsOpen)
                {
                    throw new System.ApplicationException("COM Port must be closed to change com port name.");
                }
                Properties.Settings.Default.ComPort = value;
                Properties.Settings.Default.Save();
                mySerialPort.PortName = value;
            }
        }
        public ConnectionStates ConnectionState
        {
            get
            {
                return this.connectionState;
            }
        }
        /// <summary>
        /// Does nothing if the port is already open; otherwise opens at 9600 baud and marks the
        /// state open.
        /// </summary>
        public void OpenPort()
        {
            lock (LockObject)
            {
                if (mySerialPort.IsOpen)
                {
                    return;
                }
                mySerialPort.PortName = this.ComPort;
                mySerialPort.BaudRate = 9600;
                mySerialPort.Open();
                // The short pause lets bytes that arrive just after opening land in the buffers,
                // so the discards below clear them before any command is sent.
                Thread.Sleep(100);
                mySerialPort.DiscardInBuffer();
                mySerialPort.DiscardOutBuffer();
                this.connectionState = ConnectionStates.COM_PORT_OPEN;
            }
        }
        public int ReceiveBufferCount
        {
            get
            {
                int numBytesInBuffer;
                lock (LockObject)
                {
                    numBytesInBuffer = mySerialPort.BytesToRead;
                }
                return numBytesInBuffer;
            }
        }
        /// <summary>
        /// Blocks until a byte arrives or the port's current ReadTimeout expires; that timeout is
        /// whatever was last set, for example 50 ms after RefreshPostInfo.
        /// </summary>
        public int ReadByteFromReceiveBuffer()
        {
            int rByte;
            lock (LockObject)
            {
                rByte = mySerialPort.ReadByte();
            }
            return rByte;
        }
        /// <summary>
        /// The timeout stays set on the port for later reads. Any exception, a timeout included,
        /// returns "", so an empty line and no reply look the same to the caller.
        /// </summary>
        public string ReadLineFromReceiveBuffer(int timeout)
        {
            try
            {
                mySerialPort.ReadTimeout = timeout;
                return mySerialPort.ReadLine();
            }
            catch
            {
                return "";
            }
        }
        #endregion // Public Methods 
        #region Internal Methods
        /// <summary>
        /// Sends the probe and polls for up to PropSetDelay (200 ms) for "!\n\r"; on success the
        /// state becomes IN_SERIAL_LOOP, and on failure the state is left as it was.
        /// </summary>
        internal bool CheckForSerialMode()
        {
            this.mySerialPort.DiscardInBuffer();
            this.mySerialPort.Write("Nmmmmm");
            DateTime dt1 = DateTime.Now;
            string buff = "";
            while ((DateTime.Now.Subtract(dt1)).TotalMilliseconds < PropSetDelay)
            {
                if (this.mySerialPort.BytesToRead > 0)
                {
                    // BytesToRead is re-read on each pass while i grows, so a burst may be only
                    // partly read here; the outer while loop picks up the remaining bytes on its
                    // next pass.
                    for (int i = 0; i < this.mySerialPort.BytesToRead; i++)
                    {
                        buff += (char)this.mySerialPort.ReadChar();
                    }
                }
                if (buff.Contains("!\n\r"))
                {
                    break;
                }
            }

            // Checked again because the loop also ends when the 200 ms window expires.
            if (buff.Contains("!\n\r"))
            {
                this.connectionState = ConnectionStates.IN_SERIAL_LOOP;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sends the same probe but stops at the first "\n\r", then sorts the reply: "!" means the
        /// serial loop, "ST" leaves the state unchanged, and anything else, including no reply,
        /// sets the state to open and returns "?".
        /// </summary>
        internal string CheckForSystemTest()
        {
            this.mySerialPort.DiscardInBuffer();
            this.mySerialPort.Write("Nmmmmm");
            DateTime dt1 = DateTime.Now;
            string buff = "";
            while ((DateTime.Now.Subtract(dt1)).TotalMilliseconds < PropSetDelay)
            {
                if (this.mySerialPort.BytesToRead > 0)
                {
                    for (int i = 0; i < this.mySerialPort.BytesToRead; i++)
                    {
                        buff += (char)this.mySerialPort.ReadChar();
                    }
                }
                if (buff.Contains("\n\r"))
                {
                    break;
                }
            }
            // "!" is tested first, so a reply holding both "!" and "ST" is reported as "!".
            if (buff.Contains("!"))
            {
                this.connectionState = ConnectionStates.IN_SERIAL_LOOP;
                return "!";
            }
            if (buff.Contains("ST"))
            {
                return "ST";
            }
            this.connectionState = ConnectionStates.COM_PORT_OPEN;
            return "?";
        }
        /// <summary>
        /// No reply is awaited; the state is set to open as soon as the command is written.
        /// </summary>
        internal void EnterRunMode()
        {
            this.mySerialPort.Write("NEEEEE");
            this.connectionState = ConnectionStates.COM_PORT_OPEN;
        }
        /// <summary>
        /// Under the lock, requests the report, then reads lines with a 50 ms timeout for up to one
        /// second, stopping at the first line that contains "PRESSURE".
        /// </summary>
        internal void RefreshPostInfo()
        {
            List<string> postData = new List<string>();
            lock (LockObject)
            {
                this.mySerialPort.DiscardInBuffer();
                this.mySerialPort.ReadTimeout = 50;
                this.mySerialPort.Write("N@Pxxx");
                Thread.Sleep(100);
                DateTime dt1 = DateTime.Now;
                string buff = "";
                while ((DateTime.Now.Subtract(dt1)).TotalMilliseconds < 1000)
                {
                    try
                    {
                        // After a timed-out read, buff still holds the previous line; it is not
                        // added again because Add runs only after a successful read.
                        buff = this.mySerialPort.ReadLine();
                        postData.Add(buff);
                    }
                    catch
                    {
                        // oops. couldn't read the line!
                    }
                    // If no line ever contains "PRESSURE", the loop runs the full second and
                    // parsePostData gets whatever lines were read.
                    if (buff.Contains("PRESSURE"))
                    {
                        break;
                    }
                }
            }
            // Parsing runs outside the lock; exceptions from parsePostData propagate from here to
            // the caller.
            parsePostData(postData);
            postData.Clear();
        }
        #endregion // Internal Methods
        #region Neph Properties: Hardware
        #region Neph Device Identifier
        public string DeviceIdentifier
        {
            get
            {
                return this.deviceIdentifier;
            }
        }
        #endregion // Neph Device Identifier
        #region Serial Number
        public int SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                if (value == this.serialNumber)
                {
                    return;
                }
                // Pads to three digits, so 7 becomes "NN?007"; PadLeft never truncates, so 1234
                // gives the seven-character "NN?1234".
                string cmd = "NN?" + value.ToString().PadLeft(3, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Serial Number
        #region Run Mode
        public char RunMode
        {
            get
            {
                return this.runMode;
            }
            set
            {
                if (this.runMode == value)
                {
                    return;
                }
                // Any value other than '2' or '3', including the default 'A', sends mode 1.
                string cmd = "NO0001";
                if (value == '2')
                {
                    cmd = "NO0002";
                }
                else if (value == '3')
                {
                    cmd = "NO0003";
                }
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Run Mode
        #region Post At Start
        public bool PostAtStart
        {
            get
            {
                return this.postAtStart;
            }
            set
            {
                if (value == this.postAtStart)
                {
                    return;
                }
                string cmd = "NU0000";
                if (value)
                {
                    cmd = "NU0001";
                }
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Post At Start
        #region Integration Time
        public int IntegrationTime
        {
            get
            {
                return this.integrationTime;
            }
            set
            {
                if (value == this.integrationTime)
                {
                    return;
                }
                // For example, 60 becomes "NI0060"; a negative value pads around its sign, so -5
                // becomes "NI00-5".
                string cmd = "NI" + value.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Integration Time
        #region Intervals
        public int Intervals
        {
            get
            {
                return this.intervals;
            }
            set
            {
                if (value == this.intervals)
                {
                    return;
                }
                string cmd = "NC" + value.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Intervals
        #region Date/Time
        public DateTime DeviceDateTime
        {
            get
            {
                return this.deviceDateTime;
            }
            set
            {
                // Only stores the value locally and sends nothing; the device clock is set through
                // SyncDateAndTime.
                this.deviceDateTime = value;
                
            }
        }
        #endregion // Date/Time
        #region Calibration Span
        public int CalibrationSpan
        {
            get
            {
                return this.calibrationSpan;
            }
            set
            {
                if (this.calibrationSpan == value)
                {
                    return;
                }
                // Command letters are case-sensitive: "Ns" here and "NS", or "Nc" and "NC", are
                // different commands.
                string cmd = "Ns" + value.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Calibration Span
        #region Calibration Zero
        public int CalibrationZero
        {
            get
            {
                return this.calibrationZero;
            }
            set
            {
                if (value == this.calibrationZero)
                {
                    return;
                }
                string cmd = "Nz" + value.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Calibration Zero
        #region Current Zero
        public int CurrentZero
        {
            get
            {
                return this.currentZero;
            }
        }
        #endregion // Current Zero
        #region Span Gas B Scat
        public double SpanGasBScat
        {
            get
            {
                return this.spanGasBScat;
            }
            set
            {
                if (value == this.spanGasBScat)
                {
                    return;
                }
                // Scales to hundredths and truncates toward zero, so 12.345 becomes 1234 and
                // "Ng1234", and 0.5 becomes "Ng0050".
                int cmdValue = (int)(value * 100);
                string cmd = "Ng" + cmdValue.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Span Gas B Scat
        #region CST
        public double Cst
        {
            get
            {
                return this.cst;
            }
            set
            {
                if (value == this.cst)
                {
                    return;
                }
                // Same hundredths scaling as SpanGasBScat, for example 1.25 becomes "Nc0125".
                int cmdValue = (int)(value * 100);
                string cmd = "Nc" + cmdValue.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // CST
        #region Output B Mass
        public bool OutputBMass
        {
            get
            {
                return this.outputBMass;
            }
            set
            {
                if (this.outputBMass == value)
                {
                    return;
                }
                // Sends 0 or 1 in four-digit form, the same pattern used by PostAtStart and
                // HeaterControlTemp.
                string cmd = "Nb0000";
                if (value)
                {
                    cmd = "Nb0001";
                }
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Output B Mass
        #region Total Run Time
        public int TotalRunTime
        {
            get
            {
                return this.totalRunTime;
            }
        }
        #endregion // Total Run Time
        #region Low Lamp Limit
        public int LowLampLimit
        {
            get
            {
                return this.lowLampLimit;
            }
            set
            {
                if (this.lowLampLimit == value)
                {
                    return;
                }
                // Four-digit zero-padded value, for example 25 becomes "NJ0025".
                string cmd = "NJ" + value.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Low Lamp Limit
        #region Supply Volts
        public double SupplyVolts
        {
            get
            {
                return this.supplyVolts;
            }
        }
        #endregion // Supply Volts
        #region Heater Control Temp
        public bool HeaterControlTemp
        {
            get
            {
                return this.heaterControlTemp;
            }
            set
            {
                // Writes only when the requested state differs from the cached one.
                if (value != this.heaterControlTemp)
                {
                    string cmd = "";
                    if (value)
                    {
                        cmd = "Nt0001";
                    }
                    else
                    {
                        cmd = "Nt0000";
                    }
                    this.mySerialPort.Write(cmd);
                    Thread.Sleep(PropSetDelay);
                }
            }
        }
        #endregion // Heater Control Temp
        #region T Set Point
        public int TSetpoint
        {
            get
            {
                return this.tSetpoint;
            }
            set
            {
                if (this.tSetpoint == value)
                {
                    return;
                }
                // The three commands below share one pattern, each a four-digit zero-padded
                // integer with its own two-letter prefix.
                string cmd = "Nk" + value.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // T Set Point
        #region Rh Setpoint
        public int RhSetpoint
        {
            get
            {
                return this.rhSetpoint;
            }
            set
            {
                if (this.rhSetpoint == value)
                {
                    return;
                }
                string cmd = "Nh" + value.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Rh Setpoint
        #region RH Slope Cal
        public int RhSlopeCal
        {
            get
            {
                return this.rhSlopeCal;
            }
            set
            {
                if (this.rhSlopeCal == value)
                {
                    return;
                }
                string cmd = "NF" + value.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // RH Slope Cal
        #region RH Offset Cal
        public int RhOffsetCal
        {
            get
            {
                return this.rhOffsetCal;
            }
            set
            {
                if (value == this.rhOffsetCal)
                {
                    return;
                }
                string cmd = "NG" + value.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // RH Offset Cal
        #region Inside T Cal
        public decimal InsideTCal
        {
            get
            {
                return this.insideTCal;
            }
            set
            {
                if (value == this.insideTCal)
                {
                    return;
                }
                // Tenths plus an offset of 100, padded to three digits: 1.5 becomes 115 and
                // "NK1115", and -2.0 becomes 80 and "NK1080". Decimal multiplication is exact, and
                // the cast truncates, so 1.57 sends 115.
                int cmdValue = (int)(value * 10) + 100;	
                string cmd = "NK1" + cmdValue.ToString().PadLeft(3, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Inside T Cal
        #region Outside T Cal
        public decimal OutsideTCal
        {
            get
            {
                return this.outsideTCal;
            }
            set
            {
                if (value == this.outsideTCal)
                {
                    return;
                }
                // Same encoding as InsideTCal under the "NK2" prefix, for example -0.5 becomes 95
                // and "NK2095".
                int cmdValue = (int)(value * 10)+100;	
                string cmd = "NK2" + cmdValue.ToString().PadLeft(3, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Outside T Cal
        #region Pressure Cal
        public decimal PressureCal
        {
            get
            {
                return this.pressureCal;
            }
            set
            {
                if (value == this.pressureCal)
                {
                    return;
                }
                // Same tenths-plus-100 encoding, but padded to four digits: 3.2 becomes 132 and
                // "NB0132".
                int cmdValue = (int)(value * 10)+100;	
                string cmd = "NB" + cmdValue.ToString().PadLeft(4, '0');
                this.mySerialPort.Write(cmd);
                Thread.Sleep(PropSetDelay);
            }
        }
        #endregion // Pressure Cal 
        #endregion // Neph Properties: Hardware
        #endregion // Methods
        #region Private Methods
        /// <summary>
        /// Reads the report by position. Each value starts at column 17 of its line, and the lines
        /// must arrive in this exact order, so one missing or extra line shifts every field after
        /// it.
        /// </summary>
        void parsePostData(List<string> postData)
        {
            // A short line, too few lines or a bad number throws and propagates, and fields
            // assigned before the failure keep their new values.
            try
            {
                int startChar = 17;
                int postline = 0;

                // The explicit sign and decimal settings make the Double and Decimal parses
                // independent of the current culture; the Int32 parses without nfi use the current
                // culture.
                NumberFormatInfo nfi = new NumberFormatInfo();
                nfi.NegativeSign = "-";
                nfi.PositiveSign = "+";
                nfi.NumberDecimalSeparator = ".";

                // The first line is stored whole as the identifier, with no column offset.
                this.deviceIdentifier = postData[postline++];
                this.serialNumber = Int32.Parse(postData[postline++].Substring(startChar), nfi);
                // A single character, for example '1'; the RunMode setter sends mode 1 for any
                // character other than '2' or '3'.
                this.runMode = postData[postline++][startChar];
                // True only when the character at column 17 is "1".
                this.postAtStart = (postData[postline++].Substring(startChar, 1) == "1" ? true : false);
                this.integrationTime = Int32.Parse(postData[postline++].Substring(startChar));
                this.intervals = Int32.Parse(postData[postline++].Substring(startChar));
                string dtstr = postData[postline++].Substring(startChar);
                // Positions in the date text: 0-1 are years after 2000, 2-3 the month, 4-5 the
                // day, 8-9 the hour and 10-11 the minute; 6-7 are skipped and seconds are set to
                // zero.
                this.deviceDateTime = new DateTime(2000 + Int32.Parse(dtstr.Substring(0, 2)),
                    Int32.Parse(dtstr.Substring(2, 2)), Int32.Parse(dtstr.Substring(4, 2)), 
                    Int32.Parse(dtstr.Substring(8, 2)), Int32.Parse(dtstr.Substring(10, 2)), 0);
                this.calibrationSpan = Int32.Parse(postData[postline++].Substring(startChar));
                this.calibrationZero = Int32.Parse(postData[postline++].Substring(startChar));
                this.currentZero = Int32.Parse(postData[postline++].Substring(startChar));
                this.spanGasBScat = Double.Parse(postData[postline++].Substring(startChar), nfi);
                this.cst = Double.Parse(postData[postline++].Substring(startChar), nfi);
                this.outputBMass = (postData[postline++].Substring(startChar, 1) == "1" ? true : false);

                string temp = postData[postline++].Substring(startChar);   // need to strip off the text after the number

                // If the line has no space, IndexOf returns -1 and the Substring call throws.
                int space = temp.IndexOf(' ');
                temp = temp.Substring(0, space);

                this.totalRunTime = Int32.Parse(temp);
                this.lowLampLimit = Int32.Parse(postData[postline++].Substring(startChar));
                this.supplyVolts = Double.Parse(postData[postline++].Substring(startChar), nfi);
                // One report line is skipped and its content is not parsed.
                postline++;
                this.heaterControlTemp = (postData[postline++].Substring(startChar, 1) == "1" ? true : false);
                this.tSetpoint = Int32.Parse(postData[postline++].Substring(startChar));
                this.rhSetpoint = Int32.Parse(postData[postline++].Substring(startChar));
                this.rhSlopeCal = Int32.Parse(postData[postline++].Substring(startChar));
                this.rhOffsetCal = Int32.Parse(postData[postline++].Substring(startChar));
                this.insideTCal = Decimal.Parse(postData[postline++].Substring(startChar), nfi);
                this.outsideTCal = Decimal.Parse(postData[postline++].Substring(startChar), nfi);
                this.pressureCal = Decimal.Parse(postData[postline++].Substring(startChar), nfi);
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        #endregion // Private Methods
        #region Protected Methods
        /// <summary>
        /// Sends "NM" and polls for up to 12 seconds for "SERIAL LOOP\n\r", resending "NM" once
        /// after 6 seconds; the update event fires on every pass with the elapsed seconds.
        /// </summary>
        internal bool EnterSerialMode()
        {
            this.mySerialPort.DiscardInBuffer();
            this.mySerialPort.Write("NM");  // try to enter serial loop
            // read buffer until we get a timeout or we find the serial loop intro.
            DateTime dt1 = DateTime.Now;
            string buff = "";
            bool retried = false;
            // The loop has no sleep, so it polls and raises the event continuously until the
            // banner arrives or time runs out.
            while (DateTime.Now.Subtract(dt1).TotalSeconds <= 12)
            {
                if (this.mySerialPort.BytesToRead > 0)
                {
                    for (int i = 0; i < this.mySerialPort.BytesToRead; i++)
                    {
                        buff += (char)this.mySerialPort.ReadChar();
                    }
                }
                if (buff.Contains("SERIAL LOOP\n\r"))
                {
                    break;
                }
                else{
                    if (!retried && DateTime.Now.Subtract(dt1).TotalSeconds >= 6)
                    {
                        retried = true;
                        this.mySerialPort.Write("NM");  // try to enter serial loop again
                    }
                }
                try
                {
                    // With no subscriber the delegate is null and this call throws; the empty
                    // catch absorbs that, along with any exception a handler throws.
                    this.entering_serial_mode_update_event(DateTime.Now.Subtract(dt1).TotalSeconds, EventArgs.Empty);
                }
                catch
                { }
            }

            // A timeout returns false and leaves the connection state unchanged.
            if (buff.Contains("SERIAL LOOP\n\r"))    //  Hooray! We're serial! 
            {
                this.connectionState = ConnectionStates.IN_SERIAL_LOOP;
                return true;
            }
            return false;

        }
        /// <summary>
        /// Sends "NRxxxx", then the local year, "ND" with two-digit month and day, and "NT" with
        /// two-digit 24-hour hour and minute; seconds are not sent.
        /// </summary>
        internal void SyncDateAndTime()
        {
            this.mySerialPort.Write("NRxxxx");
            Thread.Sleep(100);
            this.mySerialPort.Write("NY" + DateTime.Now.Year);
            Thread.Sleep(PropSetDelay);
            this.mySerialPort.Write("ND" + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0'));
            Thread.Sleep(PropSetDelay);
            this.mySerialPort.Write("NT" + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0'));
            Thread.Sleep(PropSetDelay);
        }
        /// <summary>
        /// StartZero and StartSpan write their command and return at once, with no wait, reply
        /// check or lock.
        /// </summary>
        internal void StartZero()
        {
            this.mySerialPort.Write("NZZZZZ");
        }
        internal void StartSpan()
        {
            this.mySerialPort.Write("NXXXXX");
        }
        /// <summary>
        /// Closes the port and marks the state closed; OpenPort can reopen it afterwards.
        /// </summary>
        internal void Disconnect()
        {
            this.mySerialPort.Close();
            this.connectionState = ConnectionStates.COM_PORT_CLOSED;
        }
        /// <summary>
        /// Each test start clears both buffers first, so later reads see only output produced after
        /// this command.
        /// </summary>
        internal void StartADPortTest()
        {
            this.mySerialPort.DiscardInBuffer();
            this.mySerialPort.DiscardOutBuffer();
            this.mySerialPort.Write("N@Axxx");
        }
        internal void StartDAPortTest()
        {
            this.mySerialPort.DiscardInBuffer();
            this.mySerialPort.DiscardOutBuffer();
            this.mySerialPort.Write("N@Dxxx");
        }
        internal void StartTempTest()
        {
            this.mySerialPort.DiscardInBuffer();
            this.mySerialPort.DiscardOutBuffer();
            this.mySerialPort.Write("N@Txxx");
        }
        internal void StartPressureTest()
        {
            this.mySerialPort.DiscardInBuffer();
            this.mySerialPort.DiscardOutBuffer();
            this.mySerialPort.Write("N@Bxxx");
        }
        internal void StartRHTest()
        {
            this.mySerialPort.DiscardInBuffer();
            this.mySerialPort.DiscardOutBuffer();
            this.mySerialPort.Write("N@Hxxx");
        }
        /// <summary>
        /// Sends the string exactly as given; no 'N' prefix or padding is added.
        /// </summary>
        internal void SendDeviceCmd(string cmd)
        {
            this.mySerialPort.DiscardInBuffer();
            this.mySerialPort.DiscardOutBuffer();
            this.mySerialPort.Write(cmd);
        }
        internal void StartSystemTest()
        {
            this.mySerialPort.DiscardInBuffer();
            this.mySerialPort.DiscardOutBuffer();
            this.mySerialPort.Write("N@Sxxx");
        }
        #endregion // Protected Methods
        #region Events
        /// <summary>
        /// Custom accessors add and remove handlers without a lock. Each compare-exchange loop
        /// retries if another thread replaced the delegate between reading it and swapping in the
        /// new one.
        /// </summary>
        public event EventHandler EnteringSerialModeUpdate
        {
            add
            {
                EventHandler current = this.entering_serial_mode_update_event;
                EventHandler expected;
                do
                {
                    expected = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.entering_serial_mode_update_event, combined, expected);
                }
                while (current != expected);
            }
            remove
            {
                EventHandler current = this.entering_serial_mode_update_event;
                EventHandler expected;
                do
                {
                    expected = current;
                    // Removing a handler that was never added leaves the delegate unchanged.
                    EventHandler remaining = (EventHandler)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.entering_serial_mode_update_event, remaining, expected);
                }
                while (current != expected);
            }
        }
        #endregion //Events
    }
}
