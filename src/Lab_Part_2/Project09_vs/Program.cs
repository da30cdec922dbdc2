/*
 * Starts the app by enabling visual styles and running Form1 until its window closes, then returns
 * zero.
 */
using System;
using System.Windows.Forms;

namespace Project09
{
	internal static class Program
	{
		//APPLICATION ENTRY POINT
		[STAThread]
		private static int Main()
		{
			Application.EnableVisualStyles();
			Application.DoEvents();
			Application.Run(new Form1());
			return 0;
		}
	}
}
