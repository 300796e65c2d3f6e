/*
 * Runs the example chosen by the first argument, passes the remaining arguments to it as inputs
 * and returns its exit code; an unrecognised part prints usage and returns 2.
 */
using System;

namespace Examples {
	// Plays the caller or host of the library and plug-in parts: Examples.exe <part> [inputs]
	static class Program {
		[STAThread]
		static int Main(string[] args) {
			string part = args.Length > 0 ? args[0] : "";
			// For "grid a b", part is "grid" and inputs is {a, b}.
			string[] inputs = new string[Math.Max(0, args.Length - 1)];
			Array.Copy(args, 1, inputs, 0, inputs.Length);
			switch(part) {
				case "delphi": return DelphiExample.Run(inputs);
				case "navbar": return NavBarExample.Run(inputs);
				case "bars": return BarsExample.Run(inputs);
				case "install": return InstallExample.Run(inputs);
				case "grid": return GridExample.Run(inputs);
				case "scheduler": return SchedulerExample.Run(inputs);
				case "outlook": return OutlookExample.Run(inputs);
				case "printing": return PrintingExample.Run(inputs);
				default:
					Console.Error.WriteLine("usage: Examples.exe <part> [inputs]");
					return 2;
			}
		}
	}
}
