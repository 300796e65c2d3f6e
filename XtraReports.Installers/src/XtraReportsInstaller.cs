/*
 * Setup-time installer that registers XtraReports V3 item templates and wizard-UI templates for
 * C#, VB, J# and C++ project types, then registers a Delphi IDE add-in in the current user's
 * registry and puts redistributable DLLs in the GAC. The constructor fills Installers with child
 * wizard installers built by the Create* factory methods. Install runs those children through the
 * base class before the Delphi and GAC steps. Rollback and Uninstall run the base undo first and
 * then delete the Delphi registry entries for BDS versions 2.0 and 3.0. The GAC step extracts each
 * DLL from embedded resources to the temp folder, runs gacutil on it and deletes the copy.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Security.Permissions;
using System.Reflection;
using Microsoft.Win32;
using System.Windows.Forms;
 
namespace DevExpress.XtraReports.Installers {
	[RunInstaller(true)]
	public class XtraReportsInstaller : XtraReportsInstallerBase {
		#region Project Type GUIDs constants

		/// <summary>
		/// Each language has a pair of GUIDs: the reg* one is always passed as the first argument
		/// and the package* one as the second argument of that language's wizard installer
		/// constructors.
		/// </summary>
		private const string regCSharpProjects = "{FAE04EC0-301F-11d3-BF4B-00C04F79EFBC}";
		private const string packageCSharpProjects = "{FAE04EC1-301F-11d3-BF4B-00C04F79EFBC}";
		private const string regVBProjects = "{F184B08F-C81C-45f6-A57F-5ABD9991F28F}";
		private const string packageVBProjects = "{164B10B9-B200-11D0-8C61-00A0C91E29D5}";		
		private const string regJSharpProjects = "{E6FDF86B-F3D1-11D4-8576-0002A516ECE8}";
		private const string packageJSharpProjects = "{E6FDF8B0-F3D1-11D4-8576-0002A516ECE8}";
		private const string regCPPProjects = "{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}";
		private const string packageCPPProjects = "{1B027A40-8F43-11D0-8D11-00A0C91BC942}";

		#endregion

		#region Wizard Inf Strings

		private const string wizardDescription = "A class for creating reports using the visual designer";
		private const string wizardUIDescription = "Create new XtraReport using XtraReport Wizard";
		/// <summary>
		/// Inside WriteDelphiAddinRegistryEntries a local variable with the same name hides this
		/// constant.
		/// </summary>
		private const string fileName = "XtraReport";
		private const string templateFileNameCS = "NewXtraReportV3";
		private const string templateFileNameVB = "NewXtraReportV3";
		private const string templateFileNameJS = "NewXtraReportV3";
		private const string templateFileNameCPP = "NewXtraReportV3";
		private const string wizardDisplayName = "XtraReport V3 Class";
		private const string wizardUIDisplayName = "XtraReport V3 Wizard";
		/// <summary>
		/// J# reuses the C# icon id.
		/// </summary>
		private const int vbIconResourceId = 4512;
		private const int csIconResourceId = 4517;
		private const int jsIconResourceId = 4517;
		private const int cppIconResourceId = 9563;

		#endregion

		#region Delphi Consts

		/// <summary>
		/// Written as the data of the add-in registry value and matched by data on removal, so
		/// changing this text means values written with the old text are no longer found and
		/// deleted.
		/// </summary>
		private const string delphiAddinValue = "XtraReports V3 Designer";
		/// <summary>
		/// Name of the subkey created under AssemblyFolders on registration and deleted with its
		/// whole tree on removal.
		/// </summary>
		private const string delphiDXAsmFolderKeyName = "DevExpress V3";

		#endregion

		/// <summary>
		/// Local and Web variants differ only in the project items folder name, whose casing and
		/// spacing differ per language and are passed exactly as written.
		/// </summary>
		private XRWizardInstaller CreateCSInstallerCommon(string projectItemsDir)
		{
			return new XRWizardInstaller(regCSharpProjects, packageCSharpProjects, projectItemsDir, "XtraReportsV3.vsdir",
				"CSharpAddXtraReportV3Wiz", wizardDisplayName, "CSPROJ", 40, wizardDescription, csIconResourceId, fileName, "cs", templateFileNameCS);
		}
		
		private XRWizardInstaller CreateCSInstallerLocal()
		{
			return CreateCSInstallerCommon("LocalProjectItems");
		}
		
		private XRWizardInstaller CreateCSInstallerWeb()
		{
			return CreateCSInstallerCommon("webprojectitems");
		}
		
		private XRWizardUIInstaller CreateCSInstallerCommonWiz(string projectItemsDir)
		{
			return new XRWizardUIInstaller(regCSharpProjects, packageCSharpProjects, projectItemsDir, "XtraReportsV3Wiz.vsdir",
				"CSharpAddXtraReportV3WizUI", wizardUIDisplayName, "CSPROJ", 40, wizardUIDescription, csIconResourceId, fileName, "cs", templateFileNameCS);
		}

		private XRWizardUIInstaller CreateCSInstallerLocalWiz()
		{
			return CreateCSInstallerCommonWiz("LocalProjectItems");
		}
		
		private XRWizardUIInstaller CreateCSInstallerWebWiz()
		{
			return CreateCSInstallerCommonWiz("webprojectitems");
		}
		
		private XRWizardInstaller CreateVBInstallerCommon(string projectItemsDir)
		{
			return new XRWizardInstaller(regVBProjects, packageVBProjects, projectItemsDir, "XtraReportsV3.vsdir",
				"XtraReportV3", wizardDisplayName, "VBPROJ", 40, wizardDescription, vbIconResourceId, fileName, "vb", templateFileNameVB);
		}
		
		private XRWizardInstaller CreateVBInstallerLocal()
		{
			return CreateVBInstallerCommon("Local Project Items");
		}

		private XRWizardInstaller CreateVBInstallerWeb()
		{
			return CreateVBInstallerCommon("Web Project Items");
		}
		
		private XRWizardUIInstaller CreateVBInstallerCommonWiz(string projectItemsDir)
		{
			return new XRWizardUIInstaller(regVBProjects, packageVBProjects, projectItemsDir, "XtraReportsV3Wiz.vsdir",
				"XtraReportV3UI", wizardUIDisplayName, "VBPROJ", 40, wizardUIDescription, vbIconResourceId, fileName, "vb", templateFileNameVB);
		}

		private XRWizardUIInstaller CreateVBInstallerLocalWiz()
		{
			return CreateVBInstallerCommonWiz("Local Project Items");
		}

		private XRWizardUIInstaller CreateVBInstallerWebWiz()
		{
			return CreateVBInstallerCommonWiz("Web Project Items");
		}
		
		private XRWizardInstaller CreateJSInstallerCommon(string projectItemsDir)
		{
			// J# item templates use the XRWizardJSInstaller subclass, while the J# wizard-UI
			// templates below use the plain XRWizardUIInstaller.
			return new XRWizardJSInstaller(regJSharpProjects, packageJSharpProjects, projectItemsDir, "XtraReportsV3.vsdir",
			"VJSharpAddXtraReportV3Wiz", wizardDisplayName, "JSHPROJ", 40, wizardDescription, jsIconResourceId, fileName, "jsl", templateFileNameJS);
		}
		
		private XRWizardInstaller CreateJSInstallerLocal()
		{
			return CreateJSInstallerCommon("localprojectitems");
		}
		
		private XRWizardInstaller CreateJSInstallerWeb()
		{
			return CreateJSInstallerCommon("webprojectitems");
		}
		
		private XRWizardUIInstaller CreateJSInstallerCommonWiz(string projectItemsDir)
		{
			return new XRWizardUIInstaller(regJSharpProjects, packageJSharpProjects, projectItemsDir, "XtraReportsV3Wiz.vsdir",
				"VJSharpAddXtraReportV3WizUI", wizardUIDisplayName, "JSHPROJ", 40, wizardUIDescription, jsIconResourceId, fileName, "jsl", templateFileNameJS);
		}

		private XRWizardUIInstaller CreateJSInstallerLocalWiz()
		{
			return CreateJSInstallerCommonWiz("localprojectitems");
		}
		
		private XRWizardUIInstaller CreateJSInstallerWebWiz()
		{
			return CreateJSInstallerCommonWiz("webprojectitems");
		}
		
		private XRWizardInstaller CreateCPPInstallerCommon(string projectItemsDir)
		{
			// C++ items use the "h" extension and pass one extra template name with a .cpp suffix,
			// giving "NewXtraReportV3.cpp".
			return new XRWizardInstaller(regCPPProjects, packageCPPProjects, projectItemsDir, "XtraReportsV3.vsdir",
				"VCAddXtraReportV3Wiz", wizardDisplayName, "VCPROJ", 40, wizardDescription, cppIconResourceId, fileName, "h", templateFileNameCPP, templateFileNameCPP + ".cpp");
		}

		private XRWizardInstaller CreateCPPInstallerLocal()
		{
			return CreateCPPInstallerCommon("Utility");
		}

		private XRWizardInstaller CreateCPPInstallerWeb()
		{
			return CreateCPPInstallerCommon("Web");
		}
		
		private XRWizardUIInstaller CreateCPPInstallerCommonWiz(string projectItemsDir)
		{
			return new XRWizardUIInstaller(regCPPProjects, packageCPPProjects, projectItemsDir, "XtraReportsV3Wiz.vsdir",
				"VCAddXtraReportV3WizUI", wizardUIDisplayName, "VCPROJ", 40, wizardUIDescription,cppIconResourceId, fileName, "h", templateFileNameCPP, templateFileNameCPP + ".cpp");
		}

		private XRWizardUIInstaller CreateCPPInstallerLocalWiz()
		{
			return CreateCPPInstallerCommonWiz("Utility");
		}

		private XRWizardUIInstaller CreateCPPInstallerWebWiz()
		{
			return CreateCPPInstallerCommonWiz("Web");
		}
		
		/// <summary>
		/// Adds fourteen children: item installers for all four languages, then wizard-UI
		/// installers for C#, VB and J#; the C++ wizard-UI factories are not called here. When
		/// Configurations is empty nothing is added.
		/// </summary>
		public XtraReportsInstaller(): base() {
			if(Configurations.Count > 0) {
				Installers.Add(CreateCSInstallerLocal());
				Installers.Add(CreateCSInstallerWeb());
				Installers.Add(CreateVBInstallerLocal());
				Installers.Add(CreateVBInstallerWeb());
				Installers.Add(CreateJSInstallerLocal());
				Installers.Add(CreateJSInstallerWeb());
				Installers.Add(CreateCPPInstallerLocal());
				Installers.Add(CreateCPPInstallerWeb());
				Installers.Add(CreateCSInstallerLocalWiz());
				Installers.Add(CreateCSInstallerWebWiz());
				Installers.Add(CreateVBInstallerLocalWiz());
				Installers.Add(CreateVBInstallerWebWiz());
				Installers.Add(CreateJSInstallerLocalWiz());
				Installers.Add(CreateJSInstallerWebWiz());
			}
		}
		
		#region Delphi Addin

		/// <summary>
		/// Returns null when the key is absent, the RootDir value is missing or not a string, or
		/// reading it throws; the finally closes the key on every path after it was opened.
		/// </summary>
		private string GetDXInstallRoot()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Developer Express Inc.NET.v3");
			if(key == null)
				return null;
			try
			{
				return key.GetValue("RootDir") as string;
			}
			catch
			{
				return null;
			}
			finally
			{
				key.Close();
			}
		}

		private string GetDXCommonRoot()
		{
			// For example, a shared documents folder D yields D\DevExpress\.NET.v3.
			string docs = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
			return System.IO.Path.Combine(docs, "DevExpress\\.NET.v3");
		}

		/// <summary>
		/// The registry value name is the full add-in path and its data is delphiAddinValue; with
		/// root R and the Delphi8 add-in the name becomes
		/// R\System\XtraReports\DevExpress.XtraReports3.Design.Delphi8.dll. Nothing is written when
		/// the install root or the BDS key is missing.
		/// </summary>
		private void WriteDelphiAddinRegistryEntries(string bdsVersion, string addinAssemblyName)
		{
			string root = GetDXInstallRoot();
			if(root == null)
				return;
			string fileName = System.IO.Path.Combine(root, "System\\XtraReports\\" + addinAssemblyName);
			RegistryKey installedAddinsKey = Registry.CurrentUser.OpenSubKey("Software\\Borland\\BDS\\" + bdsVersion + "\\Known IDE Assemblies", true);
			if(installedAddinsKey == null)
				return;
			installedAddinsKey.SetValue(fileName, delphiAddinValue);
			installedAddinsKey.Close();
		}
		/// <summary>
		/// CreateSubKey opens the subkey if it already exists, so repeated runs just overwrite its
		/// default value with the common root; nothing happens if the BDS AssemblyFolders key is
		/// absent.
		/// </summary>
		private void WriteDelphiAssemblyFolderRegistryEntries(string bdsVersion)
		{
			string commonRoot = GetDXCommonRoot();
			RegistryKey assemblyFoldersKey = Registry.CurrentUser.OpenSubKey("Software\\Borland\\BDS\\" + bdsVersion + "\\AssemblyFolders", true);
			if(assemblyFoldersKey == null)
				return;
			RegistryKey dxAssemblyKey = assemblyFoldersKey.CreateSubKey(delphiDXAsmFolderKeyName);
			dxAssemblyKey.SetValue("", commonRoot);
			dxAssemblyKey.Close();
			assemblyFoldersKey.Close();

		}
		/// <summary>
		/// Removing first matters because removal matches by data: any earlier entry with a
		/// different path name is cleared, so only one add-in value remains after the write.
		/// </summary>
		private void RegisterDelphiAddinCore(string bdsVersion, string addinAssemblyName)
		{
			UnregisterDelphiAddinCore(bdsVersion);
			WriteDelphiAddinRegistryEntries(bdsVersion, addinAssemblyName);
			WriteDelphiAssemblyFolderRegistryEntries(bdsVersion);
		}
		private void RegisterDelphiAddin()
		{
			// BDS 2.0 gets the Delphi8 add-in and BDS 3.0 the Delphi9 add-in.
			RegisterDelphiAddinCore("2.0", "DevExpress.XtraReports3.Design.Delphi8.dll");
			RegisterDelphiAddinCore("3.0", "DevExpress.XtraReports3.Design.Delphi9.dll");
		}
		private void RemoveDelphiAddinRegistryEntries(string bdsVersion)
		{
			RegistryKey installedAddinsKey = Registry.CurrentUser.OpenSubKey("Software\\Borland\\BDS\\" + bdsVersion + "\\Known IDE Assemblies", true);
			if(installedAddinsKey == null)
				return;
			// The names are read once before the loop, so deleting values while looping does not
			// shift the list; passing false makes DeleteValue skip a name that is already gone
			// instead of throwing.
			int valueCount = installedAddinsKey.ValueCount;
			string[] valueNames = installedAddinsKey.GetValueNames();
			for(int i = 0; i < valueCount; i++)
			{
				string value = installedAddinsKey.GetValue(valueNames[i]) as string;
				if(value != null && value == delphiAddinValue)
					installedAddinsKey.DeleteValue(valueNames[i], false);
			}
			installedAddinsKey.Close();
		}
		private void RemoveDelphiAssemblyFolderRegistryEntries(string bdsVersion)
		{
			RegistryKey assemblyFoldersKey = Registry.CurrentUser.OpenSubKey("Software\\Borland\\BDS\\" + bdsVersion + "\\AssemblyFolders", true);
			if(assemblyFoldersKey == null)
				return;
			try
			{
				// DeleteSubKeyTree throws when the subkey does not exist; the empty catch lets
				// removal run harmlessly on machines where registration never happened.
				assemblyFoldersKey.DeleteSubKeyTree(delphiDXAsmFolderKeyName);
			}
			catch
			{
			}
			assemblyFoldersKey.Close();
		}
		private void UnregisterDelphiAddinCore(string bdsVersion)
		{
			RemoveDelphiAddinRegistryEntries(bdsVersion);
			RemoveDelphiAssemblyFolderRegistryEntries(bdsVersion);
		}
		private void UnregisterDelphiAddin()
		{
			UnregisterDelphiAddinCore("2.0");
			UnregisterDelphiAddinCore("3.0");
		}

		#endregion

		#region DLL Gac

		/// <summary>
		/// Tries sdkInstallRoot, then the v1.1 and v2.0 variants, taking the first non-null value,
		/// and returns an empty string if the key or all three values are missing. The root is
		/// joined by plain concatenation, so it must end with a path separator.
		/// </summary>
		private string GetGACUtilFileName()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\.NETFramework");
			if(key == null)
				return String.Empty;
			object o = key.GetValue("sdkInstallRoot");
			if(o == null)
				o = key.GetValue("sdkInstallRootv1.1");
			if(o == null)
				o = key.GetValue("sdkInstallRootv2.0");
			key.Close();
			if(o != null)
				return o.ToString() + @"BIN\gacutil.exe";
			return String.Empty;
		}

		private void RegisterDllInGAC(string fileName)
		{
			// The path is quoted so a temp folder containing spaces reaches the gacutil /i option
			// as a single argument.
			StartProcess(GetGACUtilFileName(), " /i \"" + fileName + "\"", true);
		}

		private void GACResourceFile(string resourceFileName)
		{
			string path = Path.GetTempPath();
			if(path == null)
				return;
			// The embedded resource is named from the assembly name, so for assembly A and
			// "Office.dll" the lookup is "A.Redist.Office.dll".
			string filename = Path.Combine(path, resourceFileName);
			try
			{
				string projName = Assembly.GetExecutingAssembly().GetName().Name;
				string resourcePath = projName + ".Redist." + resourceFileName;
				ResourceFile.SaveResourceAsFileBin(resourcePath, filename);
				RegisterDllInGAC(filename);
			}
			finally
			{
				// Runs even when extraction or gacutil fails, so the temp copy never outlives this
				// call.
				if(File.Exists(filename))
					File.Delete(filename);
			}
		}
		
		private void GACDelphiRedistFiles()
		{
			GACResourceFile("envdte.dll");
			GACResourceFile("extensibility.dll");
			GACResourceFile("Office.dll");
		}
		
		private void UnGACDelphiRedistFiles()
		{
		}
		
		#endregion

		/// <summary>
		/// Callers must hold unmanaged-code permission, as registry and process work need it.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public override void Install(IDictionary stateSaver)
		{
			LogEntry();
			try
			{
				// Child installers run first; an exception at any step is logged and thrown on,
				// so later steps are skipped and the setup engine starts its rollback.
				base.Install(stateSaver);
				RegisterDelphiAddin();
				GACDelphiRedistFiles();
			}
			catch(Exception e)
			{
				LogMessage(e.GetType().FullName + ": " + e.ToString());
				throw;
			}
			// Reached only on success, because the catch above rethrows.
			LogExit();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public override void Rollback(IDictionary savedState)
		{
			LogEntry();
			try
			{
				base.Rollback(savedState);
				UnregisterDelphiAddin();
				UnGACDelphiRedistFiles();
			}
			catch(Exception e)
			{
				LogMessage(e.GetType().FullName + ": " + e.ToString());
			}
			LogExit();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public override void Uninstall(IDictionary savedState)
		{
			LogEntry();
			try
			{
				base.Uninstall(savedState);
				UnregisterDelphiAddin();
				UnGACDelphiRedistFiles();
			}
			catch(Exception e)
			{
				LogMessage(e.GetType().FullName + ": " + e.ToString());
			}
			LogExit();
		}
	}
}
