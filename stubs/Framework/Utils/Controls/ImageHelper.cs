// Stand-in for the component framework: builds an image list from an image strip embedded in
// an assembly.
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.Utils.Controls {
	public class ImageHelper {
		public static ImageList CreateImageListFromResources(string name, Assembly asm, Size size) {
			ImageList list = new ImageList();
			list.ImageSize = size;
			using(Stream s = asm.GetManifestResourceStream(name)) {
				if(s == null) return list;
				list.Images.AddStrip(new Bitmap(s));
			}
			return list;
		}
	}
}
