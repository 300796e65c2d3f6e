/*
 * Installs Visual Studio "add new item" wizards for forms and user controls, for each supported
 * Visual Studio version found on the machine. The setup host creates XtraReportsInstaller, which
 * adds four XtraEditorsWizardInstaller children, and the base Installer runs them. Each child
 * loops over its installed configurations, setting currentCfg before each per-version call. From
 * the registry paths of that version, a child writes the .vsz file and the .vsdir files, then
 * copies the template and script resources from the assembly into the wizard folder. Uninstall and
 * rollback delete what install wrote. Every step is traced through one static log writer.
 */
#region Using directives

using Microsoft.Win32;
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Text;

#endregion



namespace DevExpress.XtraEditors.Installers {
	/// <summary>
	/// Builds the registry paths and COM identifiers for one Visual Studio version; subclasses
	/// supply only the three abstract strings.
	/// </summary>
	public abstract class VisualStudioConfiguration {
		public string RegistryKey {
			// For example, a VersionString of "7.1" gives "Software\Microsoft\VisualStudio\7.1",
			// which the Projects, Addins and AssemblyFolders keys below extend.
			get { return "Software\\Microsoft\\VisualStudio\\" + VersionString; }
		}
		public string AssemblyFoldersRegistryKey {
			// Unlike the other keys, this path does not depend on VersionString, so every
			// configuration returns the same value.
			get { return "Software\\Microsoft\\.NETFramework\\AssemblyFolders\\DevExpress.Net.v3"; }
		}
		public string AssemblyFoldersVersionedRegistryKey {
			get { return RegistryKey + "\\AssemblyFolders"; }
		}
		public string ProjectsRegistryKey {
			get { return RegistryKey + "\\Projects"; }
		}
		public bool IsInstalled {
			// Only the presence of the DTE ProgID key under HKEY_CLASSES_ROOT counts; nothing
			// inside the key is read.
			get {
				using(RegistryKey rDTE = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(DTEProgID))
					return rDTE != null;
			}
		}
		public string AddinsRegistryKey {
			get { return RegistryKey + "\\Addins"; }
		}
		public abstract string VersionString { get; }
		public abstract string WizardAppIDString { get; }
		public abstract string DTEProgID { get; }
	}
	/// <summary>
	/// Values for version 7.0; its wizard engine ProgID has no version suffix, unlike 7.1 and 8.0.
	/// </summary>
	public class VisualStudioConfiguration_7_0 : VisualStudioConfiguration {
		public override string VersionString { get { return "7.0"; } }
		public override string WizardAppIDString { get { return "VsWizard.VsWizardEngine"; } }
		public override string DTEProgID { get { return "VisualStudio.DTE.7"; } }
	}
	
	public class VisualStudioConfiguration_7_1 : VisualStudioConfiguration {
		public override string VersionString { get { return "7.1"; } }
		public override string WizardAppIDString { get { return "VsWizard.VsWizardEngine.7.1"; } }
		public override string DTEProgID { get { return "VisualStudio.DTE.7.1"; } }
	}

	public class VisualStudioConfiguration_8_0 : VisualStudioConfiguration {
		public override string VersionString { get { return "8.0"; } }
		public override string WizardAppIDString { get { return "VsWizard.VsWizardEngine.8.0"; } }
		public override string DTEProgID { get { return "VisualStudio.DTE.8.0"; } }
	}

	/// <summary>
	/// Base installer that repeats its Install, Uninstall and Rollback hooks once for each Visual
	/// Studio configuration detected at construction time.
	/// </summary>
	public class VisualStudioFeatureInstaller : System.Configuration.Install.Installer {
		private bool isRollback = false;
		private System.Collections.ArrayList configurations;
		/// <summary>
		/// Set just before each per-configuration hook runs; subclass properties such as
		/// ProjectRegistryKey read it, so it must not be used outside that loop.
		/// </summary>
		protected VisualStudioConfiguration currentCfg;

		/// <summary>
		/// Only the 7.0 and 7.1 configurations are offered, and AddConfiguration drops those whose
		/// DTE ProgID is not registered, so the list may be empty.
		/// </summary>
		public VisualStudioFeatureInstaller() {
			configurations = new System.Collections.ArrayList();
			AddConfiguration(new VisualStudioConfiguration_7_0());
			AddConfiguration(new VisualStudioConfiguration_7_1());
		}

		/// <summary>
		/// The writer is static, so the first instance that logs opens the file from its own
		/// LogFilePath, and every later instance writes to that same file, whatever its
		/// LogFileName.
		/// </summary>
		static StreamWriter logWriter = null;
		StreamWriter GetLogWriter() {
			if(logWriter == null) {
				// The file is opened for append, so each setup run adds a separator block headed
				// by the assembly version instead of replacing earlier logs.
				logWriter = new StreamWriter(LogFilePath, true);
				logWriter.WriteLine(string.Empty);
				logWriter.WriteLine(string.Empty);
				logWriter.WriteLine(new string('=', 80));
				logWriter.WriteLine(Assembly.GetExecutingAssembly().GetName().Version.ToString());
				logWriter.WriteLine(new string('=', 80));
				logWriter.Flush();
			}
			return logWriter;
		}

		protected virtual string LogFileName { get { return "XtraEditorsSetup.log"; } }
		/// <summary>
		/// Needs the "SetupFolder" context parameter; if it is missing, the path starts with a
		/// backslash, and the writer is created inside LogMessage's catch-all.
		/// </summary>
		string LogFilePath { get { return Context.Parameters["SetupFolder"] + "\\" + LogFileName; } }

		protected System.Collections.ArrayList Configurations { get { return configurations; } }

		protected virtual void InternalRollback(IDictionary savedState) {
			LogEntry();
			try {
				// Stops at the first configuration that throws; the exception is logged and
				// swallowed, so later configurations are skipped silently.
				foreach(VisualStudioConfiguration cfg in configurations) {
					currentCfg = cfg;
					LogMessage("currentConfiguration=" + currentCfg.VersionString);
					Rollback(cfg, savedState);
				}
			} catch(Exception ex) {
				LogException(ex);
			}
			LogExit();
		}
		protected virtual void InternalUninstall(IDictionary savedState) {
			LogEntry();
			try {
				foreach(VisualStudioConfiguration cfg in configurations) {
					currentCfg = cfg;
					LogMessage("currentConfiguration=" + currentCfg.VersionString);
					Uninstall(cfg, savedState);
				}
			} catch(Exception ex) {
				LogException(ex);
			}
			LogExit();
		}
		protected virtual void InternalInstall(IDictionary stateSaver) {
			LogEntry();
			try {
				foreach(VisualStudioConfiguration cfg in configurations) {
					currentCfg = cfg;
					LogMessage("currentConfiguration=" + currentCfg.VersionString);
					Install(cfg, stateSaver);
				}
			} catch(Exception ex) {
				LogException(ex);
				// Unlike uninstall and rollback, an install failure propagates, so the setup host
				// sees the failure.
				throw;
			}
			LogExit();
		}
		/// <summary>
		/// Empty per-configuration hooks; subclasses override them, and the public overrides below
		/// reach them through the Internal loops.
		/// </summary>
		protected virtual void Install(VisualStudioConfiguration configuration, IDictionary stateSaver) { }
		protected virtual void Uninstall(VisualStudioConfiguration configuration, IDictionary stateSaver) { }
		protected virtual void Rollback(VisualStudioConfiguration configuration, IDictionary stateSaver) { }
		/// <summary>
		/// Output (console and setup log) appears only when the "LogtoConsole" parameter is true. Every exception is
		/// swallowed so logging can never break a setup step.
		/// </summary>
		protected void LogMessage(string message) {
			try {
				if(Context != null && Context.IsParameterTrue("LogtoConsole")) {
					string line = string.Format("{0}\t{1}\t{2}", DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss"), GetType().Name, message);
					Context.LogMessage(line);
					GetLogWriter().WriteLine(line);
					logWriter.Flush();
				}
			} catch { }
		}
		protected void LogException(Exception e) {
			LogMessage("Unhandled exception: " + e.ToString());
		}
		string GetProcName() {
			// Frame 0 is this method and frame 1 is LogEntry or LogExit, so frame 2 is their
			// caller; this holds only when the method is called directly from those two.
			StackTrace trace = new StackTrace(0);
			StackFrame frame = trace.GetFrame(2);
			return frame.GetMethod().Name;
		}
		protected void LogEntry() {
			LogMessage(">\t" + GetProcName());
		}
		protected void LogExit() {
			LogMessage("<\t" + GetProcName());
		}
		protected bool IsRollback { get { return isRollback; } }
		public override void Install(IDictionary stateSaver) {
			LogEntry();
			// base.Install runs the nested installers in Installers first; only then does this
			// instance's own per-configuration loop run.
			base.Install(stateSaver);
			InternalInstall(stateSaver);
			LogExit();
		}
		public override void Rollback(IDictionary savedState) {
			LogEntry();
			// Sets the flag that IsRollback exposes, then runs the uninstall loop, so
			// per-configuration Uninstall overrides are called here rather than Rollback
			// overrides.
			isRollback = true;
			base.Rollback(savedState);
			InternalUninstall(savedState);
			LogExit();
		}
		public override void Uninstall(IDictionary savedState) {
			LogEntry();
			base.Uninstall(savedState);
			InternalUninstall(savedState);
			LogExit();
		}
		/// <summary>
		/// Probes the registry once, at construction; a Visual Studio installed later is not picked
		/// up by this instance.
		/// </summary>
		void AddConfiguration(VisualStudioConfiguration configuration) {
			if(configuration.IsInstalled)
				configurations.Add(configuration);
		}
	}

	/// <summary>
	/// Pairs a .vsdir folder, relative to the project's item templates directory, with the sort
	/// priority written into that folder's registration line.
	/// </summary>
	class VsdirInfo {
		public readonly string VsdirRelativePath;
		public readonly int SortPriority;

		public VsdirInfo(string vsdirRelativePath, int sortPriority) {
			this.VsdirRelativePath = vsdirRelativePath;
			this.SortPriority = sortPriority;
		}
	}

	/// <summary>
	/// Registers one item wizard for one project type: it writes a .vsz launcher into the item
	/// templates directory and a one-line .vsdir file in each listed subfolder.
	/// </summary>
	class WizardInstaller : VisualStudioFeatureInstaller {
		string projectGUID;
		string packageGUID;
		VsdirInfo[] vsdirInfos;
		string localProjectTemplateFileName;
		protected string wizardClassFullName;
		string wizardShortName;
		string wizardDescription;
		string defaultFileName;
		protected string fileExt;
		int wizardIconResID;
		protected bool wizardUI;
		protected string wizardProjectType;

		/// <summary>
		/// Combines the current configuration's Projects key with the project GUID, so each Visual
		/// Studio version resolves its own templates directories.
		/// </summary>
		protected string ProjectRegistryKey { get { return currentCfg.ProjectsRegistryKey + "\\" + projectGUID; } }


		void ProcessException(Exception e) {
			LogException(e);
			// Shows a modal message box, so an interactive setup waits here until the user
			// dismisses it.
			System.Windows.Forms.MessageBox.Show(string.Format("\"{0}\" Wizard installation. An error occurred: {1}", wizardClassFullName, e));
		}
		string GetWizardRegistrationLine(VsdirInfo vsdirInfo) {
			int dirDeepness = 0;
			// The Length check is needed because splitting an empty string still yields one
			// element, which would add a spurious "..\" prefix.
			if(vsdirInfo.VsdirRelativePath.Length > 0)
				dirDeepness = vsdirInfo.VsdirRelativePath.Split('\\').Length;
			string dirDeepnessTemplate = string.Empty;
			for(int i = 0; i < dirDeepness; i++)
				dirDeepnessTemplate += @"..\";
			// Builds a pipe-separated .vsdir line. For "LocalProjectItems\UI", priority 6 and the
			// C# form values, it starts "..\..\AddXtraFormWizCS.vsz| |DevExpress Form|6|",
			// continues with the description, package GUID and 4535, and ends "|0|XtraForm.cs".
			// The ".." prefixes walk back from the .vsdir folder to the .vsz file.
			return dirDeepnessTemplate + wizardClassFullName + ".vsz| |" + wizardShortName + "|" + vsdirInfo.SortPriority + "|" + wizardDescription + "|" + packageGUID + "|" + wizardIconResID + @"|0|" + defaultFileName + "." + fileExt;
		}
		protected string VSZFileName {
			get {
				string templPath = TemplatesPath;
				// An empty templates path means the project type is not registered; callers test
				// for an empty string, not null.
				if(templPath == String.Empty) return String.Empty;
				return templPath + wizardClassFullName + ".vsz";
			}
		}
		bool IsProjectInstalled {
			get { return TemplatesPath != String.Empty; }
		}
		/// <summary>
		/// Reads "ItemTemplatesDir" from HKLM on every access and appends a backslash; it returns
		/// an empty string when the key or the value is missing.
		/// </summary>
		string TemplatesPath {
			get {
				RegistryKey keyProject = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ProjectRegistryKey);
				if(keyProject != null) {
					object projTemplDir = keyProject.GetValue("ItemTemplatesDir");
					keyProject.Close();
					if(projTemplDir == null) return String.Empty;
					return (string)projTemplDir + @"\";
				} else
					return String.Empty;
			}
		}
		/// <summary>
		/// Unlike TemplatesPath, this throws when the project key is missing, and it returns a path
		/// ending in a backslash or an empty string.
		/// </summary>
		protected string WizardsTemplatesDir {
			get {
				RegistryKey keyProject = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ProjectRegistryKey);
				if(keyProject == null)
					throw new Exception("No Visual Studio " + currentCfg.VersionString + " installed");
				string wizardsTemplatesDir = (string)keyProject.GetValue("WizardsTemplatesDir");
				if(wizardsTemplatesDir == null || wizardsTemplatesDir == string.Empty) {
					wizardsTemplatesDir = (string)keyProject.GetValue("ProjectTemplatesDir");
					if(wizardsTemplatesDir != null && wizardsTemplatesDir != string.Empty) {
						// If only ProjectTemplatesDir is set, its last segment is replaced:
						// "A\B\Projects" becomes "A\B\VCWizards". A value with no backslash is
						// treated as no Visual Studio.
						int lastSlashIndex = wizardsTemplatesDir.LastIndexOf('\\');
						if(lastSlashIndex >= 0)
							wizardsTemplatesDir = wizardsTemplatesDir.Substring(0, lastSlashIndex + 1) + @"VCWizards";
						else
							throw new Exception("No Visual Studio " + currentCfg.VersionString + " installed");
					}
				}
				keyProject.Close();
				if(wizardsTemplatesDir == null || wizardsTemplatesDir == string.Empty)
					return string.Empty;
				wizardsTemplatesDir += '\\';
				return wizardsTemplatesDir;
			}
		}
		public WizardInstaller(string projectGUID, string packageGUID, VsdirInfo[] vsdirInfos, string localProjectTemplateFileName, string wizardClassFullName, string wizardShortName, bool wizardUI, string wizardProjectType, string wizardDescription, int wizardIconResID, string defaultFileName, string fileExt) {
			this.projectGUID = projectGUID;
			this.packageGUID = packageGUID;
			this.vsdirInfos = vsdirInfos;
			this.localProjectTemplateFileName = localProjectTemplateFileName;
			this.wizardClassFullName = wizardClassFullName;
			this.wizardShortName = wizardShortName;
			this.wizardDescription = wizardDescription;
			this.defaultFileName = defaultFileName;
			this.fileExt = fileExt;
			this.wizardIconResID = wizardIconResID;
			this.wizardUI = wizardUI;
			this.wizardProjectType = wizardProjectType;
		}
		void DeleteFile(string fileName) {
			try {
				if(File.Exists(fileName))
					File.Delete(fileName);
			} catch(Exception e) {
				ProcessException(e);
			}
		}
		/// <summary>
		/// Deletes each .vsdir file whole rather than editing it, which works because
		/// AddRegistrationLine writes a file with only one line.
		/// </summary>
		void RemoveRegistration() {
			foreach(VsdirInfo vsdirInfo in vsdirInfos)
				RemoveWizardRegistrationLineFromFile(TemplatesPath + vsdirInfo.VsdirRelativePath + "\\" + localProjectTemplateFileName);
			if(VSZFileName != string.Empty)
				DeleteFile(VSZFileName);
		}
		void RemoveWizardRegistrationLineFromFile(string fileName) {
			LogEntry();
			LogMessage("fileName=" + fileName);
			try {
				// Despite the method's name, the whole file is removed; failures are logged and
				// shown, not rethrown.
				if(File.Exists(fileName))
					File.Delete(fileName);
			} catch(Exception e) {
				ProcessException(e);
			}
		}
		protected void WriteConfigFile() {
			LogEntry();
			LogMessage("WizardConfigFileName=" + VSZFileName);
			// When there is no templates directory, the method returns here before LogExit, so
			// that trace has no matching exit line.
			if(VSZFileName == string.Empty) return;
			// Opened with append set to false, so reinstalling overwrites the existing .vsz file.
			using(StreamWriter TW = new StreamWriter(VSZFileName, false))
				WriteConfigFile(TW);
			LogExit();
		}
		protected virtual void WriteConfigFile(StreamWriter streamWriter) {
			// Writes the .vsz launcher: a header line, the wizard engine ProgID for the current
			// Visual Studio version, then name, UI flag and project type parameters. Subclasses
			// can override this to add lines.
			streamWriter.WriteLine("VSWIZARD 7.0");
			streamWriter.WriteLine("Wizard=" + currentCfg.WizardAppIDString);
			streamWriter.WriteLine("Param=\"WIZARD_NAME = " + wizardClassFullName + "\"");
			streamWriter.WriteLine("Param=\"WIZARD_UI = " + wizardUI.ToString().ToUpper() + "\"");
			streamWriter.WriteLine("Param=\"PROJECT_TYPE = " + wizardProjectType + "\"");
		}
		void AddRegistrationLine(string fileName, string registrationLine) {
			LogEntry();
			LogMessage("registrationLine=" + registrationLine);
			LogMessage("fileName=" + fileName);
			// This StreamWriter constructor overwrites the file, so the .vsdir file ends up with
			// this single registration line.
			using(StreamWriter TW = new StreamWriter(fileName))
				TW.WriteLine(registrationLine);
			LogExit();
		}
		protected override void Install(VisualStudioConfiguration configuration, IDictionary stateSaver) {
			LogEntry();
			LogMessage("wizardClassFullName=" + wizardClassFullName);
			LogMessage("configuration=" + currentCfg.VersionString);
			LogMessage("IsProjectInstalled=" + IsProjectInstalled.ToString());
			// Versions whose project type has no ItemTemplatesDir are skipped without error.
			if(IsProjectInstalled) {
				WriteConfigFile();
				foreach(VsdirInfo vsdirInfo in vsdirInfos) {
					string vsdirDir = TemplatesPath + vsdirInfo.VsdirRelativePath;
					// Creates a missing subfolder only when the templates directory itself exists;
					// otherwise the write below throws and the exception reaches InternalInstall.
					if(!Directory.Exists(vsdirDir) && Directory.Exists(TemplatesPath))
						Directory.CreateDirectory(vsdirDir);
					AddRegistrationLine(vsdirDir + "\\" + localProjectTemplateFileName, GetWizardRegistrationLine(vsdirInfo));
				}
			}
			LogExit();
		}
		protected override void Uninstall(VisualStudioConfiguration configuration, IDictionary stateSaver) {
			LogEntry();
			RemoveRegistration();
			LogExit();
		}
		protected override void Rollback(VisualStudioConfiguration configuration, IDictionary stateSaver) {
			LogEntry();
			RemoveRegistration();
			LogExit();
		}
	}


	/// <summary>
	/// Adds template and script deployment to WizardInstaller; it always passes false for the
	/// wizard UI flag.
	/// </summary>
	class XtraEditorsWizardInstaller : WizardInstaller {
		string[] templateFileNames;
		string defaultJsResourceName;

		public XtraEditorsWizardInstaller(string projectGUID, string packageGUID, VsdirInfo[] vsdirInfos, string localProjectTemplateFileName, string wizardClassFullName, string wizardShortName, string wizardProjectType, string wizardDescription, int wizardIconResID, string defaultFileName, string fileExt, string[] templateFileNames, string defaultJsResourceName) :
			base(projectGUID, packageGUID, vsdirInfos, localProjectTemplateFileName, wizardClassFullName, wizardShortName, false, wizardProjectType, wizardDescription, wizardIconResID, defaultFileName, fileExt) {
			this.templateFileNames = templateFileNames;
			this.defaultJsResourceName = defaultJsResourceName;
		}

		protected static void SaveStringToFile(string text, string fileName) {
			using(StreamWriter sw = new StreamWriter(fileName)) {
				sw.WriteLine(text);
			}
		}
		/// <summary>
		/// Reads the whole embedded resource into memory; a missing resource name yields a null
		/// stream, and the code then throws.
		/// </summary>
		private static byte[] LoadResource(string resource) {
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);
			byte[] b = new byte[(int)stream.Length];
			stream.Read(b, 0, b.Length);
			stream.Close();
			return b;
		}
		public static void SaveResourceAsFile(string resource, string fileName) {
			byte[] b = LoadResource(resource);
			// Decodes the resource as ASCII, so any byte above 127 is written back as '?';
			// WriteLine also appends a trailing line break.
			string text = new String(System.Text.Encoding.ASCII.GetChars(b));
			SaveStringToFile(text, fileName);
		}
		/// <summary>
		/// Copies the resource bytes unchanged by writing to the base stream, with no text
		/// decoding.
		/// </summary>
		public static void SaveResourceAsFileBin(string resource, string fileName) {
			byte[] b = LoadResource(resource);
			using(StreamWriter sw = new StreamWriter(fileName)) {
				sw.BaseStream.Write(b, 0, b.Length);
			}
		}
		protected static void EnsureDirectoryExists(string dir) {
			if(!Directory.Exists(dir))
				Directory.CreateDirectory(dir);
		}
		/// <summary>
		/// Creates &lt;wizard&gt;\Scripts\1033 and &lt;wizard&gt;\Templates\1033 under the wizards
		/// directory, one level at a time.
		/// </summary>
		protected void CreateDirectories() {

			string wizardDir = WizardsTemplatesDir + wizardClassFullName + "\\";

			string tempDir = wizardDir;
			EnsureDirectoryExists(tempDir);

			tempDir += "Scripts\\";
			EnsureDirectoryExists(tempDir);

			tempDir += "1033\\";
			EnsureDirectoryExists(tempDir);

			tempDir = wizardDir + "Templates\\";
			EnsureDirectoryExists(tempDir);

			tempDir += "1033\\";
			EnsureDirectoryExists(tempDir);
		}
		/// <summary>
		/// Removes the wizard's folder recursively, including the templates and default.js written
		/// at install.
		/// </summary>
		protected void DeleteWizardFiles() {
			string wizardDir = WizardsTemplatesDir + wizardClassFullName + "\\";
			if(Directory.Exists(wizardDir))
				Directory.Delete(wizardDir, true);
		}
		protected virtual void WriteItemTemplatesAndScripts() {
			// WizardsTemplatesDir reads the registry on each access and can throw when the project
			// key is missing; the Install override catches that.
			if(WizardsTemplatesDir == string.Empty) return;
			string wizardDir = WizardsTemplatesDir + wizardClassFullName + "\\";
			string resNamespace = Assembly.GetExecutingAssembly().GetName().Name;
			string resTemplateFolder = resNamespace + ".Templates.";
			CreateDirectories();
			string infFileContents = String.Empty;
			for(int i = 0, count = templateFileNames.Length; i < count; i++) {
				string templateFile = templateFileNames[i];
				string fileTemplateRow = string.Empty;
				string resFileName = string.Empty;
				// Only the first template gets the extension. With {"NewXtraForm"} and "cs", the
				// resource is "<asm>.Templates.NewXtraForm.cs" and the .inf row is
				// "NewXtraForm.cs". With two or more templates, that row becomes "OpenFile |
				// NewXtraForm.cs".
				if(i == 0) {
					resFileName = templateFile + "." + fileExt;
					if(count > 1)
						fileTemplateRow = "OpenFile | " + resFileName;
					else
						fileTemplateRow = resFileName;
				} else {
					resFileName = templateFile;
					fileTemplateRow = templateFile;
				}
				infFileContents += fileTemplateRow + "\r\n";
				SaveResourceAsFile(resTemplateFolder + resFileName, wizardDir + @"Templates\1033\" + resFileName);
			}
			// Templates.inf lists one row per template, in array order.
			SaveStringToFile(infFileContents, wizardDir + @"Templates\1033\Templates.inf");
			SaveResourceAsFile(resTemplateFolder + defaultJsResourceName, wizardDir + @"Scripts\1033\default.js");
		}
		/// <summary>
		/// Returns the key's default (unnamed) value as a string, or null when the key is missing
		/// or the value is not a string.
		/// </summary>
		string GetHKLMDefaultKeyValue(string keyName) {
			using(RegistryKey rkAssembly = Registry.LocalMachine.OpenSubKey(keyName)) {
				if(rkAssembly == null) return null;
				return rkAssembly.GetValue(string.Empty) as string;
			}
		}
		string GetPublicAssembliesFolder(VisualStudioConfiguration cfg) {
			return GetHKLMDefaultKeyValue(cfg.AssemblyFoldersVersionedRegistryKey + "\\PublicAssemblies");
		}
		string GetDXAsmFolder(VisualStudioConfiguration cfg) {
			return GetHKLMDefaultKeyValue(cfg.AssemblyFoldersRegistryKey);
		}
		protected override void Install(VisualStudioConfiguration cfg, IDictionary stateSaver) {
			LogEntry();
			try {
				base.Install(cfg, stateSaver);
				WriteItemTemplatesAndScripts();
			} catch(Exception ex) {
				LogException(ex);
			}
			LogExit();
		}
		protected override void Uninstall(VisualStudioConfiguration cfg, IDictionary savedState) {
			LogEntry();
			try {
				base.Uninstall(cfg, savedState);
				DeleteWizardFiles();
			} catch(Exception ex) {
				LogException(ex);
			}
			LogExit();
		}
		protected override void Rollback(VisualStudioConfiguration cfg, IDictionary savedState) {
			LogEntry();
			try {
				base.Rollback(cfg, savedState);
				DeleteWizardFiles();
			} catch(Exception ex) {
				LogException(ex);
			}
			LogExit();
		}
		/// <summary>
		/// Changes the file name only if this instance is the first to open the shared static log
		/// writer.
		/// </summary>
		protected override string LogFileName { get { return "XtraReportsSetup.log"; } }
	}

	/// <summary>
	/// RunInstaller(true) makes the setup host create this class and run it and its nested
	/// installers.
	/// </summary>
	[RunInstaller(true)]
	public class XtraReportsInstaller : VisualStudioFeatureInstaller {
		private const string regCSharpProjects = "{FAE04EC0-301F-11d3-BF4B-00C04F79EFBC}";
		private const string packageCSharpProjects = "{FAE04EC1-301F-11d3-BF4B-00C04F79EFBC}";
		private const string regVBProjects = "{F184B08F-C81C-45f6-A57F-5ABD9991F28F}";
		private const string packageVBProjects = "{164B10B9-B200-11D0-8C61-00A0C91E29D5}";
		private const string regJSharpProjects = "{E6FDF86B-F3D1-11D4-8576-0002A516ECE8}";
		private const string packageJSharpProjects = "{E6FDF8B0-F3D1-11D4-8576-0002A516ECE8}";
		private const string regCPPProjects = "{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}";
		private const string packageCPPProjects = "{1B027A40-8F43-11D0-8D11-00A0C91BC942}";

		private const string formWizardDescription = "A Windows Form optimized for use with DevExpress controls";
		private const string controlWizardDescription = "A User Control optimized for use with DevExpress controls";
		private const string formDefaultFileName = "XtraForm";
		private const string controlDefaultFileName = "XtraUserControl";
		private const string formTemplateFileNameCS = "NewXtraForm";
		private const string formTemplateFileNameVB = "NewXtraForm";
		private const string controlTemplateFileNameCS = "NewXtraUserControl";
		private const string controlTemplateFileNameVB = "NewXtraUserControl";
		private const string formWizardDisplayName = "DevExpress Form";
		private const string controlWizardDisplayName = "DevExpress User Control";

		private const int formVbIconResourceId = 4527;
		private const int formCsIconResourceId = 4535;
		private const int controlVbIconResourceId = 4526;
		private const int controlCsIconResourceId = 4532;

		public XtraReportsInstaller() {
			// Configurations is filled by the base constructor; when no supported Visual Studio is
			// found, no wizards are added at all.
			if(Configurations.Count > 0) {
				// C# form wizard, listed in LocalProjectItems and its UI subfolder with priority
				// 6. The VB variant below uses the "Local Project Items" folder names.
				Installers.Add(new XtraEditorsWizardInstaller(regCSharpProjects, packageCSharpProjects, new VsdirInfo[] { 
					new VsdirInfo(@"LocalProjectItems", 6),
					new VsdirInfo(@"LocalProjectItems\UI", 6) },
					@"XtraForm.vsdir", "AddXtraFormWizCS", formWizardDisplayName, "CSPROJ", formWizardDescription, formCsIconResourceId, formDefaultFileName, "cs",
					new string[] { formTemplateFileNameCS }, "defaultXtraFormCs.js"));
				Installers.Add(new XtraEditorsWizardInstaller(regVBProjects, packageVBProjects, new VsdirInfo[] {
					new VsdirInfo(@"Local Project Items", 6),
					new VsdirInfo(@"Local Project Items\UI", 6)},
					@"XtraForm.vsdir", "AddXtraFormWizVB", formWizardDisplayName, "VBPROJ", formWizardDescription, formVbIconResourceId, formDefaultFileName, "vb",
					new string[] { formTemplateFileNameVB }, "defaultXtraFormVb.js"));

				// The user control wizards reuse the project and package GUIDs with priority 8, so
				// they sort after the form wizards.
				Installers.Add(new XtraEditorsWizardInstaller(regCSharpProjects, packageCSharpProjects, new VsdirInfo[] {
					new VsdirInfo(@"LocalProjectItems", 8),
					new VsdirInfo(@"LocalProjectItems\UI", 8)},
					@"XtraUserControl.vsdir", "AddXtraUserControlWizCS", controlWizardDisplayName, "CSPROJ", controlWizardDescription, controlCsIconResourceId, controlDefaultFileName, "cs",
					new string[] { controlTemplateFileNameCS }, "defaultXtraUserControlCs.js"));
				Installers.Add(new XtraEditorsWizardInstaller(regVBProjects, packageVBProjects, new VsdirInfo[] { 
					new VsdirInfo(@"Local Project Items", 8),
					new VsdirInfo(@"Local Project Items\UI", 8) },
					@"XtraUserControl.vsdir", "AddXtraUserControlWizVB", controlWizardDisplayName, "VBPROJ", controlWizardDescription, controlVbIconResourceId, controlDefaultFileName, "vb",
					new string[] { controlTemplateFileNameVB }, "defaultXtraUserControlVb.js"));
			}
		}
	}
}
