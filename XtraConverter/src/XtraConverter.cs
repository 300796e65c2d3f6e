/*
 * Rewrites old-format Visual Studio project files so that assembly references starting with one of
 * a fixed list of prefixes gain a '3' after the prefix. One listed assembly reference is dropped,
 * and lines naming those libraries are removed from an embedded licenses.licx. ConvertAll drives
 * the work: each job path is first tried as a solution, which expands into project paths directly
 * or through nested .etp files; if that yields null, the path is treated as a single project. Each
 * project then goes through ConvertProject, which reads it, rewrites it with a regex, patches the
 * licx and writes it back in the same encoding. Progress and final counts are reported through the
 * caller's MessageDelegate.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections;

namespace DevExpress.XtraConverter {
	/// <summary>
	/// Counters filled by ConvertAll; Processed also includes projects that needed no change, so it
	/// can exceed Converted plus WithErrors.
	/// </summary>
	internal struct ConversionResults {
		public int Processed;
		public int WithErrors;
		public int Converted;
	}
	/// <summary>
	/// Takes a composite format string and its arguments, as used with the message constants below.
	/// </summary>
	delegate void MessageDelegate(string format, params object[] args);

	internal class XtraConverter
	{
		//--------------------------------------- constants -------------------------------

		const string XmlAssemblyNameAttributeName = "AssemblyName";
		const string XmlNameAttributeName = "Name";
		const string XmlHintPathAttributeName = "HintPath";
		const string XmlPrivateAttributeName = "Private";
		const string XmlBuildNodeName = "Build";
		const string XmlReferenceNodeName = "Reference";
		const string XmlReferencesNodeName = "References";


		const string SlnSignature = "Microsoft Visual Studio Solution File";


		const string MessageProcessingSolution = "Processing solution '{0}'...\n";
		const string MessageConvertingProjectStarted = "Converting project '{0}'... ";
		const string MessageConvertingProjectOk = "\nOk.\n";
		const string MessageConvertingProjectUnchanged = "Nothing to convert.\n";
		/// <summary>
		/// Only placeholder {1} is used, so ConvertAll's first argument (the project name) is
		/// ignored and just the exception text is shown.
		/// </summary>
		const string MessageConvertingProjectException = "Error:\n\t'{1}'\n";
		/// <summary>
		/// Arguments are expected in the order processed, converted, failed, matching the call at
		/// the end of ConvertAll.
		/// </summary>
		public const string MessageFinalStats = "Projects processed: {0}, successfully converted: {1}, failed conversion: {2}\n";

		const string MessageUnableToReadProject = "Unable to read project: {0}";
		const string MessageUnableToWriteProject = "Unable to write converted project: {0}";
		const string MessageUnableToPatchLicx = "Unable to patch the licenses file: {0}";

		/// <summary>
		/// A reference with this assembly name (compared case-insensitively) is removed entirely
		/// instead of renamed.
		/// </summary>
		const string XpoXtraDataAdapterAssemblyName = "DevExpress.Xpo.XtraData";

		/// <summary>
		/// Each prefix matches an assembly name case-insensitively, either as the whole name or
		/// followed by a dot, so a name that only shares leading letters with a prefix is not
		/// renamed.
		/// </summary>
		static string[] assemblyNamesPrefixes = {"DevExpress.Data", "DevExpress.Utils", "DevExpress.XtraEditors", "DevExpress.XtraBars", "DevExpress.XtraGrid", "DevExpress.XtraNavBar", "DevExpress.XtraPrinting", "DevExpress.XtraReports", "DevExpress.XtraTreeList", "DevExpress.XtraVerticalGrid"};

		/// <summary>
		/// The rebuilt element keeps only Name and AssemblyName, both set to the new name; any
		/// other attributes of the matched element are lost.
		/// </summary>
		const string PatchedReferenceTemplate = "<Reference Name=\"{0}\" AssemblyName=\"{0}\" />";

		/// <summary>
		/// Regex evaluator for each matched Reference element. A name equal to prefix P becomes P3,
		/// and P.Sub becomes P3.Sub: the prefix's own casing plus the rest of the original name. An
		/// empty result deletes the element, and an unmatched name returns the element text
		/// unchanged.
		/// </summary>
		static string ReferencePatcher(Match match){
			string assemblyName = match.Groups[XmlAssemblyNameAttributeName].Value;
			if (assemblyName.ToLower() == XpoXtraDataAdapterAssemblyName.ToLower())
				return string.Empty;

			foreach(string newAssemblyPrefix in assemblyNamesPrefixes)
			{
				string lowerNew = assemblyName.ToLower();
				string lowerPre = newAssemblyPrefix.ToLower();
				if (lowerNew == lowerPre || lowerNew.StartsWith(string.Concat(lowerPre, '.')))
				{
					string newAssemblyName = string.Concat(newAssemblyPrefix, '3', assemblyName.Substring(newAssemblyPrefix.Length));
					return string.Format(PatchedReferenceTemplate, newAssemblyName);
				}
			}
			return match.ToString();
		}

		const string XtraDataAssemblyName = "DevExpress.Data";
		const string XtraEditorsAssemblyName = "DevExpress.XtraEditors";

		
		public static bool ConvertProject(string projectPath, Encoding encoding){
			string projectText;
			try {
				using(StreamReader reader = new StreamReader(projectPath, encoding)) {
					projectText = reader.ReadToEnd();
				}
			}
			catch (Exception ex) { // wrap exception
				throw new Exception(string.Format(MessageUnableToReadProject, ex.Message), ex);
			}
			if (!projectText.StartsWith("<VisualStudioProject>"))
				return false; // not convertable
			// Only self-closing Reference elements whose Name attribute comes directly before
			// AssemblyName are matched. The trailing group skips quoted values, so a '/' or '>'
			// inside a quoted HintPath does not end the match early.
			string convertedText = Regex.Replace(projectText,	@"<Reference\s+Name\s*=\s*""[^""]*""\s+AssemblyName\s*=\s*""(?<AssemblyName>[^""]*)""(""[^""]*""|[^/>])*/>", 
				ReferencePatcher, RegexOptions.IgnoreCase|RegexOptions.Singleline);

			// When nothing changed, neither the project nor the licx file is written.
			if (convertedText == projectText)
				return false; // no converttion needed

			// patch DevExpress.Data load after DevExpress.XtraEditors
			if (convertedText.IndexOf(string.Format(PatchedReferenceTemplate, string.Concat(XtraDataAssemblyName, '3'))) < 0)
			{
				// The DevExpress.Data3 reference is inserted directly before the rewritten
				// XtraEditors3 element, with no separator. This happens only when that element
				// exists and no Data3 reference was produced by renaming.
				int editorsPos = convertedText.IndexOf(string.Format(PatchedReferenceTemplate, string.Concat(XtraEditorsAssemblyName, '3')));
				if (editorsPos >= 0)
					convertedText = convertedText.Substring(0, editorsPos) 
						+ string.Format(PatchedReferenceTemplate, string.Concat(XtraDataAssemblyName, '3'))
						+ convertedText.Substring(editorsPos);
			}

			#region Patch licenses.licx
			// if has licx-file then remove devexpress.*
			if(Regex.IsMatch(convertedText, @"<File\s+RelPath\s*=\s*""licenses\.licx""\s+BuildAction\s*=\s*""EmbeddedResource""\s*/>", RegexOptions.IgnoreCase|RegexOptions.Singleline))
			{
				// Get path
				try {
					// The licx file is looked for next to the project; an empty directory leaves
					// just the file name, resolved against the current directory.
					string licxPath = Path.GetDirectoryName(projectPath);
					if(licxPath.Length > 0 && 
						!licxPath.EndsWith("/") && !licxPath.EndsWith("\\")){
						licxPath = string.Concat(licxPath, '/');
					}
					licxPath = licxPath + "licenses.licx";

					if(File.Exists(licxPath)){
						// Read lines
						string licxContents;
						using(StreamReader reader = new StreamReader(licxPath, encoding)) {
							licxContents = reader.ReadToEnd();
						}
						// The file is rewritten only if some line mentions "devexpress." (ignoring
						// case), and every such line is dropped. The licx is written before the
						// project, so it stays changed even if the later project write fails.
						if(licxContents.ToLower().IndexOf("devexpress.") >= 0){
							using(StringReader reader = new StringReader(licxContents)){
								// The contents were fully read into memory first, so opening the
								// same path for overwrite here does not lose data.
								using(StreamWriter writer = new StreamWriter(licxPath, false, encoding)){
									while(true){
										string line = reader.ReadLine();
										if(line == null)
											break;
										if(line.ToLower().IndexOf("devexpress.") >= 0){
											continue;
										}
										writer.WriteLine(line);
									}
								}
							}
						}
					}

				} catch (Exception ex) { // wrap exception
					throw new Exception(string.Format(MessageUnableToPatchLicx, ex.Message), ex);
				}
			}
			#endregion

			try {
				// Passing false overwrites the project file instead of appending to it.
				using(StreamWriter writer = new StreamWriter(projectPath, false, encoding)) {
					writer.Write(convertedText);
				}
			}
			catch (Exception ex) { // wrap exception
				throw new Exception(string.Format(MessageUnableToWriteProject, ex.Message), ex);
			}
			return true;
		}

		/// <summary>
		/// Appends project paths resolved against the .etp file's folder and recurses into nested
		/// .etp files. On any error the .etp file itself is added, so that converting it fails
		/// and is reported and counted; whatever was already added stays in the list.
		/// </summary>
		public static void AddProjectsFromEtp(IList result, string etpFileName, Encoding encoding){
			try {
				string directory = Path.GetDirectoryName(etpFileName);
				if(directory.Length > 0 && 
					!directory.EndsWith("/") && !directory.EndsWith("\\")){
					directory = string.Concat(directory, '/');
				}
			
				string projectText;
				using(StreamReader reader = new StreamReader(etpFileName, encoding)) {
					projectText = reader.ReadToEnd();
				}
			
				// The greedy pattern spans from the first <References> to the last </References>.
				Match mReferences = Regex.Match(projectText,	"<References>(?<References>.+)</References>", RegexOptions.ExplicitCapture|RegexOptions.Singleline|RegexOptions.IgnoreCase);				
				if(mReferences.Success){
					string references = mReferences.Groups[XmlReferencesNodeName].Value;
					
					// Entries containing ':' or angle brackets, such as drive-qualified paths, do
					// not match and are skipped.
					MatchCollection mFiles = Regex.Matches(references, "<File>(?<ProjectPath>[^:<>]+)</File>", RegexOptions.IgnoreCase|RegexOptions.ExplicitCapture);
			
					foreach(Match mFile in mFiles){
						string projectPath = mFile.Groups["ProjectPath"].Value;
						string lowerProjectPath = projectPath.ToLower();
						if(lowerProjectPath.EndsWith(".csproj") || lowerProjectPath.EndsWith(".vbproj") || lowerProjectPath.EndsWith(".vcproj")){
							result.Add(directory + projectPath);
						}
						else if(lowerProjectPath.EndsWith(".etp")){
							AddProjectsFromEtp(result, directory + projectPath, encoding);
						}
					}
				}
			}
			catch {
				result.Add(etpFileName);
			}

		}

		/// <summary>
		/// Returns null both when the text lacks the solution signature and on any failure;
		/// ConvertAll then treats the path as a single project.
		/// </summary>
		public static ICollection GetProjectsFromSolution(string solutionName, Encoding encoding){
			try {
				string solutionText;
				using(StreamReader reader = new StreamReader(solutionName, encoding)) {
					solutionText = reader.ReadToEnd();
				}
				if (!solutionText.StartsWith(SlnSignature))
					return null;

				string directory = Path.GetDirectoryName(solutionName);
				if(directory.Length > 0 && 
					!directory.EndsWith("/") && !directory.EndsWith("\\")){
					directory = string.Concat(directory, '/');
				}

				// Matches lines of the form Project("type") = "name", "path", ... and captures the
				// third quoted value. Entries with other extensions, such as solution folders, are
				// ignored below.
				MatchCollection mProjects = Regex.Matches(solutionText, "^\\s*Project\\s*\\([\\\"][^\\\"]+[\\\"]\\)\\s*=\\s*[\\\"][^\\\"]+[\\\"]\\s*,\\s*[\\\"](?<ProjectPath>[^\\\"]+)[\\\"].*$",
																	RegexOptions.Multiline|RegexOptions.ExplicitCapture);					
				ArrayList result = new ArrayList();
				foreach(Match m in mProjects){
					string projectPath = m.Groups["ProjectPath"].Value;
					string lowerProjectPath = projectPath.ToLower();
					if(lowerProjectPath.EndsWith(".csproj") || lowerProjectPath.EndsWith(".vbproj") || lowerProjectPath.EndsWith(".vcproj")){
						result.Add(directory + projectPath);							
					}
					else if(lowerProjectPath.EndsWith(".etp")){
						AddProjectsFromEtp(result, directory + projectPath, encoding);
					}
				}
				return result;
			}
			catch {
			}
			return null;
		}

		public static ConversionResults ConvertAll(MessageDelegate reportProgress, ICollection fullJobList){
			// Encoding.Default is used to read and write every solution, .etp, project and licx
			// file.
			Encoding encoding = Encoding.Default;
			ConversionResults res = new ConversionResults();
			foreach(string solutionName in fullJobList)
			{
				ICollection projects = GetProjectsFromSolution(solutionName, encoding);
				if (projects == null)
					projects = new string[]{solutionName}; // not a solution, project only;
				else
					reportProgress(MessageProcessingSolution, solutionName);
				foreach (string projectName in projects)
				{
					reportProgress(MessageConvertingProjectStarted, projectName);
					// The project is counted before the attempt, so a failure is counted both here
					// and in WithErrors.
					res.Processed++;
					try {
						if (ConvertProject(projectName, encoding)) {
							res.Converted++;
							reportProgress(MessageConvertingProjectOk, projectName);
						} else {
							reportProgress(MessageConvertingProjectUnchanged, projectName);
						}
					} catch (Exception ex) {
						res.WithErrors++;
						reportProgress(MessageConvertingProjectException, projectName, ex.Message);
					}
				}
			}
			// Emits an empty line before the summary.
			reportProgress("");
			reportProgress(MessageFinalStats, res.Processed, res.Converted, res.WithErrors);
			return res;
		}

		}
}
