/*
 * Runs the XtraReports installer assembly through the shared host helpers in a new setup folder
 * and checks the Visual Studio wizard files, Delphi and GAC lines and log exit code, then runs it
 * again with each removal switch and checks that every wizard file is gone.
 */
using System.IO;
using Xunit;

namespace Tests {
	public class Part015InstallerTests {
		[Theory]
		[InlineData("/u")]
		[InlineData("/rollback")]
		public void InstallWritesReportWizardsDelphiEntriesAndGacAndRemovalDeletesThem(string removal) {
			string setup = Part002InstallerTests.NewSetupFolder();
			string output = Part002InstallerTests.RunHost(setup, "XtraReportsInstallers.dll");
			string vs = Path.Combine(setup, "vs");
			// Counts .vsdir files in every subfolder of vs, so a missing or extra wizard entry
			// fails here.
			Assert.Equal(14, Directory.GetFiles(vs, "*.vsdir", SearchOption.AllDirectories).Length);
			string line = Part002InstallerTests.Read(vs, "Vc7/VCProjectItems/Web/XtraReportsV3.vsdir");
			Assert.StartsWith(@"..\VCAddXtraReportV3Wiz.vsz| |XtraReport V3 Class|40|", line);
			Assert.EndsWith("|{1B027A40-8F43-11D0-8D11-00A0C91BC942}|9563|0|XtraReport.h\n", line);
			string cpp = Path.Combine(vs, "Vc7/VCWizards/VCAddXtraReportV3Wiz/Templates/1033");
			// Exact match, so template order and the trailing blank line both matter.
			Assert.Equal("OpenFile | NewXtraReportV3.h\nNewXtraReportV3.cpp\n\n", Part002InstallerTests.Read(cpp, "Templates.inf"));
			Assert.Contains("public __gc class", Part002InstallerTests.Read(cpp, "NewXtraReportV3.h"));
			Assert.Contains("#include \"[!output SAFE_ITEM_NAME].h\"", Part002InstallerTests.Read(cpp, "NewXtraReportV3.cpp"));
			Assert.Contains("WIZARD_UI = TRUE", Part002InstallerTests.Read(vs, "Vb7/VBProjectItems/XtraReportV3UI.vsz"));
			Assert.Contains("WIZARD_UI = FALSE", Part002InstallerTests.Read(vs, "VJ#/VJSharpProjectItems/VJSharpAddXtraReportV3Wiz.vsz"));
			Assert.Contains("extends XtraReport", Part002InstallerTests.Read(vs, "VJ#/VCWizards/VJSharpAddXtraReportV3WizUI/Templates/1033/NewXtraReportV3.jsl"));
			Assert.Contains(@"\product/System\XtraReports\", output);
			Assert.Contains("Delphi9.dll = XtraReports V3 Designer\nBDS 3.0 assembly folder ", output);
			Assert.DoesNotContain("BDS 2.0", output);
			foreach(string dll in new string[] { "envdte", "extensibility", "Office" })
				Assert.Contains("gac " + dll + "\n", output);
			Assert.Contains("XtraReportsInstaller\tExitCode=0", Part002InstallerTests.Read(setup, "XtraReportsSetup.log"));

			// Same setup folder, so removal acts on the files the first run wrote.
			output = Part002InstallerTests.RunHost(setup, "XtraReportsInstallers.dll", removal);
			// Every file under vs must be gone, not just the .vsdir entries.
			Assert.Empty(Directory.GetFiles(vs, "*", SearchOption.AllDirectories));
			Assert.DoesNotContain("BDS 3.0", output);
			// Runs only when all asserts pass; a failure leaves the folder behind.
			Directory.Delete(setup, true);
		}
	}
}
