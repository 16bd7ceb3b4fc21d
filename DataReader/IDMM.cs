using System;
using System.Linq;

namespace DataReader
{
	/// <summary>
	/// Provides a Consistant Interface between Various meters.  
	/// </summary>
	public interface IDMM : IDisposable
	{
		/// <summary>
		/// The name of the Comm Port being used for this module, in the form of "COMn" where 'n' is the numer.
		/// </summary>
		string ComPort { get; set; }

		/// <summary>
		/// The Baud Rate being used for this module
		/// </summary>
		int Baud { get; set; }

		/// <summary>
		/// The Specific Model being used.  This will be assigned by the desired plugin.
		/// </summary>
		string Model { get; set; }

		/// <summary>
		/// THe value Returned from the DMM
		/// </summary>
		double Value { get; }

		/// <summary>
		/// The value without a multiplier (eg: Grounded)
		/// </summary>
		double RawValue { get; }

		/// <summary>
		/// Specific to FreqMode
		/// </summary>
		FreqModeEnum FreqMode { get; }

		/// <summary>
		/// Specific, but not yet implemented in FS9922.
		/// </summary>
		RangeModeEnum RangeMode { get; }

		/// <summary>
		/// The Multiplier that can be applied to obtain the actual value.  Seldom implmemented correctly.
		/// </summary>
		double Multiplier { get; }

		/// <summary>
		/// The mode that the meter is in
		/// </summary>
		ModeEnum Mode { get; }

		/// <summary>
		/// Obvious
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Can Be used to key results
		/// </summary>
		string Key { get; set; }

		/// <summary>
		/// The (optional) user to type in the name of the multimeter.  Basically, a label.
		/// </summary>
		/// <param name="Name"></param>
		void SetName(string Name);

		/// <summary>
		/// True if HOLD is On
		/// </summary>
		bool IsHold { get; }

		/// <summary>
		/// Specific to ES51922
		/// </summary>
		TempModeEnum TempMode { get; }

		/// <summary>
		/// Specific to ES51922
		/// </summary>
		VoltageTypeEnum VoltageType { get; }

		/// <summary>
		/// Specifici to FS9922
		/// </summary>
		PeakEnum Peak { get; }

		/// <summary>
		/// Specific to FS9922
		/// </summary>
		bool IsBatteryWarn { get; }

		/// <summary>
		/// Specific to FS9922, AKA ATM
		/// </summary>
		bool IsRelativeMode { get; }

		/// <summary>
		/// Specific to FS9922
		/// For normal mode, it is output in the format specified, as text. 
		/// For the overload flag ("OL"), it is output as "Positive infinity"
		/// For the negative no-load flag ("-OL"), it is outpt as "Negative infinity"
		/// </summary>
		LevelEnum Level { get; }

		/// <summary>
		/// Runs a quick test to determine if the appropriate meter is being capture for the desired plugin
		/// </summary>
		bool Test();

		/// <summary>
		/// Open the appropriate ComPort, if it is a ComPort based Model
		/// </summary>
		void Open();
		/// <summary>
		/// Close the appropriate ComPort, if it is a ComPort based Model
		/// </summary>
		void Close();

		/// <summary>
		/// Clears the update buffer.
		/// </summary>
		void Clear();

		/// <summary>
		/// Event to keep informed on the UI
		/// </summary>
		event UpdateReceived OnUpdateReceived;

		/// <summary>
		/// Event to keep informed of the UI
		/// </summary>
		event ErrorEvent OnErrorEvent;
	}

	/// <summary>
	/// Auto or manual ranging as reported by the meter.
	/// </summary>
	public enum RangeModeEnum
	{
		Auto, 
		Manual
	}

	/// <summary>
	/// Whether a frequency reading shows the duty cycle or the frequency itself.
	/// </summary>
	public enum FreqModeEnum
	{
		Duty,
		Frequency
	}

	/// <summary>
	/// Temperature unit reported by ES51922 meters.
	/// </summary>
	public enum TempModeEnum
	{
		Celsius,
		Fahrenheit,
	}



	/// <summary>
	/// Which extreme is held while peak capture is active on FS9922 meters.
	/// </summary>
	public enum PeakEnum
	{
		Max,
		Min
	}

	/// <summary>
	/// Whether the voltage being measured is AC or DC.
	/// </summary>
	public enum VoltageTypeEnum
	{
		AC,
		DC
	}

	/// <summary>
	/// OL and UL stand for the positive and negative overload flags; in those states the reading is
	/// reported as positive or negative infinity instead of a normal value.
	/// </summary>
	public enum LevelEnum
	{
		/// <summary>
		/// Overload flag
		/// </summary>
		OL,
		/// <summary>
		/// Normal
		/// </summary>
		Normal,
		/// <summary>
		/// Negative overload flag
		/// </summary>
		UL
	}

	/// <summary>
	/// NA is the first member and so the default value, used when no known mode applies.
	/// </summary>
	public enum ModeEnum
	{
		NA,
		Voltage,
		Current,
		Resistance,
		Diode,
		Frequency,
		Capacitance,
		Inductance,
		Continuity,
		Temperature,
	}

	/// <summary>
	/// Raised when a new reading is available; the sender is the meter, and its properties hold the
	/// values.
	/// </summary>
	public delegate void UpdateReceived(object sender);

	/// <summary>
	/// Raised with a text message when reading from the meter fails, so the UI can show it.
	/// </summary>
	public delegate void ErrorEvent(object sender, string ErrorMessage);
}
