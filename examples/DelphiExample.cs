using System;
using System.IO;
using Borland.Studio.ToolsAPI;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.Design.Delphi;

namespace Examples {
	// Plays the Delphi IDE for the report add-in (part 005): Examples.exe delphi <project file> [default namespace]
	static class DelphiExample {
		public static int Run(string[] inputs) {
			if(inputs.Length < 1) {
				Console.Error.WriteLine("usage: Examples.exe delphi <project file> [default namespace]");
				return 2;
			}
			// The wizards read the library folder from HKLM; unless one is given, use an empty scratch registry.
			if(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "delphi-example-registry"));
			// The IDE names files the Windows way.
			Project project = new Project(Path.GetFullPath(inputs[0]).Replace('/', '\\'));
			if(inputs.Length > 1) project.Options["DefaultNamespace"] = inputs[1];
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
			Console.WriteLine("tool window service {0}", BorlandIDE.GetService(typeof(IXRToolWindowService)) != null ? "registered" : "missing");
			return 0;
		}
	}
}
