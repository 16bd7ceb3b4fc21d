using System;
using System.Linq;
using Utils;
using System.IO.Ports;
using System.Threading;

namespace DataReader
{
    /// <summary>
    /// Each line from the meter is read as hyphen-separated hexadecimal byte values, and at least
    /// twelve fields are needed. The listener runs on its own thread, so properties change while
    /// callers read them.
    /// </summary>
    class FS9922DMM4 : IDMM, IDisposable
    {
        SerialPort _port;
        Thread _listenThread;
        /// Gets or sets the Com Port to connect to
        public string ComPort { get; set; }
        /// Gets or sets the Baud Rate to connect to
        public int Baud { get; set; }
        /// Gets the raw output from the multimeter
        public string Buffer { get; private set; }
        /// Gets or sets the model name
        public string Model { get; set; }
        /// Gets the parsed value from the multimeter including multiplier and mode considered
        public double Value { get; private set; }
        /// Gets the raw value from the multimeter without multiplier considered
        public double RawValue { get; private set; }
        /// Gets the multiplier in effect
        public double Multiplier { get; private set; }
        /// Gets or sets the name
        public string Name { get; private set; }
        /// Gets or sets an alphanumeric key
        public string Key { get; set; }
        /// Gets the status of the HOLD switch
        public bool IsHold { get; private set; }
        /// Gets the battery low status
        public bool IsBatteryWarn { get; private set; }
        /// Gets the relative status
        public bool IsRelativeMode { get; private set; }
        public event UpdateReceived OnUpdateReceived;
        public event ErrorEvent OnErrorEvent;
        public ModeEnum Mode { get; private set; }
        public FreqModeEnum FreqMode { get; private set; }
        public VoltageTypeEnum VoltageType { get; private set; }
        public RangeModeEnum RangeMode { get; private set; }
        public LevelEnum Level { get; private set; }
        public PeakEnum Peak { get; private set; }
        public TempModeEnum TempMode { get; private set; }
        bool _inLoop;
        bool _isRunning;

        /// Multimeter constructor
        /// <param name="ComPort">The comm port to connect to</param>
        /// <param name="Baud">The Baud rate to connect at</param>
        public FS9922DMM4(string ComPort, int Baud)
        {
            this.ComPort = ComPort;
            this.Baud = Baud;
        }

        /// Opens the Com Port
        public void Open()
        {
            // Only the settings are checked here. A port that fails to open is reported through
            // OnErrorEvent, not thrown.
            if (!(string.IsNullOrEmpty(ComPort)) && Baud > 0)
            {
                _OpenPort();
            }
            else
            {
                throw new ApplicationException("Com Port or Baud Rate not set");
            }
        }

        /// Closes the Com Port
        public void Close()
        {
            _ClosePort();
        }

        /// Clears the value to zero
        public void Clear()
        {
            // Only Value, IsHold and Buffer are reset; the mode and other status flags keep their
            // last decoded state.
            Value = 0;
            IsHold = false;
            Buffer = string.Empty;
        }

        /// Sets the name of the multimeter
        /// <param name="Name">The name to set</param>
        public void SetName(string Name)
        {
            this.Name = Name;
        }


        /// Test the the multimeter is connected to the port
        /// <returns>True if the value changes within the test period</returns>
        public bool Test()
        {
            // Polls Buffer every 100 ms for up to 4 seconds and returns true as soon as a new line
            // has been stored. Exceptions are swallowed and the port is closed on every path.
            try
            {
                Buffer = string.Empty;
                _OpenPort();
                DateTime time = DateTime.Now;
                do
                {
                    Thread.Sleep(100);
                    if (!(string.IsNullOrEmpty(Buffer)))
                    {
                        _ClosePort();
                        return true;
                    }
                }
                while ((DateTime.Now - time).TotalSeconds < 4);
            }
            catch {}
            _ClosePort();
            return false;
        }

        /// Disposes the multimeter, closing the Com Port
        public void Dispose() { Close(); }

        void _OpenPort()
        {
            // Reopening tears down the existing port and listener first, so two threads never read
            // the same port.
            if (_port != null)
                _ClosePort();
            try
            {
                // Uses 7 data bits, odd parity and one stop bit, with lines ending at CR LF. A
                // read that waits over 4 seconds throws a TimeoutException, which the listener
                // reports before it keeps looping.
                _port = new SerialPort(ComPort, Baud, Parity.Odd, 7, StopBits.One);
                _port.DtrEnable = true;
                _port.NewLine = "\r\n";
                _port.ReadTimeout = 4000;
                _port.Open();
            }
            catch (Exception ex)
            {
                if (OnErrorEvent != null)
                    OnErrorEvent.Invoke(this, ex.Message);
                return;
            }
            // Reached only when the port opened; on failure no listener thread starts.
            _isRunning = true;
            _listenThread = new Thread(_Listener);
            _listenThread.Start();
        }

        void _ClosePort()
        {
            // Cleared before the port closes so the listener drops out of its loop and stops
            // raising updates.
            _isRunning = false;
            try
            {
                if (_port != null)
                {
                    if (_port.IsOpen)
                        _port.Close();
                    Thread.Sleep(100);//allow time for port to be closed
                    _port = null;
                }
            }
            catch { }
            _isRunning = false;
            DateTime time = DateTime.Now;
            // Waits up to 2 seconds for the listener to finish its current pass, and always sleeps
            // at least once.
            do
            {
                Thread.Sleep(10);
                Thread.Yield();
            }
            while ((_inLoop) && ((DateTime.Now - time).TotalSeconds < 2));
            try
            {
                // Only a listener still inside its loop after the wait is aborted.
                if ((_listenThread != null) && (_inLoop))
                    _listenThread.Abort();
            }
            catch { }
            _listenThread = null;
            // An aborted listener never clears the flag itself, so it is reset here for the next
            // open.
            _inLoop = false;
        }

        void _Listener()
        {
            _inLoop = true;
            do
            {
                if (_port == null || !_port.IsOpen)
                    break;
                try
                {
                    if (_port != null)
                    {
                        if (_port.IsOpen)
                        {
                            Buffer = _port.ReadLine();
                            
                            UpdateValue(Buffer);

                            // Local copy, so an unsubscribe on another thread between the check
                            // and the call cannot leave a null delegate.
                            UpdateReceived copyUpdate = OnUpdateReceived;
                            // No update is raised once closing has begun.
                            if ((copyUpdate != null) && (_isRunning))
                            {
                                copyUpdate.Invoke(this);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Timeouts and malformed lines are reported, and the loop continues with the
                    // next line; a read that fails because closing has begun is not reported.
                    if ((OnErrorEvent != null) && (_isRunning))
                        OnErrorEvent.Invoke(this, ex.Message);
                }
            }
            while (_isRunning);
            _inLoop = false;
        }

        /// <summary>
        /// Throws IndexOutOfRangeException for fewer than twelve fields and FormatException for a
        /// non-hex field, and the listener reports both. No property is assigned before the digits
        /// parse, so a bad line leaves all properties unchanged.
        /// </summary>
        void UpdateValue(string Buffer)
        {
            string[] arr = Buffer.Split('-');

            byte val_0 = byte.Parse(arr[0], System.Globalization.NumberStyles.HexNumber);
            byte val_1 = byte.Parse(arr[1], System.Globalization.NumberStyles.HexNumber);
            byte val_2 = byte.Parse(arr[2], System.Globalization.NumberStyles.HexNumber);
            byte val_3 = byte.Parse(arr[3], System.Globalization.NumberStyles.HexNumber);
            byte val_4 = byte.Parse(arr[4], System.Globalization.NumberStyles.HexNumber);
            //val 5 is not used
            byte val_6 = byte.Parse(arr[6], System.Globalization.NumberStyles.HexNumber);
            byte val_7 = byte.Parse(arr[7], System.Globalization.NumberStyles.HexNumber);
            byte val_8 = byte.Parse(arr[8], System.Globalization.NumberStyles.HexNumber);
            byte val_9 = byte.Parse(arr[9], System.Globalization.NumberStyles.HexNumber);
            byte val_10 = byte.Parse(arr[10], System.Globalization.NumberStyles.HexNumber);
            byte val_11 = byte.Parse(arr[11], System.Globalization.NumberStyles.HexNumber);

            // Fields 1 to 4 are ASCII character codes joined into a four-character number; for
            // example 31-32-33-34 gives 1234.
            double val = double.Parse(string.Format("{0}{1}{2}{3}",
                (char)val_1, (char)val_2, (char)val_3, (char)val_4));

            // Field 6 places the decimal point, so with 0x32 the 1234 above becomes 12.34. Any
            // other value leaves the number unscaled.
            switch (val_6)
            {
                case 0x30:
                    break;
                case 0x31:
                    val /= 1000f;
                    break;
                case 0x32:
                    val /= 100f;
                    break;
                case 0x33:
                    val /= 10f;
                    break;
            }

            // Field 0 is the sign: 0x2D ('-') negates the reading.
            if (val_0 == 0x2d)
                val *= -1f;

            IsHold = Common.GetBit(val_7, 1);
            IsRelativeMode = Common.GetBit(val_7, 2);
            VoltageType = (Common.GetBit(val_7, 3) ? VoltageTypeEnum.DC : VoltageTypeEnum.AC);
            RangeMode = (Common.GetBit(val_7, 5) ? RangeModeEnum.Auto : RangeModeEnum.Manual);
            IsBatteryWarn = Common.GetBit(val_8, 2);


            // Only the first set prefix bit applies, checked in this order; with field 9 bit 6
            // set, 12.34 becomes 0.01234.
            if (Common.GetBit(val_8, 1))
                val *= 0.000000001;
            else if (Common.GetBit(val_9, 7))
                val *= 0.000001;
            else if (Common.GetBit(val_9, 6))
                val *= 0.001;
            else if (Common.GetBit(val_9, 5))
                val *= 1000;
            else if (Common.GetBit(val_9, 4))
                val *= 1000000;


            // The first matching bit wins. FreqMode changes only for the two frequency modes, and
            // with no bit set Mode keeps its previous value.
            if (Common.GetBit(val_9, 2))
                Mode = ModeEnum.Diode;
            else if (Common.GetBit(val_9, 3))
                Mode = ModeEnum.Continuity;
            else if (Common.GetBit(val_9, 1))
            {   Mode = ModeEnum.Frequency; FreqMode = FreqModeEnum.Duty;   }
            else if (Common.GetBit(val_10, 7))
                Mode = ModeEnum.Voltage;
            else if (Common.GetBit(val_10, 6))
                Mode = ModeEnum.Current;
            else if (Common.GetBit(val_10, 5))
                Mode = ModeEnum.Resistance;
            else if (Common.GetBit(val_10, 4))
                Mode = ModeEnum.Inductance;
            else if (Common.GetBit(val_10, 3))
            {   Mode = ModeEnum.Frequency; FreqMode = FreqModeEnum.Frequency;   }
            else if (Common.GetBit(val_10, 2))
                Mode = ModeEnum.Capacitance;
            else if (Common.GetBit(val_10, 1))
            {
                Mode = ModeEnum.Temperature;
            }
            else if (Common.GetBit(val_10, 0))
            {
                Mode = ModeEnum.Temperature;
            }

            // Value is written last, after sign and scaling.
            Value = val;
        }
    }
}
