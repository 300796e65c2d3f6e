// Stand-in for the component framework: finds a demo's data file by walking up from a folder.
using System.IO;

namespace DevExpress.Utils {
	public class FilesHelper {
		// Looks for the relative file name (either slash) in the folder and each of its parents;
		// returns the full path of the first hit, or "" when there is none.
		public static string FindingFileName(string path, string fileName) {
			string rel = fileName.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			for(DirectoryInfo dir = string.IsNullOrEmpty(path) ? null : new DirectoryInfo(path); dir != null; dir = dir.Parent) {
				string full = Path.Combine(dir.FullName, rel);
				if(File.Exists(full)) return full;
			}
			return "";
		}
	}
}
