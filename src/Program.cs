using System;
using System.Windows.Forms;

namespace MillingAdvisor
{
	internal static class Program
	{
		// The first argument names a job file, and "--no_ui" as the second computes it once
		// and exits; Form1 reads both.
		[STAThread]
		static void Main(String[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1(args));
		}
	}
}
