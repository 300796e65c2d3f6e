using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Borland.Studio.ToolsAPI;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.Design.Delphi;
using DevExpress.XtraReports.UI;

namespace Examples {
	// Plays the Delphi IDE for the report add-in (part 005), and the report designer that uses its
	// services: Examples.exe delphi <project file> [default namespace] [Class=DesignClass ...] [ignore=Class ...]
	static class DelphiExample {
		public static int Run(string[] inputs) {
			if(inputs.Length < 1) {
				Console.Error.WriteLine("usage: Examples.exe delphi <project file> [default namespace] [Class=DesignClass ...] [ignore=Class ...]");
				return 2;
			}
			// The wizards read the library folder from HKLM; unless one is given, use an empty scratch registry.
			if(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "delphi-example-registry"));
			// The IDE names files the Windows way.
			Project project = new Project(Path.GetFullPath(inputs[0]).Replace('/', '\\'));
			if(inputs.Length > 1) project.Options["DefaultNamespace"] = inputs[1];
			// The units the project already holds, and the classes the designer leaves out of its list.
			ArrayList ignored = new ArrayList();
			for(int i = 2; i < inputs.Length; i++) {
				string[] pair = inputs[i].Split(new char[] { '=' }, 2);
				if(pair.Length < 2) {
					Console.Error.WriteLine("not Class=DesignClass or ignore=Class: {0}", inputs[i]);
					return 2;
				}
				if(pair[0] == "ignore") ignored.Add(pair[1]);
				else project.Modules.Add(new Module(pair[0] + ".cs", pair[0], pair[1], ""));
			}
			Ide ide = new Ide(IntPtr.Zero);
			ide.AddCategory(OTAGalleryCategories.sCategoryCSharpNewFiles, "C# New Files");
			ide.AddCategory(OTAGalleryCategories.sCategoryDelphiNewFiles, "Delphi New Files");
			ide.ActiveProject = project;
			ide.Register();

			XRDelphiAddinV3.IDERegister();
			Console.WriteLine("project {0}", project.FileName);
			foreach(IOTAFormWizard wizard in ide.Wizards) {
				int count = project.ModuleCount;
				wizard.Execute();
				IOTAGalleryCategory category = wizard.GalleryCategory;
				Console.WriteLine("wizard \"{0}\" ({1}) in {2}", wizard.Name, wizard.Personality, category == null ? "-" : category.DisplayName);
				for(int i = count; i < project.ModuleCount; i++) {
					Module module = (Module)project.Modules[i];
					Console.WriteLine("  created {0}{1}", module.FileName, File.Exists(module.FileName) ? " (saved)" : "");
					Console.WriteLine("    " + module.Source.Trim().Replace("\n", "\n    "));
				}
			}
			foreach(Reference reference in project.ReferenceList)
				Console.WriteLine("reference {0} (copy local: {1})", reference.FileName, reference.CopyLocal);
			IDTEService dte = (IDTEService)BorlandIDE.GetService(typeof(IDTEService));
			IXRCommandIdService commands = (IXRCommandIdService)BorlandIDE.GetService(typeof(IXRCommandIdService));
			Console.WriteLine("project folder {0}", dte.ProjectFullName);
			Console.WriteLine("view code command {0}", commands.ViewCodeCommandId);
			Console.WriteLine("report classes: {0}", string.Join(", ", dte.GetClassesInfo(typeof(XtraReport), ignored)));

			// A designer's tool window: it hosts a control, is moved and closed; asked for again by
			// its caption, it comes back where it was.
			IXRToolWindowService windows = (IXRToolWindowService)BorlandIDE.GetService(typeof(IXRToolWindowService));
			XRD8ToolWindow window = (XRD8ToolWindow)windows.Create(null, "Example Field List", Guid.Empty);
			window.HostControl(new TreeView());
			window.Show();
			Application.DoEvents();
			window.Form.Bounds = new Rectangle(40, 50, 300, 200);
			window.CloseFrame();
			Console.WriteLine("tool window \"{0}\" closed: visible {1}", window.Form.Text, window.Form.Visible);
			XRD8ToolWindow again = (XRD8ToolWindow)windows.Create(null, window.Form.Text, Guid.Empty);
			again.Show();
			Application.DoEvents();
			Console.WriteLine("tool window \"{0}\" again: visible {1}, bounds {2}", again.Form.Text, again.Form.Visible, again.Form.Bounds);
			return 0;
		}
	}
}
