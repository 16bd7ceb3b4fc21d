using System;

namespace Utils
{
	/// <summary>
	/// Bit, unit and SI prefix helpers shared by the meter readers and the gauges.
	/// </summary>
	public static class Common
	{
		/// <summary>
		/// Factors that bring a value into the range 1..1000 of its prefix, largest prefix first.
		/// </summary>
		private static readonly double[] _multipliers = new double[] { 1E-9, 1E-6, 1E-3, 1, 1E3, 1E6, 1E9, 1E12 };
		private static readonly string[] _prefixes = new string[] { "G", "M", "k", "", "m", "µ", "n", "p" };

		/// <summary>
		/// True when bit n of the byte is set, n counted from 0.
		/// </summary>
		public static bool GetBit(byte b, int bit)
		{
			return (b & (1 << bit)) != 0;
		}

		public static double ConvertCelsiusToFahrenheit(double celsius)
		{
			return celsius * 9 / 5 + 32;
		}

		/// <summary>
		/// The factor that brings the value into the range of its SI prefix: 0.0123 gives 1000
		/// (12.3 m) and 12300 gives 0.001 (12.3 k). Zero and values past the table give 1 or the
		/// outermost factor, never 0.
		/// </summary>
		public static double GetMultiplier(double value)
		{
			double abs = Math.Abs(value);
			if (abs == 0 || double.IsNaN(abs) || double.IsInfinity(abs))
				return 1;
			for (int i = 0; i < _multipliers.Length; i++)
				if (abs * _multipliers[i] >= 1)
					return _multipliers[i];
			return _multipliers[_multipliers.Length - 1];
		}

		public static double GetMultiplierValue(double value)
		{
			return value * GetMultiplier(value);
		}

		/// <summary>
		/// The prefix text of a unit scale, the inverse of GetMultiplier: 0.001 gives "m", 1000
		/// gives "k" and 1 gives "".
		/// </summary>
		public static string FormatUnitOnly(double unit)
		{
			for (int i = 0; i < _multipliers.Length; i++)
				if (Math.Abs(unit * _multipliers[i] - 1) < 1E-6)
					return _prefixes[i];
			return string.Empty;
		}

		/// <summary>
		/// The unit symbol of a ModeEnum name; a frequency reading in duty mode is a percentage.
		/// </summary>
		public static string GetModeSymbol(string mode, string freqMode)
		{
			switch (mode)
			{
				case "Voltage": return "V";
				case "Diode": return "V";
				case "Current": return "A";
				case "Resistance": return "Ω";
				case "Continuity": return "Ω";
				case "Frequency": return freqMode == "Duty" ? "%" : "Hz";
				case "Capacitance": return "F";
				case "Inductance": return "H";
				case "Temperature": return "°";
				default: return string.Empty;
			}
		}
	}
}
