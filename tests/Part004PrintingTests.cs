/*
 * Tests the print preview bar button, a print control that reports clicks only on bricks that
 * carry an ID, and the footers demo form. The demo form is driven through its private fields.
 * Field reads a private instance field by name, so a renamed field makes GetField return null and
 * the test throws. F writes numbers with at most two decimals in the current culture, so expected
 * footer text is built the same way the checks read it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraPrinting.Demos.FootersDemo;
using DevExpress.XtraPrinting.Demos.HierarchicalReport;
using Xunit;

namespace Tests {
	public class Part004PrintingTests {
		static T Field<T>(object o, string name) {
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}
		static string F(double v) { return string.Format("{0:0.##}", v); }

		[Fact]
		public void PreviewButtonMapsIdAndSyncsToolbarVisibility() {
			PrintPreviewBar bar = new PrintPreviewBar();
			bar.PrintingSystem = new PrintingSystem();
			PrintPreviewBarButton button = new PrintPreviewBarButton();
			bar.Buttons.Add(button);
			// The ID string is matched to a command by name; an unknown ID leaves the current
			// command unchanged.
			button.ID = "ZoomIn";
			Assert.Equal(PrintingSystemCommand.ZoomIn, button.Command);
			// Hiding the button keeps its command visible in the menu only, and showing it
			// restores All; the button's Visible reads back from that state.
			button.Visible = false;
			Assert.Equal(CommandVisibility.Menu, bar.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ZoomIn));
			Assert.False(button.Visible);
			button.Visible = true;
			Assert.Equal(CommandVisibility.All, bar.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ZoomIn));
			Assert.True(button.Visible);
			button.ID = "NoSuchCommand";
			Assert.Equal(PrintingSystemCommand.ZoomIn, button.Command);
			PrintPreviewBarButton loose = new PrintPreviewBarButton();
			// A button that belongs to no bar still keeps its own Visible value.
			loose.Visible = false;
			Assert.False(loose.Visible);
		}

		class ClickControl : MyPrintControl {
			public void ClickAt(int x, int y) {
				Rectangle page = PageBounds(0);
				// Offsets are measured from the page margins, so the pixel point is the page
				// origin plus (margin + offset) times Zoom.
				OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, page.X + (int)((PrintingSystem.Margins.Left + x) * Zoom), page.Y + (int)((PrintingSystem.Margins.Top + y) * Zoom), 0));
			}
		}

		[Fact]
		public void HierarchicalControlRaisesChangeClickBrickOnlyForBricksWithId() {
			PrintingSystem ps = new PrintingSystem();
			ps.Begin();
			Brick withId = ps.Graph.DrawString("Beverages", Color.Black, new RectangleF(0, 0, 200, 20), BorderSide.All);
			withId.ID = "Beverages";
			ps.Graph.DrawString("plain", Color.Black, new RectangleF(0, 30, 200, 20), BorderSide.None);
			ps.End();
			using(ClickControl control = new ClickControl()) {
				control.Size = new Size(600, 800);
				control.PrintingSystem = ps;
				List<object> senders = new List<object>();
				control.ChangeClickBrick += (s, e) => senders.Add(s);
				// y = 10 falls in the ID brick (0 to 20), y = 40 in the plain brick (30 to 50),
				// and y = 300 in neither, so only the first click raises the event, with the brick
				// as sender.
				control.ClickAt(50, 10);
				control.ClickAt(50, 40);
				control.ClickAt(50, 300);
				Assert.Equal(new object[] { withId }, senders);
			}
		}

		[Fact]
		public void FootersDemoPreviewsPageTotalsBlinksAndReopens() {
			using(frmMain form = new frmMain()) {
				form.Show();
				ListBox list = Field<ListBox>(form, "listBox1");
				Assert.Equal(1000, list.Items.Count);
				Field<NumericUpDown>(form, "numericUpDown1").Value = 150;
				// The form starts with 1000 items; setting 150 and pressing Fill refills the list
				// with 150.
				Field<Button>(form, "btnFill").PerformClick();
				Assert.Equal(150, list.Items.Count);

				// Building the document opens the preview form and starts the blink timer.
				Field<Button>(form, "btnCreateDocument").PerformClick();
				PrintingSystem ps = Field<PrintingSystem>(form, "ps");
				Assert.True(ps.PreviewForm.Visible);
				Assert.True(Field<Timer>(form, "timer1").Enabled);
				int n = ps.Pages.Count;
				Assert.True(n > 1);
				List<double> all = new List<double>();
				using(Bitmap bmp = new Bitmap(10, 10))
				using(Graphics g = Graphics.FromImage(bmp)) {
					foreach(Page page in ps.Pages) {
						// Each page is drawn onto a small bitmap before its lines are read.
						ps.DrawPage(g, page);
						// Each page has its header "Page i of n", then the column titles, then
						// data rows whose five cells are all the same value, then a page footer.
						// The footer holds the count, sum, min, max and average of that page, for
						// example 3, 6, 1, 3 and 2 for rows 1, 2 and 3. The last page adds one
						// more line over all 150 rows.
						string[] lines = page.GetLines();
						Assert.Equal(string.Format("Page {0} of {1}", page.Index + 1, n), lines[0]);
						Assert.Equal("Count\tSum\tMin\tMax\tAvg", lines[1]);
						List<double> rows = new List<double>();
						int i = 2;
						// The loop stops at the first line whose cells differ, which is the page
						// footer.
						for(; i < lines.Length && lines[i].Split('\t').Distinct().Count() == 1; i++)
							rows.Add(double.Parse(lines[i].Split('\t')[0]));
						Assert.NotEmpty(rows);
						all.AddRange(rows);
						Assert.Equal(string.Join("\t", F(rows.Count), F(rows.Sum()), F(rows.Min()), F(rows.Max()), F(rows.Average())), lines[i]);
						if(page.Index == n - 1)
							Assert.Equal(string.Join("\t", F(150), F(all.Sum()), F(all.Min()), F(all.Max()), F(all.Average())), lines[i + 1]);
						else
							Assert.Equal(i + 1, lines.Length);
					}
				}
				// The rows from all pages, joined in order, equal the list, so no row is lost or
				// repeated across page breaks.
				Assert.Equal(list.Items.Cast<object>().Select(o => Convert.ToDouble(o)), all);

				ps.PreviewForm.Close();
				// DoEvents lets the close be handled. Then the timer must be off, label2 back to
				// ControlDark, and a second build must reopen the preview.
				Application.DoEvents();
				Assert.False(Field<Timer>(form, "timer1").Enabled);
				Assert.Equal(SystemColors.ControlDark, Field<Label>(form, "label2").ForeColor);
				Field<Button>(form, "btnCreateDocument").PerformClick();
				Assert.True(ps.PreviewForm.Visible);
				Assert.True(Field<Timer>(form, "timer1").Enabled);
				ps.PreviewForm.Close();
			}
		}

		[Fact]
		public void FootersDemoAboutShowsDialog() {
			using(frmMain form = new frmMain()) {
				form.Show();
				string shown = null;
				// The menu click shows the about dialog modally, so this timer polls every 100 ms
				// on the UI thread. It reads the dialog's control texts and closes it, which lets
				// PerformClick return.
				Timer t = new Timer();
				t.Interval = 100;
				t.Tick += delegate {
					Form about = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is DevExpress.Utils.About.frmAbout);
					if(about == null) return;
					shown = string.Join(" ", about.Controls.Cast<Control>().Select(c => c.Text));
					t.Stop();
					about.Close();
				};
				t.Start();
				Field<MenuItem>(form, "menuItem1").PerformClick();
				Assert.Contains("Footers Demo", shown);
			}
		}
	}
}
