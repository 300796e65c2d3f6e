// Stand-in for the Delphi IDE itself: a small in-memory IDE behind the tools API services, with a
// main window handle, wizards, gallery categories and one project group holding the active project.
using System;
using System.Collections;
using System.IO;

namespace Borland.Studio.ToolsAPI {
	public class Ide : IOTAService, IOTAWizardService, IOTAModuleServices, IOTAProjectGroup, IOTAGalleryCategoryManager {
		public readonly ArrayList Wizards = new ArrayList();
		public readonly ArrayList Categories = new ArrayList();
		IntPtr parentHandle;

		public Ide(IntPtr parentHandle) {
			this.parentHandle = parentHandle;
		}
		public Project ActiveProject;
		IOTAProject IOTAProjectGroup.ActiveProject { get { return ActiveProject; } }
		public IntPtr ParentHandle { get { return parentHandle; } }

		// Offers this IDE's services through the service locator, as the IDE does before it loads add-ins.
		public void Register() {
			BorlandIDE.AddService(typeof(IOTAService), this);
			BorlandIDE.AddService(typeof(IOTAWizardService), this);
			BorlandIDE.AddService(typeof(IOTAModuleServices), this);
			BorlandIDE.AddService(typeof(IOTAGalleryCategoryManager), this);
		}
		public int AddWizard(IOTAWizard wizard) {
			return Wizards.Add(wizard);
		}
		public GalleryCategory AddCategory(string idString, string displayName) {
			GalleryCategory category = new GalleryCategory(idString, displayName);
			Categories.Add(category);
			return category;
		}
		public IOTAGalleryCategory FindCategory(string idString) {
			foreach(GalleryCategory category in Categories)
				if(category.IDString == idString) return category;
			return null;
		}
		// The group is empty until a project is opened.
		public IOTAProjectGroup MainProjectGroup { get { return ActiveProject == null ? null : this; } }

		// Makes an unnamed unit in the creator's project from the source the creator gives.
		public IOTAModule CreateModule(IOTACreator creator) {
			IOTAModuleCreator moduleCreator = (IOTAModuleCreator)creator;
			Project project = creator.Owner as Project;
			if(project == null) project = ActiveProject;
			string ident = "Unit" + (project.ModuleCount + 1);
			IOTAFile file = moduleCreator.NewImplSource(ident, moduleCreator.FormName, moduleCreator.AncestorName);
			Module module = new Module(moduleCreator.ImplFileName, ident, moduleCreator.AncestorName, file == null ? "" : file.Source);
			project.Modules.Add(module);
			return module;
		}
	}

	public class GalleryCategory : IOTAGalleryCategory {
		string idString, displayName;
		public GalleryCategory(string idString, string displayName) {
			this.idString = idString;
			this.displayName = displayName;
		}
		public string IDString { get { return idString; } }
		public string DisplayName { get { return displayName; } }
	}

	public class Module : IOTAModule, IOTAModuleInfo {
		string className, designClassName;
		public string Source;
		public bool Shown;
		public Module(string fileName, string className, string designClassName, string source) {
			FileName = fileName;
			this.className = className;
			this.designClassName = designClassName;
			Source = source;
		}
		public string FileName { get; set; }
		public string ClassName { get { return className; } }
		public string DesignClassName { get { return designClassName; } }
		// Writes the unit's text to its file; a unit without a name or text has nothing to write.
		public bool Save(bool changeName, bool forceSave) {
			if(String.IsNullOrEmpty(FileName) || Source == null) return false;
			File.WriteAllText(FileName, Source);
			return true;
		}
		public void Show() {
			Shown = true;
		}
	}

	public class Reference : IOTAReference {
		string fileName;
		public Reference(string fileName) {
			this.fileName = fileName;
			CopyLocal = true;
		}
		public string FileName { get { return fileName; } }
		public bool CopyLocal { get; set; }
	}

	// A .NET project: its units, options and assembly references.
	public class Project : Module, IOTAProject, IOTADotNetProject, IOTAOptions, IOTAReferences {
		public readonly ArrayList Modules = new ArrayList();
		public readonly ArrayList ReferenceList = new ArrayList();
		public readonly Hashtable Options = new Hashtable(StringComparer.OrdinalIgnoreCase);
		public Project(string fileName) : base(fileName, null, null, null) {
		}
		public int ModuleCount { get { return Modules.Count; } }
		public IOTAModuleInfo GetModuleInfo(int index) {
			return (IOTAModuleInfo)Modules[index];
		}
		public IOTAOptions ProjectOptions { get { return this; } }
		public object GetOptionValue(string name) {
			return Options[name];
		}
		// File names compare as on Windows: without case.
		public bool FileInProject(string fileName) {
			if(String.Compare(fileName, FileName, true) == 0) return true;
			foreach(Module module in Modules)
				if(String.Compare(fileName, module.FileName, true) == 0) return true;
			return false;
		}
		public object GetService(Type serviceType) {
			return serviceType.IsInstanceOfType(this) ? this : null;
		}
		public IOTAReferences References { get { return this; } }
		// A reference is known by its file name or by its assembly name.
		public bool Contains(string reference) {
			foreach(Reference r in ReferenceList) {
				string name = r.FileName.Substring(r.FileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
				if(String.Compare(r.FileName, reference, true) == 0 || String.Compare(name, reference + ".dll", true) == 0) return true;
			}
			return false;
		}
		public IOTAReference AddReference(string fileName) {
			Reference reference = new Reference(fileName);
			ReferenceList.Add(reference);
			return reference;
		}
	}
}
