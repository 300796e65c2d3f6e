/*
 * Tests the IDE add-in: registering its wizards and services, running the two new-report wizards
 * against a project in a fresh temp folder, listing project classes through the DTE service, and
 * hosting a tool window whose bounds are kept in the current-user registry. Every test starts with
 * NewIde, which creates the folder and project and registers the IDE object, so that wizards and
 * services built with no arguments act on that project. The static constructor runs before any
 * test touches the registry.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Borland.Studio.ToolsAPI;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.Design.Delphi;
using Microsoft.Win32;
using Xunit;

namespace Tests {
	public class Part005DelphiAddinTests {
		static Part005DelphiAddinTests() {
			// Only when the variable is unset is it pointed at a temp folder, so the registry keys
			// these tests create land there; an existing setting is left alone.
			if(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "part005-registry"));
		}

		// A stand-in IDE whose active project lives in a new folder, named the Windows way.
		static Ide NewIde(out string dir) {
			dir = Path.Combine(Path.GetTempPath(), "p005" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// The project path is built with backslashes even when the temp path uses slashes,
			// because the tests compare module and folder names in this form.
			Project project = new Project(dir.Replace('/', '\\') + "\\Project1.bdsproj");
			// The C# wizard writes this value as the namespace of the generated unit, checked
			// below as "namespace MyApp".
			project.Options["DefaultNamespace"] = "MyApp";
			Ide ide = new Ide(IntPtr.Zero);
			ide.ActiveProject = project;
			// Register is what makes this IDE, and so its active project, the one that wizards and
			// services created without arguments work on.
			ide.Register();
			return ide;
		}

		[Fact]
		public void IDERegisterAddsWizardsAndServices() {
			string dir;
			Ide ide = NewIde(out dir);
			// The three services are removed first, so the assertions see what IDERegister adds
			// and not what an earlier test in the same process left behind.
			BorlandIDE.RemoveService(typeof(IDTEService));
			BorlandIDE.RemoveService(typeof(IXRToolWindowService));
			BorlandIDE.RemoveService(typeof(IXRCommandIdService));
			XRDelphiAddinV3.IDERegister();
			// Order matters: the Pascal-unit wizard is registered before the C# one.
			Assert.IsType<XRNewDelphiReportWizard>(ide.Wizards[0]);
			Assert.IsType<XRNewCSharpReportWizard>(ide.Wizards[1]);
			Assert.IsType<XRD8DTEService>(BorlandIDE.GetService(typeof(IDTEService)));
			Assert.IsType<XRD8ToolWindowService>(BorlandIDE.GetService(typeof(IXRToolWindowService)));
			CommandID viewCode = ((IXRCommandIdService)BorlandIDE.GetService(typeof(IXRCommandIdService))).ViewCodeCommandId;
			// The view-code command is checked on both its GUID and its numeric ID.
			Assert.Equal(new Guid("74d21312-2aee-11d1-8bfb-00a0c90f26f7"), viewCode.Guid);
			Assert.Equal(4098, viewCode.ID);
		}

		[Fact]
		public void CSharpWizardAddsNumberedUnitsAndLibraryReferences() {
			string dir, libs = Path.Combine(Path.GetTempPath(), "p005lib" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(libs);
			File.WriteAllText(Path.Combine(libs, "DevExpress.Data3.dll"), "");
			File.WriteAllText(Path.Combine(libs, "DevExpress.XtraReports3.dll"), "");
			// The folder is stored as the key's default value padded with spaces, so the wizard
			// has to trim it before it can find the assemblies.
			using(RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\.NETFramework\AssemblyFolders\DevExpress.Net.v3"))
				key.SetValue("", " " + libs + " ");
			Ide ide = NewIde(out dir);
			Project project = ide.ActiveProject;
			XRNewCSharpReportWizard wizard = new XRNewCSharpReportWizard();
			// Two runs show the numbering: the first creates XtraReport1.cs and the second
			// XtraReport2.cs, which becomes module 1.
			wizard.Execute();
			wizard.Execute();

			Assert.Equal(2, project.ModuleCount);
			Assert.Equal(dir.Replace('/', '\\') + "\\XtraReport2.cs", project.GetModuleInfo(1).FileName);
			string source = File.ReadAllText(Path.Combine(dir, "XtraReport2.cs"));
			Assert.Contains("namespace MyApp", source);
			Assert.Contains("public class XtraReport2 :", source);
			Assert.True(File.Exists(Path.Combine(dir, "XtraReport1.cs")));
			// After two runs there are still only two references, so the second run adds none; the
			// reports assembly is taken from the registered folder with CopyLocal off.
			Assert.Equal(2, project.ReferenceList.Count);
			Reference reference = (Reference)project.ReferenceList[1];
			Assert.Equal(Path.Combine(libs, "DevExpress.XtraReports3.dll"), reference.FileName);
			Assert.False(reference.CopyLocal);
		}

		[Fact]
		public void DelphiWizardAddsPascalUnit() {
			string dir;
			NewIde(out dir);
			// The unit file is named after the report and starts with its unit header, declaring a
			// T-prefixed class.
			new XRNewDelphiReportWizard().Execute();
			string source = File.ReadAllText(Path.Combine(dir, "XtraReport1.pas"));
			Assert.StartsWith("unit XtraReport1;", source);
			Assert.Contains("TXtraReport1 = class(", source);
		}

		[Fact]
		public void DTEServiceListsMatchingClassesAndProjectFolder() {
			string dir;
			Project project = NewIde(out dir).ActiveProject;
			project.Modules.Add(new Module("a.cs", "Report1", typeof(UserControl).FullName, ""));
			project.Modules.Add(new Module("b.cs", "Form1", typeof(Form).FullName, ""));
			project.Modules.Add(new Module("c.cs", "Report2", typeof(UserControl).FullName, ""));
			project.Modules.Add(new Module("d.cs", "Report3", typeof(UserControl).FullName, ""));
			XRD8DTEService service = new XRD8DTEService();
			// Only modules whose type is UserControl qualify, so Form1 drops out; Report2 is left
			// out because it is in the list, while "report3x" matches no class exactly and removes
			// nothing, leaving Report1 and Report3 in project order.
			Assert.Equal(new string[] { "Report1", "Report3" }, service.GetClassesInfo(typeof(UserControl), new ArrayList(new string[] { "Report2", "report3x" })));
			// ProjectFullName is the project's folder in backslash form, without the file name.
			Assert.Equal(dir.Replace('/', '\\'), service.ProjectFullName);
		}

		[Fact]
		public void ToolWindowHostsOnceHidesAndRestoresBounds() {
			string dir;
			NewIde(out dir);
			string caption = "p005 " + Guid.NewGuid().ToString("N");
			IXRToolWindowService service = new XRD8ToolWindowService();
			// The caption also names the registry key the window saves its bounds under, so a
			// unique caption keeps test runs apart.
			XRD8ToolWindow window = (XRD8ToolWindow)service.Create(null, caption, Guid.Empty);
			XRD8ToolWindow again = null;
			try {
				Button button = new Button();
				window.HostControl(button);
				// Hosting the same control a second time still leaves one child on the form.
				window.HostControl(button);
				Assert.Single(window.Form.Controls);
				window.Show();
				Application.DoEvents();
				// Closing the form is cancelled: afterwards it is neither disposed nor hidden.
				window.Form.Close();
				Application.DoEvents();
				Assert.False(window.Form.IsDisposed);
				Assert.True(window.Form.Visible);
				Rectangle bounds = new Rectangle(40, 50, 300, 200);
				window.Form.Bounds = bounds;
				// CloseFrame hides the form and stores its current bounds.
				window.CloseFrame();
				Assert.False(window.Form.Visible);

				// A second window with the same caption comes back with the bounds that CloseFrame
				// stored.
				again = (XRD8ToolWindow)service.Create(null, caption, Guid.Empty);
				again.Show();
				Application.DoEvents();
				Assert.Equal(bounds, again.Form.Bounds);
			} finally {
				window.Form.Dispose();
				if(again != null) again.Form.Dispose();
				// The caption's key is removed so that saved bounds don't pile up across runs;
				// false means no error if the key is absent.
				Registry.CurrentUser.DeleteSubKeyTree(@"Software\Developer Express\XtraReports\D8-" + caption, false);
			}
		}
	}
}
