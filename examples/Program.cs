using System;

namespace Examples {
	// Plays the caller or host of the library and plug-in parts: Examples.exe <part> [inputs]
	static class Program {
		[STAThread]
		static int Main(string[] args) {
			string part = args.Length > 0 ? args[0] : "";
			string[] inputs = new string[Math.Max(0, args.Length - 1)];
			Array.Copy(args, 1, inputs, 0, inputs.Length);
			switch(part) {
				case "printing": return PrintingExample.Run(inputs);
				default:
					Console.Error.WriteLine("usage: Examples.exe <part> [inputs]");
					return 2;
			}
		}
	}
}
