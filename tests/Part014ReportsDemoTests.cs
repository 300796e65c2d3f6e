/*
 * Drives the reports demo's main form and checks the preview content, the web page, export and the
 * menus. Each test builds and disposes its own MainForm and reaches private members with Field.
 * Click switches modules through the nav bar and returns the PreviewControl, and Lines and Bricks
 * read that control's report. WithDialog lets a test act on a modal dialog: a timer running inside
 * the dialog's loop finds the first visible new form and passes it to inspect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using XtraReportsDemos;
using Xunit;

namespace Tests {
	public class Part014ReportsDemoTests {
		/// <summary>
		/// GetField on a derived type never returns private fields declared in its base classes, so
		/// the loop asks each type in the chain in turn and throws MissingFieldException if none
		/// declares the name.
		/// </summary>
		static T Field<T>(object o, string name) {
			for(Type t = o.GetType(); t != null; t = t.BaseType) {
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if(f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(name);
		}
		static MainForm Open() {
			MainForm form = new MainForm();
			form.Show();
			Application.DoEvents();
			return form;
		}
		static PreviewControl Click(MainForm form, string caption) {
			NavBarControl navBar = Field<NavBarControl>(form, "navBar");
			navBar.Groups.SelectMany(g => g.ItemLinks).First(l => l.Caption == caption).PerformClick();
			Application.DoEvents();
			// The cast throws if the shown module is not a PreviewControl.
			return (PreviewControl)form.CurrentModule;
		}
		static List<string> Lines(PreviewControl module) {
			return module.Report.PrintingSystem.Pages.SelectMany(p => p.GetLines()).ToList();
		}
		static IEnumerable<Brick> Bricks(PreviewControl module) {
			return module.Report.PrintingSystem.Pages.SelectMany(p => p.Cast<Brick>());
		}
		// Runs action, which opens a modal dialog; inspect gets the first new form shown, which then closes.
		static void WithDialog(Action action, Action<Form> inspect, bool close = true) {
			// A snapshot taken before the action; the dialog is the first visible form not in it.
			List<Form> before = Application.OpenForms.Cast<Form>().ToList();
			Form seen = null;
			Timer t = new Timer();
			t.Interval = 100;
			t.Tick += delegate {
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !before.Contains(x) && x.Visible);
				if(f == null) return;
				t.Stop();
				seen = f;
				inspect(f);
				// close is false when inspect closes the dialog itself, for example by pressing
				// its Save button.
				if(close) f.Close();
			};
			t.Start();
			action();
			t.Stop();
			// Fails the test if no new form ever appeared.
			Assert.NotNull(seen);
		}
		static IEnumerable<Control> All(Control c) {
			// Each control comes before its descendants, at every depth.
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
		}

		[Fact]
		public void WindowListsModulesAndShowsFirst() {
			using(MainForm form = Open()) {
				NavBarControl navBar = Field<NavBarControl>(form, "navBar");
				Assert.Equal(new[] { "XtraReports", "Web demo" }, navBar.Groups.Select(g => g.Caption));
				Assert.Equal(12, navBar.Groups[0].ItemLinks.Count);
				Assert.Equal(new[] { "Simple Report", "Northwind Traders", "Master-Detail" }, navBar.Groups[0].ItemLinks.Take(3).Select(l => l.Caption));
				Assert.Equal("Web Northwind Traders", navBar.Groups[1].ItemLinks[0].Caption);
				Assert.Equal("Simple Report", form.CurrentModule.Caption);
				Assert.Equal("XtraReports features demo (C# code)", form.Text);
				Assert.NotNull(((PreviewControl)form.CurrentModule).Report);
			}
		}

		[Fact]
		public void MasterDetailPreviewsSuppliersProductsAndOrderGroups() {
			using(MainForm form = Open()) {
				PreviewControl module = Click(form, "Master-Detail");
				List<string> lines = Lines(module);
				Assert.Contains(lines, l => l.StartsWith("Exotic Liquids"));
				Assert.Contains(lines, l => l.StartsWith("Chai\t"));
				Assert.Contains("Order 10285\tQuantity 45\tDiscount 20%", lines);
				int groups = 0;
				// For each "Orders at" header, the Quantity values of the "Order " lines after it
				// are added up, and the next line must state the total. For example, quantities 45
				// and 10 must be followed by "Total quantity 55".
				for(int i = 0; i < lines.Count; i++) {
					if(!lines[i].StartsWith("Orders at ")) continue;
					int sum = 0, j = i + 1;
					for(; lines[j].StartsWith("Order "); j++)
						sum += int.Parse(Regex.Match(lines[j], @"Quantity (\d+)").Groups[1].Value);
					Assert.Equal("Total quantity " + sum, lines[j]);
					groups++;
				}
				Assert.True(groups > 5);
				// Product rows alternate colors: the first and third share a background, and the
				// second differs.
				Color[] backs = new[] { "Chai", "Chang", "Aniseed Syrup" }.Select(n => Bricks(module).First(b => Equals(b.Value, n)).BackColor).ToArray();
				Assert.Equal(backs[0], backs[2]);
				Assert.NotEqual(backs[0], backs[1]);
			}
		}

		[Fact]
		public void NorthwindTradersPreviewsInvoicesWithOrderTotals() {
			using(MainForm form = Open()) {
				PreviewControl module = Click(form, "Northwind Traders");
				List<string> lines = Lines(module);
				int orders = 0;
				for(int i = 0; i < lines.Count; i++) {
					if(!lines[i].StartsWith("Invoice for order ")) continue;
					// From the column header after each invoice title, the fifth column of every
					// product line, minus its '$', is added up until the "Order total" line. The
					// '$' in {0:$0.00} is a literal, so 440 prints as "$440.00".
					int j = lines.IndexOf("Product\tUnit price\tQuantity\tDiscount\tExtended price", i) + 1;
					decimal sum = 0;
					for(; !lines[j].StartsWith("Order total"); j++)
						sum += decimal.Parse(lines[j].Split('\t')[4].TrimStart('$'));
					Assert.Equal(string.Format("Order total: {0:$0.00}", sum), lines[j]);
					orders++;
				}
				// Exactly three invoices are printed.
				Assert.Equal(3, orders);
				Assert.Contains("Vins et alcools Chevalier\tVins et alcools Chevalier", lines);
			}
		}

		[Fact]
		public void WebModuleWritesNorthwindTradersPage() {
			using(MainForm form = Open()) {
				Field<NavBarControl>(form, "navBar").Groups[1].ItemLinks[0].PerformClick();
				Application.DoEvents();
				// The web module writes its page to a file, and PagePath gives where.
				string html = File.ReadAllText(((WebControl)form.CurrentModule).PagePath);
				Assert.Contains("Invoice for order 10250", html);
				Assert.Contains("Order total: $1552.60", html);
			}
		}

		[Fact]
		public void ExportWritesReportText() {
			using(MainForm form = Open()) {
				PreviewControl module = Click(form, "Northwind Traders");
				// A new GUID in the name keeps separate runs from writing to the same file.
				string path = Path.Combine(Path.GetTempPath(), "export" + Guid.NewGuid().ToString("N") + ".txt");
				ComboBoxEdit cmbExport = Field<ComboBoxEdit>(module, "cmbExport");
				// The dialog falls back to the desktop folder when the folder it remembers is gone.
				Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
				// Picking entry 1 starts the export and opens the save dialog; close is false
				// because pressing Save closes it.
				WithDialog(() => cmbExport.SelectedIndex = 1, dialog => {
					// The exact type check skips ComboBox subclasses, and the empty one is taken
					// as the file-name box.
					All(dialog).First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = path;
					All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
				}, false);
				string text = File.ReadAllText(path);
				Assert.Contains("Invoice for order 10248", text);
				Assert.Contains("Order total: $440.00", text);
			}
		}

		[Fact]
		public void MenusExitRateFeaturesAbout() {
			MainForm form = Open();
			Form rating = null, again = null, about = null;
			ListView list = null;
			WithDialog(() => Field<MenuItem>(form, "miRate").PerformClick(), f => rating = f);
			WithDialog(() => Field<MenuItem>(form, "miRate").PerformClick(), f => again = f);
			Assert.IsType<RatingForm>(rating);
			// Opening the rating window twice must show the same form instance, not a new one.
			Assert.Same(rating, again);
			WithDialog(() => Field<MenuItem>(form, "miXtraReportsFeatures").PerformClick(), f => list = All(f).OfType<ListView>().First());
			// The features dialog lists 13 entries, each with a description in its second column.
			Assert.Equal(13, list.Items.Count);
			ListViewItem md = list.Items.Cast<ListViewItem>().First(i => i.Text == "Master-Detail");
			Assert.StartsWith("This example demonstrates", md.SubItems[1].Text);
			WithDialog(() => Field<MenuItem>(form, "miAbout").PerformClick(), f => about = f);
			Assert.IsType<DevExpress.Utils.About.frmAbout>(about);
			Field<MenuItem>(form, "miExit").PerformClick();
			Application.DoEvents();
			// Exit must dispose or at least hide the form.
			Assert.True(form.IsDisposed || !form.Visible);
		}

		[Fact]
		public void HelpItemsMeasureAndDrawWithStripImages() {
			using(MainForm form = Open())
			using(Bitmap bmp = new Bitmap(300, 40))
			using(Graphics g = Graphics.FromImage(bmp)) {
				MenuItem item = Field<MenuItem>(form, "miRate");
				ImageList images = Field<ImageList>(form, "imMain");
				Assert.Equal(4, images.Images.Count);
				MethodInfo measure = typeof(MainForm).GetMethod("helpItem_MeasureItem", BindingFlags.NonPublic | BindingFlags.Instance);
				MeasureItemEventArgs m = new MeasureItemEventArgs(g, 0);
				measure.Invoke(form, new object[] { item, m });
				Size text = g.MeasureString(item.Text, SystemInformation.MenuFont).ToSize();
				// Width is the text width plus 22 and height the taller of the text and 16, plus
				// 3. For example, text of 60×13 gives 82×19.
				Assert.Equal(text.Width + 22, m.ItemWidth);
				Assert.Equal(Math.Max(text.Height, 16) + 3, m.ItemHeight);
				g.Clear(Color.Black);
				MethodInfo draw = typeof(MainForm).GetMethod("helpItem_DrawItem", BindingFlags.NonPublic | BindingFlags.Instance);
				draw.Invoke(form, new object[] { item, new DrawItemEventArgs(g, SystemInformation.MenuFont, new Rectangle(0, 0, m.ItemWidth, m.ItemHeight), 0, DrawItemState.None, Color.Black, SystemColors.Menu) });
				// On a black background, the strip image must paint a white pixel at x 8,
				// mid-height, while a point past the item's bounds stays black.
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(8, m.ItemHeight / 2).ToArgb());
				Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(m.ItemWidth + 5, 5).ToArgb());
			}
		}
	}
}
