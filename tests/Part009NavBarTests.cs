/*
 * Checks that the custom NavBar view MyView1 can be put in the process-wide view registry once,
 * chosen by its name through PaintStyleName, and painted with its own colors. Painted renders the
 * whole control into a bitmap and compares one pixel, so the assertions check what was drawn, not
 * the appearance properties.
 */
using System;
using System.Drawing;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.Internal;
using Xunit;

namespace Tests {
	public class Part009NavBarTests {
		// True when the painted pixel matches the color (gradients may shift it by a few steps).
		static bool Painted(NavBarControl navBar, Point p, Color c) {
			using(Bitmap bmp = new Bitmap(navBar.Width, navBar.Height)) {
				navBar.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
				Color b = bmp.GetPixel(p.X, p.Y);
				// The three channel differences are summed and must stay under 6: against
				// (123,162,231), the color (122,161,231) is off by 2 and passes, while
				// (120,160,230) is off by 3+2+1=6 and fails.
				return Math.Abs(b.R - c.R) + Math.Abs(b.G - c.G) + Math.Abs(b.B - c.B) < 6;
			}
		}

		[Fact]
		public void MyView1SelectedByNamePaintsExplorerDefaultsAndIsRegisteredOnce() {
			// The registry lives for the whole process, so the view is registered only if Find
			// doesn't already have it; the test expects a second registration under the same name
			// to throw.
			if(NavBarViewRegistry.Find("MyView1") == null) NavBarViewRegistry.Register(new MyView1());
			Assert.Throws<ArgumentException>(() => NavBarViewRegistry.Register(new MyView1()));

			NavBarControl navBar = new NavBarControl();
			navBar.Size = new Size(200, 200);
			navBar.PaintStyleName = "MyView1";
			NavBarGroup group = navBar.Groups.Add("Reports");
			group.ItemLinks.Add(new NavBarItem("Master-Detail"));
			Assert.IsType<MyView1>(navBar.View);
			// One pixel below the header's top-left corner, so the sample lies inside the header
			// rather than on its edge.
			Point header = navBar.ViewInfo.HeaderBounds[group].Location + new Size(0, 1);
			Assert.True(Painted(navBar, new Point(2, 2), Color.FromArgb(123, 162, 231)));
			Assert.True(Painted(navBar, header, Color.White));

			// The appearance overrides the view's default only where its option is set.
			navBar.Appearance.Background.BackColor = Color.Red;
			// BackColor alone changes nothing drawn; the red shows only once UseBackColor is set.
			Assert.True(Painted(navBar, new Point(2, 2), Color.FromArgb(123, 162, 231)));
			navBar.Appearance.Background.Options.UseBackColor = true;
			Assert.True(Painted(navBar, new Point(2, 2), Color.Red));
		}
	}
}
