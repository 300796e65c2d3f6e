/*
 * Drives the editors installer assembly through a separate host process and checks what that
 * process leaves in a scratch setup folder. RunHost builds a mono command line that starts
 * Examples.exe in install mode with console logging, the setup folder and any extra switches. It
 * then waits for the process, requires exit code 0 and returns the console output. The theory
 * installs and then removes the wizards with /u or /rollback, and expects no files left
 * afterwards. The other test passes /NoVS=true and expects log entries but no wizard files.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests {
	// Runs the installers through the install host example (its own process, scratch registry).
	public class Part002InstallerTests {
		/// <summary>
		/// This only builds a unique path; nothing here creates the folder before the host runs.
		/// </summary>
		internal static string NewSetupFolder() {
			return Path.Combine(Path.GetTempPath(), "setup" + Guid.NewGuid().ToString("N"));
		}
		internal static string RunHost(string setup, string assembly, params string[] options) {
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			// The whole /SetupFolder=... switch and each path are wrapped in quotes, so paths with
			// spaces stay single arguments. The extra options are joined in as they are, with no
			// quoting.
			string args = "\"" + Path.Combine(bin, "Examples.exe") + "\" install /LogtoConsole=true \"/SetupFolder=" + setup + "\" " +
				string.Join(" ", options) + " \"" + Path.Combine(bin, assembly) + "\"";
			ProcessStartInfo info = new ProcessStartInfo("mono", args);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using(Process process = Process.Start(info)) {
				// Standard output is read to the end before WaitForExit, so a full output pipe
				// cannot stall the child while the test waits. The wait is capped at 120000 ms,
				// two minutes.
				string output = process.StandardOutput.ReadToEnd();
				Assert.True(process.WaitForExit(120000));
				Assert.Equal(0, process.ExitCode);
				return output.Replace("\r", "");
			}
		}
		internal static string Read(string folder, string file) {
			return File.ReadAllText(Path.Combine(folder, file)).Replace("\r", "");
		}

		[Theory]
		[InlineData("/u")]
		[InlineData("/rollback")]
		public void InstallWritesFourWizardsAndLogAndRemovalDeletesThem(string removal) {
			string setup = NewSetupFolder();
			RunHost(setup, "XtraEditorsInstallers.dll");
			string vs = Path.Combine(setup, "vs");
			Assert.Equal("VSWIZARD 7.0\nWizard=VsWizard.VsWizardEngine.7.1\nParam=\"WIZARD_NAME = AddXtraFormWizCS\"\nParam=\"WIZARD_UI = FALSE\"\nParam=\"PROJECT_TYPE = CSPROJ\"\n",
				Read(vs, "VC#/CSharpProjectItems/AddXtraFormWizCS.vsz"));
			string line = Read(vs, "VC#/CSharpProjectItems/LocalProjectItems/UI/XtraUserControl.vsdir");
			Assert.StartsWith(@"..\..\AddXtraUserControlWizCS.vsz| |", line);
			Assert.EndsWith("|8|A User Control optimized for use with DevExpress controls|{FAE04EC1-301F-11d3-BF4B-00C04F79EFBC}|4532|0|XtraUserControl.cs\n", line);
			Assert.StartsWith(@"..\AddXtraFormWizVB.vsz| |", Read(vs, "Vb7/VBProjectItems/Local Project Items/XtraForm.vsdir"));
			// This counts every file under the vs folder whose extension starts with .vs, across
			// all subfolders, so one extra or missing wizard file changes the total.
			Assert.Equal(12, Directory.GetFiles(vs, "*.vs*", SearchOption.AllDirectories).Length);
			string wizard = Path.Combine(vs, "Vb7/VCWizards/AddXtraUserControlWizVB");
			Assert.Contains("Inherits XtraUserControl", Read(wizard, "Templates/1033/NewXtraUserControl.vb"));
			// Templates.inf lists only the single template file, followed by an empty line.
			Assert.Equal("NewXtraUserControl.vb\n\n", Read(wizard, "Templates/1033/Templates.inf"));
			Assert.Contains("function OnFinish(selProj, selObj)", Read(wizard, "Scripts/1033/default.js"));
			Assert.Contains("XtraEditorsWizardInstaller\twizardClassFullName=AddXtraFormWizVB", Read(setup, "XtraEditorsSetup.log"));

			// Removal reuses the same setup folder, so it works on the files and log the install
			// just wrote.
			RunHost(setup, "XtraEditorsInstallers.dll", removal);
			// Only files are counted, so directories left empty after removal still pass.
			Assert.Empty(Directory.GetFiles(vs, "*", SearchOption.AllDirectories));
			Directory.Delete(setup, true);
		}

		[Fact]
		public void WithoutVisualStudioNothingIsWritten() {
			string setup = NewSetupFolder();
			RunHost(setup, "XtraEditorsInstallers.dll", "/NoVS=true");
			// Even with /NoVS the vs folder must exist, or GetFiles throws
			// DirectoryNotFoundException instead of returning an empty array.
			Assert.Empty(Directory.GetFiles(Path.Combine(setup, "vs"), "*", SearchOption.AllDirectories));
			string log = Read(setup, "XtraEditorsSetup.log");
			// Log entries are tab-separated fields; here the reports installer line holds a "<"
			// marker and Install.
			Assert.Contains("XtraReportsInstaller\t<\tInstall", log);
			Assert.DoesNotContain("currentConfiguration", log);
			Directory.Delete(setup, true);
		}
	}
}
