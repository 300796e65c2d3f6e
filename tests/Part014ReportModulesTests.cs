/*
 * Opens report modules in one shared main window and checks the documents they produce. Each test
 * clicks a module's navigation link and reads the result in one of three ways: text lines of the
 * pages, typed bricks, or page one rendered to a bitmap and counted by pixel color. Open checks
 * that the module really switched and printed pages before it returns the PrintingSystem. Because
 * every test opens its own module first, the tests don't depend on their order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraReports.UI;
using Xunit;

namespace Tests {
	// The program's main window, shown once for all the module tests.
	public class Part014MainWindow : IDisposable {
		/// <summary>
		/// Built and shown once by xUnit for the whole test class, then disposed after the last
		/// test.
		/// </summary>
		public readonly XtraReportsDemos.MainForm Form = new XtraReportsDemos.MainForm();
		public Part014MainWindow() {
			Form.Show();
			Application.DoEvents();
		}
		/// <summary>
		/// Depth-first search for the first control of type T; it returns null when there is none,
		/// and Open's calls on that result would then throw.
		/// </summary>
		static T Find<T>(Control parent) where T : Control {
			foreach(Control c in parent.Controls) {
				T found = c as T ?? Find<T>(c);
				if(found != null) return found;
			}
			return null;
		}
		// Clicks the module's link; returns the document its preview shows.
		public PrintingSystem Open(string caption) {
			// Flattens the links of every group and clicks the first one with that caption; First
			// throws if no link has it.
			Find<NavBarControl>(Form).Groups.SelectMany(g => g.ItemLinks).First(l => l.Caption == caption).PerformClick();
			Application.DoEvents();
			Assert.Equal(caption, Form.CurrentModule.Caption);
			PrintingSystem ps = Find<PrintControl>(Form.CurrentModule).PrintingSystem;
			Assert.NotEmpty(ps.Pages);
			return ps;
		}
		public void Dispose() { Form.Dispose(); }
	}

	public class Part014ReportModulesTests : IClassFixture<Part014MainWindow> {
		readonly Part014MainWindow window;
		public Part014ReportModulesTests(Part014MainWindow window) { this.window = window; }

		List<string> Lines(string caption) {
			// Lines of all pages, in page order.
			return window.Open(caption).Pages.SelectMany(p => p.GetLines()).ToList();
		}
		static IEnumerable<T> Bricks<T>(PrintingSystem ps) where T : Brick {
			return ps.Pages.SelectMany(p => p.Cast<Brick>()).OfType<T>();
		}
		static Bitmap Render(PrintingSystem ps, float zoom = 1) {
			// Only page 1 is drawn. Zoom scales the drawing while the bitmap stays page-sized, so
			// at 0.75 the page fills the top-left three quarters of it.
			Bitmap page = new Bitmap(ps.PageSize.Width, ps.PageSize.Height);
			using(Graphics g = Graphics.FromImage(page)) {
				g.ScaleTransform(zoom, zoom);
				ps.DrawPage(g, ps.Pages[0]);
			}
			return page;
		}
		/// <summary>
		/// Counts the pixels that match; a 0 result means the color appears nowhere on the page.
		/// </summary>
		static int Count(Bitmap bitmap, Func<Color, bool> match) {
			int n = 0;
			for(int x = 0; x < bitmap.Width; x++)
				for(int y = 0; y < bitmap.Height; y++)
					if(match(bitmap.GetPixel(x, y))) n++;
			return n;
		}

		[Fact]
		public void SimpleReportShowsTitleAndLabels() {
			List<string> lines = Lines("Simple Report");
			Assert.Equal("Hello, World!", lines[0]);
			Assert.Contains("Northwind Traders, 2732 Baker Blvd., Eugene, OR", lines);
		}

		[Fact]
		public void SimpleBindingFormatsProductFields() {
			List<string> lines = Lines("Simple Binding");
			Assert.Contains("Chai\t$18.00\tIn stock: 39", lines);
			Assert.Contains("Packed as 10 boxes x 20 bags", lines);
			// Eight products are printed, each with its own "In stock:" line.
			Assert.Equal(8, lines.Count(l => l.Contains("In stock:")));
		}

		[Fact]
		public void ShrinkGrowMovesLabelsUnderGrownAndEmptyOnes() {
			List<string> lines = Lines("Shrink&Grow");
			// No region: the phone moves up beside the contact.
			Assert.Contains("Charlotte Cooper\t(171) 555-2222", lines);
			// The company name wraps, so the contact goes below the region line, not beside it.
			int region = lines.IndexOf("LA");
			// The line before "LA" must be the wrapped company name and the line after it the
			// contact, so the contact was pushed below the grown label.
			Assert.True(region > 0 && lines[region - 1].StartsWith("New Orleans Cajun Delights"));
			Assert.Equal("Shelley Burke", lines[region + 1]);
		}

		[Fact]
		public void MultiColumnLaysProductsSideBySide() {
			List<string> lines = Lines("Multi-Columns");
			Assert.Contains("Chai\tChang\tAniseed Syrup", lines);
			Assert.Contains("Uncle Bob's Organic Dried Pears\tNorthwoods Cranberry Sauce", lines);
		}

		[Fact]
		public void CustomDrawDrawsStockBars() {
			using(Bitmap page = Render(window.Open("Custom Draw"))) {
				int bar = XtraReportsDemos.CustomDraw.Report.BarColor.ToArgb();
				// One 10-pixel-high bar per product, one pixel per unit in stock.
				Assert.Equal((39 + 17 + 13 + 53 + 0 + 120 + 15 + 6) * 10, Count(page, c => c.ToArgb() == bar));
			}
		}

		[Fact]
		public void UsingBarCodePrintsOneReadableBarcodePerProduct() {
			ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
			// Every image brick is decoded as a barcode, in brick order; a brick that doesn't
			// decode makes Text throw.
			List<string> codes = Bricks<ImageBrick>(window.Open("Using Barcode")).Select(b => reader.Decode((Bitmap)b.Image).Text).ToList();
			// The codes must be 00001 to 00008: five-digit, zero-padded and in order.
			Assert.Equal(Enumerable.Range(1, 8).Select(i => i.ToString("00000")), codes);
		}

		[Fact]
		public void UsingRichTextBoxPrintsFormattedText() {
			PrintingSystem ps = window.Open("Using RichTextBox");
			List<string> lines = ps.Pages[0].GetLines().ToList();
			Assert.StartsWith("Northwind Traders\nWe sell fine foods", lines[0]);
			Assert.Contains("Beverages\tSoft drinks, coffees, teas, beers, and ales", lines);
			using(Bitmap page = Render(ps)) {
				// At least one strongly blue and one strongly red pixel must show that the colored
				// rich text was kept when the page was drawn.
				Assert.True(Count(page, c => c.B > 120 && c.R < 60 && c.G < 60) > 0);
				Assert.True(Count(page, c => c.R > 120 && c.B < 60 && c.G < 60) > 0);
			}
			// At the preview's opening zoom the words stand apart: of the nineteen words on the first
			// line under the title, fifteen or more are followed by a gap of four pixels (words run
			// together leave about ten).
			using(Bitmap page = Render(ps, 0.75f)) {
				// Dark means brightness under 0.6. rows lists the y values from 10 to 809 that
				// have a dark pixel between x 70 and 599; rows[0] starts the title. top is the
				// first dark row after a gap, and bottom is the last row of that band.
				Func<int, int, bool> dark = (x, y) => page.GetPixel(x, y).GetBrightness() < 0.6f;
				List<int> rows = Enumerable.Range(10, 800).Where(y => Enumerable.Range(70, 530).Any(x => dark(x, y))).ToList();
				int top = rows.First(y => y > rows[0] && !rows.Contains(y - 1)), bottom = rows.First(y => y > top && !rows.Contains(y + 1));
				// Each column of that band becomes '#' if it holds ink and a space if not; runs of
				// four or more spaces are the gaps counted between words.
				string line = new string(Enumerable.Range(70, 530).Select(x => Enumerable.Range(top, bottom - top + 1).Any(y => dark(x, y)) ? '#' : ' ').ToArray());
				Assert.True(Regex.Matches(line.Trim(), "    +").Count >= 15, line);
			}
		}

		[Fact]
		public void UsingSubReportPrintsEachSuppliersProducts() {
			List<string> lines = Lines("Using SubReport");
			string[] order = { "Exotic Liquids", "Chai\t10 boxes x 20 bags\t$18.00", "Aniseed Syrup\t12 - 550 ml bottles\t$10.00",
				"New Orleans Cajun Delights", "Chef Anton's Gumbo Mix\t36 boxes\t$21.35", "Grandma Kelly's Homestead" };
			// Every expected line must be found, and at rising positions, so each supplier is
			// followed by its own products.
			List<int> at = order.Select(l => lines.IndexOf(l)).ToList();
			Assert.DoesNotContain(-1, at);
			Assert.Equal(at.OrderBy(i => i), at);
			// The product header repeats once per supplier, three times.
			Assert.Equal(3, lines.Count(l => l == "Product\tQuantity per unit\tUnit price"));
		}

		[Fact]
		public void UsingTablesPrintsBoundCellsWithRowStyles() {
			PrintingSystem ps = window.Open("Using Tables");
			List<string> lines = ps.Pages.SelectMany(p => p.GetLines()).ToList();
			Assert.Equal("Product\tQuantity per unit\tUnit price\tIn stock", lines[0]);
			Assert.Contains("Chai\t10 boxes x 20 bags\t$18.00\t39", lines);
			List<TextBrick> cells = Bricks<TextBrick>(ps).ToList();
			TextBrick chai = cells.First(b => b.Text == "Chai"), chang = cells.First(b => b.Text == "Chang");
			// Cells have borders on all four sides, and rows alternate a tinted and a white
			// background: the first row is tinted, the second white.
			Assert.Equal(BorderSide.All, chai.Sides);
			Assert.Equal(Color.FromArgb(222, 234, 248), chai.BackColor);
			Assert.Equal(Color.White, chang.BackColor);
		}

		[Fact]
		public void UsingTreeViewPrintsCategoriesAndProductsAsTree() {
			List<WinControlContainer.TreeNodeBrick> nodes = Bricks<WinControlContainer.TreeNodeBrick>(window.Open("Using TreeView")).ToList();
			// Lines draws the tree connectors: "T" for a node with later siblings and "L" for the
			// last one. Products under a category that goes on carry a leading "|".
			Assert.Equal(new[] { "Beverages T", "Chai |T", "Chang |L", "Condiments T" }, nodes.Take(4).Select(n => n.Text + " " + n.Lines));
			Assert.Equal("Uncle Bob's Organic Dried Pears  L", nodes.Last().Text + " " + nodes.Last().Lines);
			Assert.Equal(11, nodes.Count);
		}
	}
}
