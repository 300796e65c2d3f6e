/*
 * Runs the project converter end to end on throwaway folders. Each test writes a small project, a
 * license list, a nested web project and a solution as needed, then calls ConvertAll with a
 * delegate that records every log message. The checks cover the counts in ConversionResults, the
 * rewritten reference lines and the cleaned license file. A second run over the same solution
 * shows that projects already converted are still counted as processed but not as converted. A
 * missing project path shows how a read failure is counted and reported.
 */
using System.IO;
using System.Text;
using DevExpress.XtraConverter;
using Xunit;

namespace Tests {
	public class Part001ConverterTests {
		/// <summary>
		/// Each call gives a unique temp folder with its Sub folder already made, so tests never
		/// share files; nothing here deletes the folder afterwards.
		/// </summary>
		static string NewFolder() {
			string dir = Path.Combine(Path.GetTempPath(), "conv" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "Sub"));
			return dir;
		}

		/// <summary>
		/// The four references are picked so the output shows each rule at once. The checks below
		/// expect a Data3 reference placed just ahead of the renamed XtraEditors3 one, the grid
		/// design assembly renamed inside its name, Xpo.XtraData gone, and DataX left as it was.
		/// </summary>
		const string Project = "<VisualStudioProject>\n<References>\n" +
			"<Reference Name=\"DevExpress.XtraEditors\" AssemblyName=\"DevExpress.XtraEditors\" HintPath=\"x.dll\"/>\n" +
			"<Reference Name=\"DevExpress.XtraGrid.Design\" AssemblyName=\"DevExpress.XtraGrid.Design\"/>\n" +
			"<Reference Name=\"DevExpress.Xpo.XtraData\" AssemblyName=\"DevExpress.Xpo.XtraData\"/>\n" +
			"<Reference Name=\"DevExpress.DataX\" AssemblyName=\"DevExpress.DataX\"/>\n" +
			"</References>\n<File RelPath=\"licenses.licx\" BuildAction=\"EmbeddedResource\"/>\n</VisualStudioProject>";

		/// <summary>
		/// Every log call is formatted into the one shared StringBuilder, so a test can search the
		/// whole run's output with a single Contains.
		/// </summary>
		static ConversionResults Run(StringBuilder log, params string[] jobs) {
			return XtraConverter.ConvertAll(delegate(string format, object[] args) { log.AppendFormat(format, args); }, jobs);
		}

		[Fact]
		public void SolutionWithEtpConvertsBothProjectsOnceAndPatchesLicx() {
			string dir = NewFolder();
			File.WriteAllText(Path.Combine(dir, "A.csproj"), Project);
			File.WriteAllText(Path.Combine(dir, "licenses.licx"), "DevExpress.XtraEditors.TextEdit, DevExpress.XtraEditors\nOther.Control, Other\n");
			File.WriteAllText(Path.Combine(dir, "Sub", "B.vbproj"), Project);
			// The .etp names B.vbproj relative to its own Sub folder, so B is reached only through
			// the solution's Web entry, while A is listed directly. Processed equal to 2 shows
			// that each real project is counted once.
			File.WriteAllText(Path.Combine(dir, "Sub", "Web.etp"), "<EFPROJECT><References><Reference><File>B.vbproj</File></Reference></References></EFPROJECT>");
			string sln = Path.Combine(dir, "All.sln");
			File.WriteAllText(sln, "Microsoft Visual Studio Solution File, Format Version 8.00\n" +
				"Project(\"{X}\") = \"A\", \"A.csproj\", \"{1}\"\nEndProject\n" +
				"Project(\"{Y}\") = \"Web\", \"Sub/Web.etp\", \"{2}\"\nEndProject\n");

			StringBuilder log = new StringBuilder();
			ConversionResults res = Run(log, sln);
			Assert.Equal(2, res.Processed);
			Assert.Equal(2, res.Converted);
			Assert.Equal(0, res.WithErrors);
			string converted = File.ReadAllText(Path.Combine(dir, "Sub", "B.vbproj"));
			Assert.Contains("<Reference Name=\"DevExpress.Data3\" AssemblyName=\"DevExpress.Data3\" /><Reference Name=\"DevExpress.XtraEditors3\"", converted);
			Assert.Contains("AssemblyName=\"DevExpress.XtraGrid3.Design\"", converted);
			Assert.Contains("AssemblyName=\"DevExpress.DataX\"", converted);
			Assert.DoesNotContain("Xpo.XtraData", converted);
			// Only the license line for the converted editors control is dropped; the unrelated
			// line stays. Carriage returns are stripped so the check holds whatever newline style
			// is written.
			Assert.Equal("Other.Control, Other\n", File.ReadAllText(Path.Combine(dir, "licenses.licx")).Replace("\r", ""));

			// The log is emptied so the message check below sees only the second run's output.
			log.Length = 0;
			res = Run(log, sln);
			Assert.Equal(2, res.Processed);
			// On the rerun no old references are left, so nothing is converted and the log says
			// so, while both projects still count as processed.
			Assert.Equal(0, res.Converted);
			Assert.Contains("Nothing to convert.", log.ToString());
		}

		[Fact]
		public void MissingProjectCountsAsFailed() {
			StringBuilder log = new StringBuilder();
			// A path that does not exist is not thrown as an error: it counts as one processed
			// project with errors, and the reason goes to the log.
			ConversionResults res = Run(log, Path.Combine(NewFolder(), "Missing.csproj"));
			Assert.Equal(1, res.Processed);
			Assert.Equal(1, res.WithErrors);
			Assert.Contains("Unable to read project", log.ToString());
		}
	}
}
