/*
 * Copies resources embedded in the running assembly out to disk, either decoded as ASCII text or
 * as raw bytes, and creates folders on demand; both save methods read the whole resource through
 * LoadResource first.
 */
using System.IO;

namespace DevExpress.XtraReports.Installers {
	public class ResourceFile {
		public static void SaveStringToFile(string text, string fileName) {
			using(StreamWriter sw = new StreamWriter(fileName)) {
				sw.WriteLine(text);
			}
		}
		public static void SaveResourceAsFile(string resource, string fileName) {
			byte[] file = LoadResource(resource);
			// ASCII decoding turns any byte above 127 into '?', and WriteLine then appends a line
			// break, so this path suits plain text only.
			string str = new string(System.Text.Encoding.ASCII.GetChars(file));
			SaveStringToFile(str, fileName);
		}
		public static void SaveResourceAsFileBin(string resource, string fileName) {
			byte[] file = LoadResource(resource);
			using(StreamWriter sw = new StreamWriter(fileName)) {
				sw.BaseStream.Write(file, 0, file.Length);
			}
		}
		private static byte[] LoadResource(string resource) {
			System.IO.Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);
			byte[] file = new byte[(int)s.Length];
			s.Read(file, 0, file.Length);
			s.Close();
			return file;
		}
		public static void EnsureDirectoryExists(string dir) {
			if(!Directory.Exists(dir))
				Directory.CreateDirectory(dir);
		}
	}
}
