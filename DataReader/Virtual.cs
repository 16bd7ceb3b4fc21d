/*
 * Simulates a meter with no port. Open starts a thread-pool timer, and each tick sets Value from
 * the time of day and raises OnUpdateReceived with this object as sender. Close disposes the
 * timer. Open calls Close first, so opening twice leaves one timer running. The mode, range and
 * flag properties are fixed and report a DC voltage reading on auto range.
 */
using System;
using System.Threading;

namespace DataReader
{
    /// <summary>
    /// A meter with no port: while open it reads a slow sine wave of a few volts DC, computed from
    /// the time, about twice a second.
    /// </summary>
    internal class Virtual : IDMM, IDisposable
    {
        public string ComPort { get; set; }
        public int Baud { get; set; }
        public string Model { get; set; }
        public double Value { get; private set; }
        public double RawValue { get { return Value; } }
        public FreqModeEnum FreqMode { get { return FreqModeEnum.Frequency; } }
        public RangeModeEnum RangeMode { get { return RangeModeEnum.Auto; } }
        public double Multiplier { get { return 1; } }
        public ModeEnum Mode { get { return ModeEnum.Voltage; } }
        public string Name { get; private set; }
        public string Key { get; set; }
        public bool IsHold { get { return false; } }
        public TempModeEnum TempMode { get { return TempModeEnum.Celsius; } }
        public VoltageTypeEnum VoltageType { get { return VoltageTypeEnum.DC; } }
        public PeakEnum Peak { get { return PeakEnum.Max; } }
        public bool IsBatteryWarn { get { return false; } }
        public bool IsRelativeMode { get { return false; } }
        public LevelEnum Level { get { return LevelEnum.Normal; } }
        public event UpdateReceived OnUpdateReceived;
        public event ErrorEvent OnErrorEvent;

        Timer _timer;

        public void SetName(string Name)
        {
            this.Name = Name;
        }

        public bool Test()
        {
            return true;
        }

        public void Open()
        {
            // Stops any earlier timer before starting a new one.
            Close();
            // A due time of 0 gives the first reading at once; after that one comes every 500 ms,
            // on thread-pool threads.
            _timer = new Timer(_Tick, null, 0, 500);
        }

        public void Close()
        {
            if (_timer != null)
                _timer.Dispose();
            _timer = null;
        }

        public void Clear()
        {
            // Clear raises no update, and while the meter is open the next tick overwrites the
            // zero.
            Value = 0;
        }

        void _Tick(object state)
        {
            // One period every 20 seconds, between -3 V and 3 V.
            double seconds = DateTime.Now.TimeOfDay.TotalSeconds;
            // TimeOfDay counts the seconds since midnight. At 00:00:05 this gives 3·sin(π/2) = 3;
            // at 00:00:02.5 it gives 3·sin(π/4) = 2.1213 after rounding to four decimals.
            Value = Math.Round(3 * Math.Sin(seconds * Math.PI / 10), 4);
            // Copies the delegate so that a handler removed on another thread between the check
            // and the call cannot leave it null.
            UpdateReceived copyUpdate = OnUpdateReceived;
            if (copyUpdate != null)
                copyUpdate.Invoke(this);
        }

        public void Dispose()
        {
            Close();
        }
    }
}
