/*
 * Wraps the IDMM reader that Reader.GetMeter returns for a model, port and speed. Each update from
 * the reader is raised again as OnDataEvent with this Meter as sender, and the reader's errors are
 * logged under the meter's name. Save and Load store the five settings as XML attributes. Key is
 * saved too, so a reloaded meter keeps the key that triggers refer to.
 */
using System;
using System.Globalization;
using System.Xml;
using DataReader;
using Utils;

namespace Meters
{
	public delegate void DataEvent(object sender);

	/// <summary>
	/// One configured meter: its model, port and speed, and the reader that Reader.GetMeter gives
	/// for them. Each reading is passed on through OnDataEvent with the meter as sender.
	/// </summary>
	public class Meter
	{
		private readonly IDMM _dmm;

		public string Model { get; private set; }
		public string ComPort { get; private set; }
		public int Baud { get; private set; }
		public string Name { get; private set; }
		public string Key { get; private set; }

		public event DataEvent OnDataEvent;

		/// <summary>
		/// A new meter gets a fresh key of 32 hex digits (GUID "N" format, no hyphens).
		/// </summary>
		public Meter(string model, string comPort, int baud, string name)
			: this(model, comPort, baud, name, Guid.NewGuid().ToString("N"))
		{
		}

		private Meter(string model, string comPort, int baud, string name, string key)
		{
			Model = model;
			ComPort = comPort;
			Baud = baud;
			Name = name;
			Key = key;
			// The reader is created here, so every Meter has one, including one made only for a
			// test.
			_dmm = Reader.GetMeter(model, comPort, baud);
			_dmm.Model = model;
			_dmm.Key = key;
			_dmm.SetName(name);
			_dmm.OnUpdateReceived += _dmm_OnUpdateReceived;
			_dmm.OnErrorEvent += _dmm_OnErrorEvent;
		}

		public double Value { get { return _dmm.Value; } }
		public ModeEnum Mode { get { return _dmm.Mode; } }
		public FreqModeEnum FreqMode { get { return _dmm.FreqMode; } }

		/// <summary>
		/// The short text shown after the unit: AC or DC for voltage and current.
		/// </summary>
		public string OptionString
		{
			get
			{
				if (Mode == ModeEnum.Voltage || Mode == ModeEnum.Current)
					return _dmm.VoltageType.ToString();
				return string.Empty;
			}
		}

		public bool Test()
		{
			return _dmm.Test();
		}

		public void Open()
		{
			try
			{
				// An exception from opening goes to the log under the meter's name and does not
				// reach the caller.
				_dmm.Open();
			}
			catch (Exception ex)
			{
				_dmm_OnErrorEvent(_dmm, ex.Message);
			}
		}

		public void Close()
		{
			_dmm.Close();
		}

		public XmlElement Save(XmlDocument doc)
		{
			XmlElement e = doc.CreateElement("Meter");
			e.SetAttribute("Key", Key);
			e.SetAttribute("Model", Model);
			e.SetAttribute("ComPort", ComPort);
			// Invariant culture lets Load parse the speed back the same way in any culture.
			e.SetAttribute("Baud", Baud.ToString(CultureInfo.InvariantCulture));
			e.SetAttribute("Name", Name);
			return e;
		}

		public static Meter Load(XmlElement e)
		{
			// A missing attribute reads as an empty string, and int.Parse throws on an empty or
			// non-numeric Baud.
			return new Meter(e.GetAttribute("Model"), e.GetAttribute("ComPort"),
				int.Parse(e.GetAttribute("Baud"), CultureInfo.InvariantCulture), e.GetAttribute("Name"), e.GetAttribute("Key"));
		}

		void _dmm_OnUpdateReceived(object sender)
		{
			DataEvent copy = OnDataEvent;
			if (copy != null)
				copy(this);
		}

		void _dmm_OnErrorEvent(object sender, string ErrorMessage)
		{
			Global.Instance.AddLog(string.Format("{0}: {1}", Name, ErrorMessage));
		}
	}
}
