using System;
using System.Windows.Forms;

namespace UltraDMM
{
	static class Program
	{
		/// <summary>
		/// Triggers listen to the meters before the main window loads the default workspace; the
		/// meters are closed when it ends, so that their listener threads stop.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Triggers.TriggerManager.Init();
			Application.Run(new frmMain());
			IO.ClearAll();
		}
	}
}
