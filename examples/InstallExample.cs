/*
 * Runs the installers found in an assembly as installutil would, but against a scratch machine
 * inside the setup folder. Run parses slash switches into InstallContext parameters and treats the
 * remaining input as the assembly path. If the process environment doesn't already point the
 * registry and HOME into that folder, it relaunches itself with them and returns the child's exit
 * code. In the child, SetUpMachine writes the expected keys and a gacutil script, and every
 * RunInstaller(true) type is instantiated along with its nested installers. All of them share one
 * context and one state dictionary; afterwards the new setup log text and the resulting files, GAC
 * entries and registry values are printed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Examples {
	// Plays installutil for the setup installers (parts 002 and 015):
	//   install [/u | /rollback] /LogtoConsole=true /SetupFolder=<dir> [/NoVS=true] <assembly>
	// Everything lives under <dir>: a scratch registry (MONO_REGISTRY_PATH=<dir>/registry,
	// HOME=<dir>/home, so the process relaunches itself) holding the keys an installed Visual
	// Studio 7.1 (its DTE ProgID left out with /NoVS=true), the BDS 3.0 IDE and a .NET SDK would
	// have; the SDK's BIN/gacutil.exe runs the real gacutil on the GAC <dir>/gac.
	static class InstallExample {
		/// <summary>
		/// Holds flat pairs: an even index is a project key name, and the following odd index is
		/// the relative template folder for it. SetUpMachine steps through them by 2.
		/// </summary>
		static readonly string[] projects = {
			"{FAE04EC0-301F-11d3-BF4B-00C04F79EFBC}", @"VC#\CSharpProject",
			"{F184B08F-C81C-45f6-A57F-5ABD9991F28F}", @"Vb7\VBProject",
			"{E6FDF86B-F3D1-11D4-8576-0002A516ECE8}", @"VJ#\VJSharpProject",
			"{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}", @"Vc7\VCProject" };

		internal static int Run(string[] args) {
			InstallContext context = new InstallContext();
			string assemblyPath = null;
			foreach(string arg in args) {
				// Leading slashes are stripped and the text is split at the first '=', so "/u"
				// becomes u=true and "/SetupFolder=x" becomes SetupFolder=x. A slash argument that
				// names an existing file, such as an absolute path, is taken as the assembly, and
				// the last such argument wins.
				string[] pair = arg.TrimStart('/').Split(new char[] { '=' }, 2);
				if(arg.StartsWith("/") && !File.Exists(arg))
					context.Parameters[pair[0]] = pair.Length > 1 ? pair[1] : "true";
				else if(arg.Length > 0)
					assemblyPath = Path.GetFullPath(arg);
			}
			if(assemblyPath == null || string.IsNullOrEmpty(context.Parameters["SetupFolder"])) {
				Console.Error.WriteLine("usage: Examples.exe install [/u | /rollback] /LogtoConsole=true /SetupFolder=<dir> [/NoVS=true] <assembly>");
				return 2;
			}
			string setup = Path.GetFullPath(context.Parameters["SetupFolder"]);
			// The relaunched child gets exactly these two values, so this comparison succeeds
			// there and the process relaunches only once.
			if(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") != Path.Combine(setup, "registry") || Environment.GetEnvironmentVariable("HOME") != Path.Combine(setup, "home"))
				return Relaunch(args, setup);
			SetUpMachine(setup, !context.IsParameterTrue("NoVS"));

			List<Installer> installers = new List<Installer>();
			foreach(Type type in Assembly.LoadFrom(assemblyPath).GetTypes()) {
				RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
				if(run != null && run.RunInstaller)
					Collect((Installer)Activator.CreateInstance(type), installers);
			}
			string[] logs = { Path.Combine(setup, "XtraEditorsSetup.log"), Path.Combine(setup, "XtraReportsSetup.log") };
			// Records each log's length before running, so only the text this run appends gets
			// printed. For example, a 500-byte log that grows to 800 shows its last 300 bytes.
			long[] logStarts = { File.Exists(logs[0]) ? new FileInfo(logs[0]).Length : 0, File.Exists(logs[1]) ? new FileInfo(logs[1]).Length : 0 };
			IDictionary state = new Hashtable();
			foreach(Installer installer in installers)
				installer.Context = context;
			// The same state dictionary goes to every installer. When both switches are given, /u
			// is checked first and wins over /rollback.
			foreach(Installer installer in installers) {
				if(context.IsParameterTrue("u"))
					installer.Uninstall(state);
				else if(context.IsParameterTrue("rollback"))
					installer.Rollback(state);
				else
					installer.Install(state);
			}
			// Mono's InstallContext.LogMessage prints nothing, so the setup log written by this run is shown.
			for(int i = 0; i < logs.Length; i++)
				if(File.Exists(logs[i]))
					using(FileStream stream = new FileStream(logs[i], FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
						stream.Position = logStarts[i];
						Console.Write(new StreamReader(stream).ReadToEnd());
					}
			PrintMachine(setup);
			return 0;
		}
		/// <summary>
		/// Depth-first: a parent is added before its nested installers.
		/// </summary>
		static void Collect(Installer installer, List<Installer> all) {
			all.Add(installer);
			foreach(Installer child in installer.Installers)
				Collect(child, all);
		}
		/// <summary>
		/// Starts the same runtime executable on this assembly with "install" and each original
		/// argument quoted. The child's registry, HOME and TMPDIR point into the setup folder, and
		/// MONO_IOMAP=all tolerates backslash and case differences in paths. The call blocks until
		/// the child exits and returns its exit code.
		/// </summary>
		static int Relaunch(string[] args, string setup) {
			string arguments = "\"" + typeof(InstallExample).Assembly.Location + "\" install";
			foreach(string arg in args)
				arguments += " \"" + arg + "\"";
			ProcessStartInfo info = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, arguments);
			info.UseShellExecute = false;
			info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(setup, "registry");
			info.EnvironmentVariables["HOME"] = Path.Combine(setup, "home");
			info.EnvironmentVariables["TMPDIR"] = Path.Combine(setup, "tmp");
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			Directory.CreateDirectory(Path.Combine(setup, "tmp"));
			Process process = Process.Start(info);
			process.WaitForExit();
			return process.ExitCode;
		}
		/// <summary>
		/// Creates the DTE ProgID key, or removes it without error when absent. It then writes
		/// template folders for each project key and the RootDir and SDK root values, creates two
		/// empty BDS 3.0 keys, and installs an executable gacutil script that forwards all
		/// arguments with -root set to the scratch GAC.
		/// </summary>
		static void SetUpMachine(string setup, bool withVisualStudio) {
			if(withVisualStudio)
				Registry.ClassesRoot.CreateSubKey("VisualStudio.DTE.7.1").Close();
			else
				Registry.ClassesRoot.DeleteSubKey("VisualStudio.DTE.7.1", false);
			for(int i = 0; i < projects.Length; i += 2) {
				RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\VisualStudio\7.1\Projects\" + projects[i]);
				// For @"VC#\CSharpProject" this stores setup\vs\VC#\CSharpProjectItems and
				// setup\vs\VC#\CSharpProjects, while only the Items folder is created on disk,
				// using '/' separators.
				key.SetValue("ItemTemplatesDir", setup + @"\vs\" + projects[i + 1] + "Items");
				key.SetValue("ProjectTemplatesDir", setup + @"\vs\" + projects[i + 1] + "s");
				key.Close();
				Directory.CreateDirectory(Path.Combine(setup, "vs", projects[i + 1].Replace('\\', '/') + "Items"));
			}
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Developer Express Inc.NET.v3").SetValue("RootDir", setup + @"\product");
			Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\.NETFramework").SetValue("sdkInstallRootv1.1", setup + @"\sdk\");
			Registry.CurrentUser.CreateSubKey(@"Software\Borland\BDS\3.0\Known IDE Assemblies").Close();
			Registry.CurrentUser.CreateSubKey(@"Software\Borland\BDS\3.0\AssemblyFolders").Close();
			string gacutil = Path.Combine(setup, "sdk/BIN/gacutil.exe");
			Directory.CreateDirectory(Path.GetDirectoryName(gacutil));
			File.WriteAllText(gacutil, "#!/bin/sh\nexec gacutil \"$@\" -root '" + Path.Combine(setup, "gac") + "'\n");
			Process.Start("chmod", "+x '" + gacutil + "'").WaitForExit();
		}
		/// <summary>
		/// Lists files under vs relative to the setup folder, since the substring drops the folder
		/// and its separator, then GAC directory names. For both BDS versions it prints the add-in
		/// values and the default value of each assembly-folder subkey; the 2.0 keys exist only if
		/// an installer wrote them.
		/// </summary>
		static void PrintMachine(string setup) {
			string vs = Path.Combine(setup, "vs");
			if(Directory.Exists(vs))
				foreach(string file in Directory.GetFiles(vs, "*", SearchOption.AllDirectories))
					Console.WriteLine("file " + file.Substring(setup.Length + 1));
			string gac = Path.Combine(setup, "gac/mono/gac");
			if(Directory.Exists(gac))
				foreach(string dir in Directory.GetDirectories(gac))
					Console.WriteLine("gac " + Path.GetFileName(dir));
			foreach(string bds in new string[] { "2.0", "3.0" }) {
				RegistryKey addins = Registry.CurrentUser.OpenSubKey(@"Software\Borland\BDS\" + bds + @"\Known IDE Assemblies");
				if(addins != null)
					foreach(string name in addins.GetValueNames())
						Console.WriteLine("BDS " + bds + " add-in " + name + " = " + addins.GetValue(name));
				RegistryKey folders = Registry.CurrentUser.OpenSubKey(@"Software\Borland\BDS\" + bds + @"\AssemblyFolders");
				if(folders != null)
					foreach(string name in folders.GetSubKeyNames())
						Console.WriteLine("BDS " + bds + " assembly folder " + name + " = " + folders.OpenSubKey(name).GetValue(""));
			}
		}
	}
}
