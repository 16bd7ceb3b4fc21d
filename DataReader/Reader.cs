using System;
using System.Collections.Generic;
using System.Linq;

namespace DataReader
{
	/// <summary>
	/// Handles Selection of the appropriate Reader
	/// </summary>
	internal static class Reader
	{
		/// <summary>
		/// Contains information about the supported models, in partular the name of teh device, if it uses a serial port and what baud rate to use
		/// The order of items added to the lists indicates precidence if more that one device could be selected that matches the model name.  In other words
		/// ES51922 devices should be declared before FS9922DMM4 devices.
		/// Virtual devices should be decalred after 
		/// </summary>
		internal class SupportedModel
		{
			public bool IsSerialPort { get; set; }
			public string Model { get; set; }
			public int DefaultSpeed { get; set; }
			public string Series { get; set; }

			public override string ToString()
			{
				// Models without a series, such as the virtual one, show only the model name.
				if (string.IsNullOrEmpty(Series))
					return Model;
				return string.Format("{0} ({1})", Model, Series);
			}
		}

		private static readonly SupportedModel[] _ES51922Models = new SupportedModel[]
		{
			new SupportedModel
			{
				IsSerialPort=true,
				Model="Uni-T UT61E",
				DefaultSpeed=19200,
				Series="ES51922"
			}
		};

		private static readonly SupportedModel[] _FS9922DMM4Models = new SupportedModel[]
		{
			new SupportedModel
			{
				IsSerialPort=true,
				Model="Uni-T UT61A",
				DefaultSpeed=2400,	//Same as "M890A", but different protocol
				Series="FS9922DMM4"
			},
			new SupportedModel
			{
				IsSerialPort=true,
				Model="Uni-T UT61B",
				DefaultSpeed=2400,
				Series="FS9922DMM4"
			},
			new SupportedModel
			{
				IsSerialPort=true,
				Model="Uni-T UT61C",
				DefaultSpeed=2400,
				Series="FS9922DMM4"
			},
			new SupportedModel
			{
				IsSerialPort=true,
				Model="Uni-T UT61D",
				DefaultSpeed=2400,
				Series="FS9922DMM4"
			},
			new SupportedModel
			{
				IsSerialPort=true,
				Model="Uni-T UT60A",
				DefaultSpeed=2400,
				Series="FS9922DMM4"
			},
			new SupportedModel
			{
				IsSerialPort=true,
				Model="Uni-T UT60D",
				DefaultSpeed=2400,
				Series="FS9922DMM4"
			}
		};

		/// <summary>
		/// The virtual entry has no series or speed, so DefaultSpeed stays zero.
		/// </summary>
		private static readonly SupportedModel[] _VirtualModels = new SupportedModel[]
		{
			new SupportedModel
			{
				IsSerialPort=false,
				Model="Virtual",
			}
		};

		/// <summary>
		/// The default Supported Models Info
		/// </summary>
		public static SupportedModel[] SupportedModels
		{
			get
			{
				// A new list and array are built on every access, so callers may change the result
				// without touching the static tables.
				List<SupportedModel> models = new List<SupportedModel>();
				models.AddRange(_ES51922Models);
				models.AddRange(_FS9922DMM4Models);
				// Only the real devices are sorted by name; the virtual models are appended
				// afterwards so they always come last in the list shown to the user.
				models.Sort((a,b)=>a.Model.CompareTo(b.Model));	//Sort by Model Name
				models.AddRange(_VirtualModels);
				return models.ToArray();
			}
		}
		
		/// <summary>
		/// Iterates over the default supported models to find one that matches the name
		/// </summary>
		/// <param name="Model"></param>
		/// <returns></returns>
		public static SupportedModel GetModelInfo(string Model)
		{
			// Exact, case-sensitive match on the model name; returns null when nothing matches,
			// including a null Model.
			return SupportedModels.FirstOrDefault(a => a.Model.Equals(Model));
		}


		/// <summary>
		/// Gets the Appropriate Meter based on the Model name specified
		/// </summary>
		/// <param name="Model"></param>
		/// <returns></returns>
		public static IDMM GetMeter(string Model, string ComPort, int Baud)
		{
			// The groups are tested in a fixed order, ES51922 first, then Virtual, then
			// FS9922DMM4, and the first hit wins. The test is whether the stored name contains the
			// given text, so a partial name such as "UT61" matches the first ES51922 entry and
			// yields an ES51922 meter.
			if (_ES51922Models.FirstOrDefault(p => p.Model.Contains(Model)) != null)
				return new ES51922(ComPort, Baud);			
			if (_VirtualModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
				return new Virtual();
			if (_FS9922DMM4Models.FirstOrDefault(p => p.Model.Contains(Model)) != null)
				return new FS9922DMM4(ComPort, Baud);
			
			// Reached for any name that no group contains; a null Model throws from Contains
			// before this point.
			throw new ApplicationException("Uknown Model Name");
		}
	}
}
