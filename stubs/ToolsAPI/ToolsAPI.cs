// Stand-in for the Delphi IDE's open tools API: the service locator, the OTA interfaces and the
// constant classes an add-in uses. The in-memory IDE behind them is in Ide.cs.
using System;
using System.Collections;

namespace Borland.Studio.ToolsAPI {
	public static class BorlandIDE {
		static Hashtable services = new Hashtable();
		public static object GetService(Type serviceType) {
			lock(services) return services[serviceType];
		}
		public static void AddService(Type serviceType, object service) {
			lock(services) services[serviceType] = service;
		}
		public static void RemoveService(Type serviceType) {
			lock(services) services.Remove(serviceType);
		}
	}

	public interface IOTAService {
		IntPtr ParentHandle { get; }
	}
	public interface IOTAWizard {
		string IDString { get; }
		string Name { get; }
		void Execute();
		void Destroyed();
	}
	public interface IOTAWizardService {
		int AddWizard(IOTAWizard wizard);
	}
	public interface IOTAFile {
		string Source { get; }
	}
	public interface IOTAGalleryCategory {
		string IDString { get; }
		string DisplayName { get; }
	}
	public interface IOTAGalleryCategoryManager {
		IOTAGalleryCategory FindCategory(string idString);
	}
	public interface IOTAModule {
		string FileName { get; set; }
		bool Save(bool changeName, bool forceSave);
		void Show();
	}
	public interface IOTAModuleInfo {
		string FileName { get; }
		string ClassName { get; }
		string DesignClassName { get; }
	}
	public interface IOTAOptions {
		object GetOptionValue(string name);
	}
	public interface IOTAReference {
		string FileName { get; }
		bool CopyLocal { get; set; }
	}
	public interface IOTAReferences {
		bool Contains(string reference);
		IOTAReference AddReference(string fileName);
	}
	public interface IOTAProject : IOTAModule {
		int ModuleCount { get; }
		IOTAModuleInfo GetModuleInfo(int index);
		IOTAOptions ProjectOptions { get; }
		bool FileInProject(string fileName);
		object GetService(Type serviceType);
	}
	public interface IOTADotNetProject {
		IOTAReferences References { get; }
	}
	public interface IOTAProjectGroup {
		IOTAProject ActiveProject { get; }
	}
	// What the IDE asks a creator when it makes a new module.
	public interface IOTACreator {
		string CreatorType { get; }
		bool Existing { get; }
		string FileSystem { get; }
		IOTAModule Owner { get; }
		bool Unnamed { get; }
	}
	public interface IOTAModuleCreator : IOTACreator {
		string AncestorName { get; }
		string FormName { get; }
		string ImplFileName { get; }
		string IntfFileName { get; }
		bool MainForm { get; }
		bool ShowForm { get; }
		bool ShowSource { get; }
		IOTAFile NewFormFile(string formIdent, string ancestorIdent);
		IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent);
		IOTAFile NewIntfSource(string moduleIdent, string formIdent, string ancestorIdent);
	}
	public interface IOTARepositoryWizard : IOTAWizard {
		string Author { get; }
		string Comment { get; }
		IOTAGalleryCategory GalleryCategory { get; }
		IntPtr Glyph { get; }
		string Designer { get; }
		string Personality { get; }
	}
	// A gallery wizard that is also the creator of the module it adds.
	public interface IOTAFormWizard : IOTARepositoryWizard, IOTAModuleCreator {
	}
	public interface IOTAModuleServices {
		IOTAProjectGroup MainProjectGroup { get; }
		IOTAModule CreateModule(IOTACreator creator);
	}

	public static class OTAGalleryCategories {
		public const string sCategoryCSharpNewFiles = "CSharp.NewFiles";
		public const string sCategoryDelphiNewFiles = "Delphi.NewFiles";
	}
	public static class OTADesignerTypes {
		public const string dDotNet = "DotNet";
	}
	public static class OTAIDEPersonalities {
		public const string sCSharpPersonality = "CSharp";
		public const string sDelphiDotNetPersonality = "Delphi.NET";
	}
	public static class OTACreatorTypes {
		public const string sUserControl = "UserControl";
	}
}
