/*
 * Entry point: turns on visual styles and runs Form1 on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace GadgetIDJ
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new Form1());
		}
	}
}
