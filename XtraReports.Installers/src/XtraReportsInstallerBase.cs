/*
 * Installs report item wizards for the IDE on top of the editors setup classes. XRWizardInstaller
 * writes each wizard's item templates, a Templates.inf index and the default.js script from this
 * assembly's embedded resources into the wizard's templates folder. The UI variant only switches
 * on wizardUI, and the JS variant adds nothing. XtraReportsInstallerBase supplies the log file
 * name and a helper that runs an external program and logs its exit code.
 */
using System.Diagnostics;
using System.Reflection;
using DevExpress.XtraEditors.Installers;

namespace DevExpress.XtraReports.Installers {
	/// <summary>
	/// The editors setup's feature installer, logging to the reports setup log, plus the process
	/// start the GAC step uses.
	/// </summary>
	public class XtraReportsInstallerBase : VisualStudioFeatureInstaller {
		protected override string LogFileName { get { return "XtraReportsSetup.log"; } }
		protected void StartProcess(string fileName, string arguments, bool wait) {
			LogMessage("StartProcess: " + fileName + " " + arguments);
			ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
			// With UseShellExecute off, fileName must be an executable the process API can start
			// directly, not a document opened by association.
			info.UseShellExecute = false;
			Process process = Process.Start(info);
			// Without wait, the call returns right after the start and no exit code is logged.
			if(wait) {
				process.WaitForExit();
				LogMessage("ExitCode=" + process.ExitCode);
			}
		}
	}

	/// <summary>
	/// The editors setup's item wizard for one project-items folder; the templates and the wizard
	/// script are taken from this assembly.
	/// </summary>
	class XRWizardInstaller : XtraEditorsWizardInstaller {
		string[] templateFileNames;

		public XRWizardInstaller(string projectGUID, string packageGUID, string projectItemsDir, string localProjectTemplateFileName, string wizardClassFullName, string wizardShortName, string wizardProjectType, int sortPriority, string wizardDescription, int wizardIconResID, string defaultFileName, string fileExt, params string[] templateFileNames) :
			base(projectGUID, packageGUID, new VsdirInfo[] { new VsdirInfo(projectItemsDir, sortPriority) }, localProjectTemplateFileName, wizardClassFullName, wizardShortName, wizardProjectType, wizardDescription, wizardIconResID, defaultFileName, fileExt, templateFileNames, "default.js") {
			// The names are kept here because WriteItemTemplatesAndScripts loops over them.
			this.templateFileNames = templateFileNames;
		}
		protected override void WriteItemTemplatesAndScripts() {
			// With no templates directory nothing is written at all, not even the directories.
			if(WizardsTemplatesDir == string.Empty) return;
			string wizardDir = WizardsTemplatesDir + wizardClassFullName + "\\";
			// Resources are looked up as this prefix plus a file name.
			string resTemplateFolder = Assembly.GetExecutingAssembly().GetName().Name + ".Templates.";
			CreateDirectories();
			string infFileContents = string.Empty;
			for(int i = 0; i < templateFileNames.Length; i++) {
				// Only the first template name gets fileExt appended, and the others are used as
				// given. Names {"NewReport", "NewReport.resx"} with fileExt "cs" give NewReport.cs
				// and NewReport.resx.
				string resFileName = i == 0 ? templateFileNames[i] + "." + fileExt : templateFileNames[i];
				// Templates.inf lists one file per line. With more than one template the first
				// line is prefixed, as in "OpenFile | NewReport.cs" followed by "NewReport.resx",
				// while a single template is listed bare.
				infFileContents += (i == 0 && templateFileNames.Length > 1 ? "OpenFile | " : "") + resFileName + "\r\n";
				ResourceFile.SaveResourceAsFile(resTemplateFolder + resFileName, wizardDir + @"Templates\1033\" + resFileName);
			}
			ResourceFile.SaveStringToFile(infFileContents, wizardDir + @"Templates\1033\Templates.inf");
			// The script is always default.js from the same resource folder, whatever the template
			// list holds.
			ResourceFile.SaveResourceAsFile(resTemplateFolder + "default.js", wizardDir + @"Scripts\1033\default.js");
		}
	}

	class XRWizardUIInstaller : XRWizardInstaller {
		public XRWizardUIInstaller(string projectGUID, string packageGUID, string projectItemsDir, string localProjectTemplateFileName, string wizardClassFullName, string wizardShortName, string wizardProjectType, int sortPriority, string wizardDescription, int wizardIconResID, string defaultFileName, string fileExt, params string[] templateFileNames) :
			base(projectGUID, packageGUID, projectItemsDir, localProjectTemplateFileName, wizardClassFullName, wizardShortName, wizardProjectType, sortPriority, wizardDescription, wizardIconResID, defaultFileName, fileExt, templateFileNames) {
			// The only difference from XRWizardInstaller is that this sets the base installer's
			// wizardUI field.
			this.wizardUI = true;
		}
	}

	class XRWizardJSInstaller : XRWizardInstaller {
		public XRWizardJSInstaller(string projectGUID, string packageGUID, string projectItemsDir, string localProjectTemplateFileName, string wizardClassFullName, string wizardShortName, string wizardProjectType, int sortPriority, string wizardDescription, int wizardIconResID, string defaultFileName, string fileExt, params string[] templateFileNames) :
			base(projectGUID, packageGUID, projectItemsDir, localProjectTemplateFileName, wizardClassFullName, wizardShortName, wizardProjectType, sortPriority, wizardDescription, wizardIconResID, defaultFileName, fileExt, templateFileNames) {
		}
	}
}
