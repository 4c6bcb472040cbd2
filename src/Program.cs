/*
 * Enables visual styles and runs the main form on a single-threaded apartment thread until the
 * form closes.
 */
using System;
using System.Windows.Forms;

namespace DfliConv2Gui
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FrmMain());
		}
	}
}
