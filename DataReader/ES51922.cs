/*
 * Reads a multimeter over a serial port set to odd parity, 7 data bits and one stop bit, and turns
 * each CRLF-terminated line into a reading and status flags. Open or Test calls _OpenPort, which
 * opens the port and starts a background thread running _Listener. The listener stores each line
 * in Buffer, decodes it with UpdateValue, then raises OnUpdateReceived. _ClosePort clears
 * _isRunning, closes the port, waits up to 2 seconds for _inLoop to drop, and aborts the thread if
 * it has not. Close, Dispose and the finalizer all end in _ClosePort.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using Utils;

namespace DataReader
{
    /// <summary>
    /// All reading properties below are written by the listener thread, so callers see them change
    /// asynchronously between updates.
    /// </summary>
    internal class ES51922 : IDMM, IDisposable
    {
        /// Gets or sets the Com Port to connect to
        public string ComPort { get; set; }
        /// Gets or sets the Baud Rate to connect to
        public int Baud { get; set; }
        /// Gets or sets the model name
        public string Model { get; set; }
        /// Gets the status of the HOLD switch
        public bool IsHold { get; private set; }
        /// Gets the battery low status
        public bool IsBatteryWarn { get; private set; }
        /// Gets the relative status
        public bool IsRelativeMode { get; private set; }
        /// Gets the parsed value from the multimeter including multiplier and mode considered
        public double Value { get; private set; }
        /// Gets the raw value from the multimeter without multiplier considered
        public double RawValue { get; private set; }
        /// Gets the multiplier in effect
        public double Multiplier { get; private set; }
        /// Gets or sets the name
        public string Name { get; set; }
        /// Gets or sets an alphanumeric key
        public string Key { get; set; }
        /// Gets or sets the raw output from the multimeter
        public string Buffer { get; private set; }
        /// <summary>
        /// Comes from byte 6 of each line, but becomes Frequency whenever bit 0 of byte 10 is set.
        /// </summary>
        public ModeEnum Mode { get; private set; }
        /// <summary>
        /// Comes from the same bit of byte 7 that selects Fahrenheit in temperature mode.
        /// </summary>
        public FreqModeEnum FreqMode { get; private set; }
        /// <summary>
        /// Keeps its previous value when neither the DC bit 0x08 nor the AC bit 0x04 of byte 10 is
        /// set.
        /// </summary>
        public VoltageTypeEnum VoltageType { get; private set; }
        public RangeModeEnum RangeMode { get; private set; }
        public LevelEnum Level { get; private set; }
        /// <summary>
        /// Keeps its previous value when neither the Max nor the Min bit of byte 9 is set.
        /// </summary>
        public PeakEnum Peak { get; private set; }
        /// <summary>
        /// Only updated while the meter reports temperature mode.
        /// </summary>
        public TempModeEnum TempMode { get; private set; }
        /// <summary>
        /// Raised on the listener thread, so handlers do not run on the thread that called Open.
        /// </summary>
        public event UpdateReceived OnUpdateReceived;
        /// <summary>
        /// Receives port-open failures and every exception from reading or decoding a line.
        /// </summary>
        public event ErrorEvent OnErrorEvent;

        /// <summary>
        /// Replaced on each open and set to null by _ClosePort.
        /// </summary>
        SerialPort _port;
        Thread _listenThread;
        /// <summary>
        /// True while _Listener is inside its loop; _ClosePort waits on it before deciding to
        /// abort.
        /// </summary>
        bool _inLoop;
        /// <summary>
        /// Loop condition for _Listener; while false, update and error events are suppressed.
        /// </summary>
        bool _isRunning;
        /// ES51922 Multimeter constructor
        /// <param name="ComPort">The comm port to connect to</param>
        /// <param name="Baud">The Baud rate to connect at</param>
        public ES51922(string ComPort, int Baud)
        {
            // Does not touch the port; nothing is read until Open or Test.
            this.ComPort = ComPort;
            this.Baud = Baud;
        }

        /// Destructor
        ~ES51922()
        {
            // Runs the full close path, including its sleeps, on the finalizer thread.
            Close();
        }
        /// Opens the Com Port
        public void Open()
        {
            // Only the settings are validated here; a failure to open the port itself is reported
            // through OnErrorEvent, not thrown, because _OpenPort catches it.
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
            // Mode, RawValue, Multiplier and the other flags keep their last decoded values.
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
            // Returns true as soon as a new line has been stored within 4 seconds, and the port is
            // closed on every path.
            try
            {
                // Cleared first so that any non-empty value seen afterwards must come from a line
                // read after this point.
                Buffer = string.Empty;
                // If opening fails, no listener starts, Buffer stays empty and the loop runs the
                // full 4 seconds before returning false.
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
            catch { }
            _ClosePort();
            return false;
        }

        void _OpenPort()
        {
            // Closing any previous port and listener first keeps a single listener reading at a
            // time.
            if (_port != null)
                _ClosePort();
            try
            {
                _port = new SerialPort(ComPort, Baud, Parity.Odd, 7, StopBits.One);
                _port.DtrEnable = true;
                _port.NewLine = "\r\n";
                // ReadLine throws a TimeoutException after 4 seconds without a full line; the
                // listener reports it and keeps looping.
                _port.ReadTimeout = 4000;
                _port.Open();
            }
            catch (Exception ex)
            {
                if (OnErrorEvent != null)
                    OnErrorEvent.Invoke(this, ex.Message);
                // Returning here leaves no listener thread running.
                return;
            }
            // Must be set before the thread starts, or the listener's do-while would end after its
            // first pass.
            _isRunning = true;
            _listenThread = new Thread(_Listener);
            _listenThread.Start();
        }

        void _ClosePort()
        {
            // Cleared before the port is closed, so the read that fails because of the close is
            // not reported and the loop ends.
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
            // Then polls every 10 ms, for at most 2 seconds, for _Listener to leave its loop.
            _isRunning = false;
            DateTime time = DateTime.Now;
            do
            {
                Thread.Sleep(10);
                Thread.Yield();
            }
            while ((_inLoop) && ((DateTime.Now - time).TotalSeconds < 2));
            try
            {
                // Abort is only reached when the listener is still inside its loop after the wait;
                // any exception it throws is swallowed.
                if ((_listenThread != null) && (_inLoop))
                    _listenThread.Abort();
            }
            catch { }
            // Reset so the next _OpenPort starts from a clean state.
            _listenThread = null;
            _inLoop = false;
        }

        void _Listener()
        {
            _inLoop = true;
            do
            {
                // Ends the loop at once when the port was closed or set to null by _ClosePort.
                if (_port == null || !_port.IsOpen)
                    break;

                try
                {
                    if (_port != null)
                    {
                        if (_port.IsOpen)
                        {
                            // Stored before decoding, so Test succeeds even if UpdateValue then
                            // throws on this line.
                            Buffer = _port.ReadLine();
                            
                            UpdateValue(Buffer);

                            // Copying the delegate keeps a handler that unsubscribes between the
                            // check and the call from causing a null reference.
                            UpdateReceived copyUpdate = OnUpdateReceived;
                            if ((copyUpdate != null) && (_isRunning))
                            {
                                copyUpdate.Invoke(this);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Decoding errors such as an unknown mode byte or unparsable digits are
                    // reported here, and the loop goes on with the next line.
                    if ((OnErrorEvent != null) && (_isRunning))
                        OnErrorEvent.Invoke(this, ex.Message);
                }
            }
            while (_isRunning);
            _inLoop = false;
        }

        void UpdateValue(string buf)
        {
            // Lines shorter than 12 characters are ignored and leave every property unchanged.
            if (!(string.IsNullOrEmpty(buf)) && buf.Length >= 12)
            {
                // Converts the characters to bytes so that status flags can be tested with bit
                // masks.
                byte[] chars = Encoding.Default.GetBytes(buf);

                byte val_0 = chars[0];
                //unused Byte 1-5
                byte val_6 = chars[6];
                byte val_7 = chars[7];
                byte val_8 = chars[8];
                byte val_9 = chars[9];
                byte val_10 = chars[10];
                byte val_11 = chars[11];

                IsBatteryWarn = (chars[7] & 0x02) > 0;
                
                IsRelativeMode = (chars[8] & 0x02) > 0;

                IsHold = (chars[11] & 0x02) > 0;//(HOLD)

                // Characters 1 to 5 are the digits; for example "01234" parses as 1234, and the
                // range multiplier below scales it.
                Value = double.Parse(buf.Substring(1, 5));
                
                // The reading is negated when Common.GetBit reports bit 2 of byte 7.
                if (Common.GetBit(val_7, 2))
                    Value *= -1;
                
                // Taken after the sign but before temperature conversion and the range multiplier.
                RawValue = Value;

                //AC or DC
                if ((chars[10] & 0x08) != 0)
                    VoltageType = VoltageTypeEnum.DC;
                else if ((chars[10] & 0x04) != 0)
                    VoltageType = VoltageTypeEnum.AC;
                //AUTO/MANUAL
                RangeMode = ((chars[10] & 0x02) != 0)? RangeModeEnum.Auto: RangeModeEnum.Manual;
                //LEVEL
                if ((chars[7] & 0x01) != 0)
                    Level = LevelEnum.OL;
                else if ((chars[9] & 0x08) != 0)
                    Level = LevelEnum.UL;
                else
                    Level = LevelEnum.Normal;
                //PEAK
                if ((chars[9] & 0x04) != 0)//MAX
                    Peak = PeakEnum.Max;
                else if ((chars[9] & 0x02) != 0)//Min
                    Peak = PeakEnum.Min;


                System.Diagnostics.Debug.WriteLine("{0}:{1}:{2}:{3}:{4}:{5}:{6}",
                        val_0,val_6,val_7,val_8,val_9,val_10,val_11);

                FreqMode = Common.GetBit(val_7, 3) ? FreqModeEnum.Frequency : FreqModeEnum.Duty;

                // Stays 1 for continuity, temperature and byte 6 equal to 0x39, so Value is left
                // as parsed.
                double multiply = 1;

                // Byte 6 selects the function and the character in byte 0 selects the range scale.
                // For example, voltage with range '1' and digits "01234" gives 1234 × 1E-3 =
                // 1.234.
                switch (chars[6])
                {
                    case 0x31://Diode
                        Mode = ModeEnum.Diode;
                        switch ((char)chars[0])
                        {
                            case '0': multiply = 0.01; break;
                            case '1': multiply = 0.1; break;
                            case '2': multiply = 1; break;
                            case '3': multiply = 10; break;
                            case '4': multiply = 100; break;
                            case '5': multiply = 1000; break;
                            case '6': multiply = 10000; break;
                            default: throw new ApplicationException("Invalid Resistance Multiplier");
                        }
                        break;
                    case 0x32://Frequency
                        Mode = ModeEnum.Frequency;
                        switch ((char)chars[0])
                        {
                            case '0': multiply = 0.01; break;
                            case '1': multiply = 0.1; break;
                            // The frequency table has no entry for range '2', so that range
                            // throws.
                            case '3': multiply = 1; break;
                            case '4': multiply = 10; break;
                            case '5': multiply = 100; break;
                            case '6': multiply = 1000; break;
                            case '7': multiply = 10000; break;
                            default: throw new ApplicationException("Invalid Frequency Multiplier");
                        }
                        break;
                    case 0x33://Resistance
                        Mode = ModeEnum.Resistance;
                        switch ((char)chars[0])
                        {
                            case '0': multiply = 0.01; break;
                            case '1': multiply = 0.1; break;
                            case '2': multiply = 1f; break;
                            case '3': multiply = 10f; break;
                            case '4': multiply = 100f; break;
                            case '5': multiply = 1000f; break;
                            case '6': multiply = 10000f; break;
                            default: throw new ApplicationException("Invalid Resistance Multiplier");
                        }
                        break;
                    case 0x35://Continuity
                        Mode = ModeEnum.Continuity;
                        break;
                    case 0x36://Capacitance
                        Mode = ModeEnum.Capacitance;
                        switch ((char)chars[0])
                        {
                            case '0': multiply = 1E-12; break;//pF
                            case '1': multiply = 1E-11; break;
                            case '2': multiply = 1E-10; break;
                            case '3': multiply = 1E-9; break;
                            case '4': multiply = 1E-8; break;
                            case '5': multiply = 1E-7; break;
                            case '6': multiply = 1E-6; break;
                            case '7': multiply = 1E-5; break;
                            default: throw new ApplicationException("Invalid Capacitance Multiplier");
                        }
                        break;
                    case 0x3b://Voltage
                        Mode = ModeEnum.Voltage;
                        switch ((char)chars[0])
                        {
                            case '0': multiply = 1E-4; break;
                            case '1': multiply = 1E-3; break;
                            case '2': multiply = 1E-2; break;
                            case '3': multiply = 1E-1; break;
                            case '4': multiply = 1E-5; break;
                            default: throw new ApplicationException("Invalid Voltage Multiplier");
                        }
                        break;
                    case 0x30://Current (Micro Amps)
                        Mode = ModeEnum.Current;
                        switch ((char)chars[0])
                        {
                            case '0': multiply = 1E-3; break;
                            case '1': multiply = 1E-2; break;
                            default: throw new ApplicationException("Invalid Current Multiplier");
                        }
                        break;
                    case 0x3d://Current (mA)
                        Mode = ModeEnum.Current;
                        switch ((char)chars[0])
                        {
                            case '0': multiply = 1E-8; break;
                            case '1': multiply = 1E-7; break;
                            default: throw new ApplicationException("Invalid Current Multiplier");
                        }
                        break;
                    case 0x3f://Current (A)
                        Mode = ModeEnum.Current;
                        switch ((char)chars[0])
                        {
                            case '0': multiply = 1E-6; break;
                            case '1': multiply = 1E-5; break;
                            default: throw new ApplicationException("Invalid Current Multiplier");
                        }
                        break;
                    // Accepted without changing Mode, the temperature fields or the multiplier.
                    case 0x39:
                        break;
                    case 0x34://Temperature
                        Mode = ModeEnum.Temperature;
                        TempMode = (Common.GetBit(val_7, 3) ? TempModeEnum.Fahrenheit : TempModeEnum.Celsius);
                        if (TempMode == TempModeEnum.Fahrenheit)
                            Value = Common.ConvertCelsiusToFahrenheit(Value);
                        break;
                    default:
                        // When any of the switch's throws fires, the flags, Value and RawValue are
                        // already updated but Multiplier keeps its previous value.
                        throw new ApplicationException("Invalid Multimeter Mode");
                }

                // Applied after the switch, so the frequency flag overrides Mode while the
                // multiplier chosen from byte 6 still applies.
                if (Common.GetBit(val_10, 0))
                    Mode = ModeEnum.Frequency;

                Value *= multiply;
                Multiplier = multiply;
            }
        }

        /// <summary>
        /// Same as Close; the finalizer will still call Close again later, and _ClosePort handles a
        /// port that is already null.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
