/*
 * Registers a MyView1 view, selects a view by name on a nav bar with two groups of links, and
 * raises a link click. It then paints the control into a bitmap and prints two sampled pixel
 * colors beside the explorer-bar default styles. The view registry is shared across the process,
 * so registering the same view a second time is expected to throw ArgumentException, which is
 * caught and reported.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.Internal;
using DevExpress.XtraNavBar.ViewInfo;

namespace Examples {
	// navbar [viewName] [out.png]: registers MyView1 (twice, to show the refusal), selects the view
	// by name on a nav bar, paints it and prints the painted colors next to the explorer defaults.
	static class NavBarExample {
		public static int Run(string[] inputs) {
			string viewName = inputs.Length > 0 ? inputs[0] : "MyView1";
			NavBarViewRegistry.Register(new MyView1());
			try {
				NavBarViewRegistry.Register(new MyView1());
			} catch(ArgumentException e) {
				Console.WriteLine("second registration refused: " + e.Message);
			}
			Console.WriteLine("views: " + string.Join(", ", NavBarViewRegistry.ViewNames));
			NavBarControl navBar = new NavBarControl();
			navBar.Size = new Size(200, 240);
			navBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			navBar.PaintStyleName = viewName;
			NavBarGroup reports = navBar.Groups.Add("Reports");
			reports.ItemLinks.Add(new NavBarItem("Simple Report"));
			reports.ItemLinks.Add(new NavBarItem("Master-Detail"));
			navBar.Groups.Add("Web demo").ItemLinks.Add(new NavBarItem("Web Northwind Traders"));
			navBar.LinkClicked += delegate(object sender, NavBarLinkEventArgs e) {
				Console.WriteLine("clicked: " + e.Link.Group.Caption + " / " + e.Link.Caption);
			};
			// The handler is attached first, so this click prints "Reports / Master-Detail".
			reports.ItemLinks[1].PerformClick();
			using(Bitmap bmp = new Bitmap(navBar.Width, navBar.Height)) {
				navBar.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
				Rectangle header = navBar.ViewInfo.HeaderBounds[reports];
				StyleDefaults[] defaults = new ExplorerBarViewInfoRegistrator().GetDefaultStyles();
				Console.WriteLine("view " + navBar.PaintStyleName + " paints:");
				Console.WriteLine("  background at (2,2): " + Hex(bmp.GetPixel(2, 2)) + " (explorer default " + Hex(defaults[0].BackColor) + ")");
				// The pixel is sampled at the header's left edge, one pixel below its top, and
				// compared with the second default style.
				Console.WriteLine("  group header left edge: " + Hex(bmp.GetPixel(header.X, header.Y + 1)) + " (explorer default " + Hex(defaults[1].BackColor) + ")");
				if(inputs.Length > 1) bmp.Save(inputs[1], ImageFormat.Png);
			}
			return 0;
		}
		/// <summary>
		/// Formats red, green and blue as two hex digits each and drops alpha; for example, ARGB
		/// (255, 16, 32, 48) gives "#102030".
		/// </summary>
		static string Hex(Color c) { return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B); }
	}
}
