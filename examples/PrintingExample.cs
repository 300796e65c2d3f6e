/*
 * Builds a printing system and a preview bar, gives the bar one hidden button per input ID, and
 * prints the command, command visibility and button visibility that each ID yields. It then draws
 * a two-brick document, hands it to a print control subclass and feeds it three synthetic left
 * clicks; the ChangeClickBrick events those clicks raise are printed, and the exit code is always
 * 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraPrinting.Demos.HierarchicalReport;

namespace Examples {
	// printing [ID ...]: maps each ID to its preview bar command and hides that button; then
	// clicks the bricks of a small document in the hierarchical report's print control.
	static class PrintingExample {
		/// <summary>
		/// Exposes the protected OnMouseClick so a click can be raised with no shown window and no
		/// real mouse input.
		/// </summary>
		class ClickControl : MyPrintControl {
			public void ClickAt(Point p) { OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
		}
		public static int Run(string[] ids) {
			PrintingSystem ps = new PrintingSystem();
			PrintPreviewBar bar = new PrintPreviewBar();
			bar.PrintingSystem = ps;
			foreach(string id in ids) {
				PrintPreviewBarButton button = new PrintPreviewBarButton();
				bar.Buttons.Add(button);
				button.ID = id;
				button.Visible = false;
				Console.WriteLine("{0} -> {1}, visibility {2}, button visible {3}", id, button.Command,
					ps.GetCommandVisibility(button.Command), button.Visible);
			}
			ps.Begin();
			// The modifier is set before drawing, so both bricks below go into the HeadBand area.
			ps.Graph.Modifier = BrickModifier.HeadBand;
			// Only this brick gets an ID, so the click at y = 10 and the click at y = 40 can be
			// told apart in the ChangeClickBrick output.
			ps.Graph.DrawString("Category: Beverages", Color.Black, new RectangleF(0, 0, 300, 20), BorderSide.All).ID = "Beverages";
			ps.Graph.DrawString("plain text", Color.Black, new RectangleF(0, 30, 300, 20), BorderSide.None);
			ps.End();
			using(ClickControl control = new ClickControl()) {
				control.Size = new Size(600, 800);
				control.PrintingSystem = ps;
				control.ChangeClickBrick += (s, e) => Console.WriteLine("ChangeClickBrick: {0}", ((Brick)s).ID);
				Rectangle page = control.PageBounds(0);
				string[] names = { "brick with ID", "brick without ID", "empty space" };
				float[] ys = { 10, 40, 300 };
				for(int i = 0; i < names.Length; i++) {
					Console.WriteLine("click on {0}", names[i]);
					// Brick coordinates are offset by the margins and scaled by Zoom. With Zoom 1
					// and a top margin of 100, the second click lands at page.Y + 140, inside the
					// plain-text brick's 30–50 band, and x = 50 falls inside both 300-wide bricks.
					control.ClickAt(new Point(page.X + (int)((ps.Margins.Left + 50) * control.Zoom), page.Y + (int)((ps.Margins.Top + ys[i]) * control.Zoom)));
				}
			}
			return 0;
		}
	}
}
