using System;
using System.Collections.Generic;

namespace Utils
{
	/// <summary>
	/// The program's log: meter errors, saves, loads and trigger trips, one timestamped line each.
	/// </summary>
	public class Global
	{
		public delegate void LogAdded(string line);

		public static readonly Global Instance = new Global();

		public event LogAdded OnLogAdded;

		private readonly List<string> _log = new List<string>();

		public string[] Log
		{
			get { lock (_log) return _log.ToArray(); }
		}

		public void AddLog(string message)
		{
			string line = string.Format("{0:HH:mm:ss} {1}", DateTime.Now, message);
			lock (_log)
				_log.Add(line);
			LogAdded copy = OnLogAdded;
			if (copy != null)
				copy(line);
		}
	}
}
