// Stand-in for the printing engine: a brick showing a picture stretched over its rectangle.
using System.Drawing;

namespace DevExpress.XtraPrinting {
	public class ImageBrick : Brick {
		public Image Image { get; set; }
		public override void Draw(Graphics g, RectangleF r, Page page) {
			base.Draw(g, r, page);
			if(Image != null) g.DrawImage(Image, r);
		}
	}
}
