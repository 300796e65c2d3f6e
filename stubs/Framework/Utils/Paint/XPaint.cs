// Stand-in for the component framework's paint helpers: gradient fills that tolerate empty bounds.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils.Paint {
	public static class XPaint {
		public static void FillGradient(Graphics g, Rectangle r, Color c1, Color c2, LinearGradientMode mode) {
			if(r.Width <= 0 || r.Height <= 0) return;
			if(c1 == c2) {
				using(SolidBrush b = new SolidBrush(c1)) g.FillRectangle(b, r);
				return;
			}
			using(LinearGradientBrush b = new LinearGradientBrush(r, c1, c2, mode)) g.FillRectangle(b, r);
		}
	}
}
