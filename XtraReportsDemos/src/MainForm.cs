/*
 * Main window of the reports demo. It fills the base form's module list, builds the File and Help
 * menus, and owner-draws most Help items with images cut from a bitmap strip. helpItem_MeasureItem
 * sizes each owner-drawn item and helpItem_DrawItem paints it. Both leave an image column of the
 * image width plus 6 pixels, so a change to one needs the same change in the other. Help items
 * open web pages, a reused rating dialog, the features list or the About box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos {
	public class MainForm : MainFormBase {
		private MenuItem miRate;
		private MenuItem miMyDevExpress;
		private MenuItem miProducts;
		private MenuItem miDownloads;
		private MenuItem miForum;
		private MenuItem miDeveloperExpress;
		private MenuItem miXtraReportsFeatures;
		private MenuItem miAbout;
		private MenuItem miFile;
		private MenuItem miExit;
		private MainMenu mmMain;
		private MenuItem miSeparator2;
		private MenuItem miSeparator3;
		private MenuItem miHelp;
		private MenuItem miKnowledgeBase;
		private ImageList imMain;
		RatingForm ratingForm = null;

		public MainForm() {
			InitializeComponent();
			// AddStrip cuts the bitmap into images of ImageSize width, so the strip width must be
			// a multiple of it. Menu drawing reads imMain, so it must be loaded before the menu is
			// shown.
			imMain = new ImageList();
			imMain.Images.AddStrip(Helper.LoadImage("BaseForms.Menu.bmp"));
		}
		/// <summary>
		/// Each module gets a caption, an image index from 0 to 12 in list order, and a group; only
		/// the web module goes in "Web demo".
		/// </summary>
		protected override void FillModuleControls() {
			moduleControls.Add(new SimpleReport.PreviewControl("Simple Report", 0, "XtraReports"));
			moduleControls.Add(new NorthwindTraders.PreviewControl("Northwind Traders", 1, "XtraReports"));
			moduleControls.Add(new MasterDetail.PreviewControl("Master-Detail", 2, "XtraReports"));
			moduleControls.Add(new SimpleBinding.PreviewControl("Simple Binding", 3, "XtraReports"));
			moduleControls.Add(new ShrinkGrow.PreviewControl("Shrink&Grow", 4, "XtraReports"));
			moduleControls.Add(new MultiColumn.PreviewControl("Multi-Columns", 5, "XtraReports"));
			moduleControls.Add(new CustomDraw.PreviewControl("Custom Draw", 6, "XtraReports"));
			moduleControls.Add(new UsingBarCode.PreviewControl("Using Barcode", 7, "XtraReports"));
			moduleControls.Add(new UsingRichTextBox.PreviewControl("Using RichTextBox", 8, "XtraReports"));
			moduleControls.Add(new UsingSubReport.PreviewControl("Using SubReport", 9, "XtraReports"));
			moduleControls.Add(new UsingTables.PreviewControl("Using Tables", 10, "XtraReports"));
			moduleControls.Add(new UsingTreeView.PreviewControl("Using TreeView", 11, "XtraReports"));
			moduleControls.Add(new XtraReportsDemos.WebControl("Web Northwind Traders", 12, "Web demo"));
		}
		/// <summary>
		/// navBar and gcContainer are inherited from MainFormBase and set here; BeginInit and
		/// EndInit bracket navBar's settings.
		/// </summary>
		private void InitializeComponent() {
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miRate = new System.Windows.Forms.MenuItem();
			this.miSeparator2 = new System.Windows.Forms.MenuItem();
			this.miMyDevExpress = new System.Windows.Forms.MenuItem();
			this.miProducts = new System.Windows.Forms.MenuItem();
			this.miDownloads = new System.Windows.Forms.MenuItem();
			this.miKnowledgeBase = new System.Windows.Forms.MenuItem();
			this.miForum = new System.Windows.Forms.MenuItem();
			this.miDeveloperExpress = new System.Windows.Forms.MenuItem();
			this.miSeparator3 = new System.Windows.Forms.MenuItem();
			this.miXtraReportsFeatures = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.mmMain = new System.Windows.Forms.MainMenu();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
			this.SuspendLayout();
			// 
			// gcContainer
			// 
			this.gcContainer.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.gcContainer.Location = new System.Drawing.Point(4, 4);
			this.gcContainer.Size = new System.Drawing.Size(752, 611);
			this.gcContainer.Visible = true;
			// 
			// navBar
			// 
			this.navBar.ActiveGroup = null;
			this.navBar.AllowDrop = true;
			this.navBar.AllowSelectedLink = true;
			this.navBar.Appearance.Background.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.navBar.Appearance.Background.Options.UseBackColor = true;
			this.navBar.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.navBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.navBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navBar.Location = new System.Drawing.Point(4, 4);
			this.navBar.Name = "navBar";
			this.navBar.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
			this.navBar.Size = new System.Drawing.Size(184, 662);
			this.navBar.StoreDefaultPaintStyleName = true;
			this.navBar.TabIndex = 0;
			this.navBar.Text = "navBarControl1";
			// 
			// miHelp
			// 
			this.miHelp.Index = 1;
			this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miRate,
																				   this.miSeparator2,
																				   this.miMyDevExpress,
																				   this.miProducts,
																				   this.miDownloads,
																				   this.miKnowledgeBase,
																				   this.miForum,
																				   this.miDeveloperExpress,
																				   this.miSeparator3,
																				   this.miXtraReportsFeatures,
																				   this.miAbout});
			this.miHelp.Text = "&Help";
			// 
			// miRate
			// 
			this.miRate.Index = 0;
			this.miRate.OwnerDraw = true;
			this.miRate.Text = "&Rate this demo...";
			this.miRate.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miRate.Click += new System.EventHandler(this.miRate_Click);
			this.miRate.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			// 
			// miSeparator2
			// 
			this.miSeparator2.Index = 1;
			this.miSeparator2.Text = "-";
			// 
			// miMyDevExpress
			// 
			this.miMyDevExpress.Index = 2;
			this.miMyDevExpress.OwnerDraw = true;
			this.miMyDevExpress.Text = "&My DevExpress";
			this.miMyDevExpress.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miMyDevExpress.Click += new System.EventHandler(this.miMyDevExpress_Click);
			this.miMyDevExpress.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			// 
			// miProducts
			// 
			this.miProducts.Index = 3;
			this.miProducts.OwnerDraw = true;
			this.miProducts.Text = "Developer Express &Products";
			this.miProducts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miProducts.Click += new System.EventHandler(this.miProducts_Click);
			this.miProducts.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			// 
			// miDownloads
			// 
			this.miDownloads.Index = 4;
			this.miDownloads.OwnerDraw = true;
			this.miDownloads.Text = "Developer Express &Downloads";
			this.miDownloads.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miDownloads.Click += new System.EventHandler(this.miDownloads_Click);
			this.miDownloads.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			// 
			// miKnowledgeBase
			// 
			this.miKnowledgeBase.Index = 5;
			this.miKnowledgeBase.OwnerDraw = true;
			this.miKnowledgeBase.Text = "Developer Express &Knowledge Base";
			this.miKnowledgeBase.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miKnowledgeBase.Click += new System.EventHandler(this.miKnowledgeBase_Click);
			this.miKnowledgeBase.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			// 
			// miForum
			// 
			this.miForum.Index = 6;
			this.miForum.OwnerDraw = true;
			this.miForum.Text = "Developer Express Support &Forum";
			this.miForum.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miForum.Click += new System.EventHandler(this.miForum_Click);
			this.miForum.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			// 
			// miDeveloperExpress
			// 
			this.miDeveloperExpress.Index = 7;
			this.miDeveloperExpress.OwnerDraw = true;
			this.miDeveloperExpress.Text = "Developer Express on the &Web";
			this.miDeveloperExpress.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miDeveloperExpress.Click += new System.EventHandler(this.miDeveloperExpress_Click);
			this.miDeveloperExpress.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			// 
			// miSeparator3
			// 
			this.miSeparator3.Index = 8;
			this.miSeparator3.Text = "-";
			// 
			// miXtraReportsFeatures
			// 
			this.miXtraReportsFeatures.Index = 9;
			this.miXtraReportsFeatures.Text = "XtraReports &Suite Features";
			this.miXtraReportsFeatures.Click += new System.EventHandler(this.miXtraReportsFeatures_Click);
			this.miXtraReportsFeatures.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			// 
			// miAbout
			// 
			this.miAbout.Index = 10;
			this.miAbout.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.miAbout.Text = "&About XtraReports";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			this.miAbout.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miExit});
			this.miFile.Text = "&File";
			// 
			// miExit
			// 
			this.miExit.Index = 0;
			this.miExit.Text = "E&xit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// mmMain
			// 
			this.mmMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miFile,
																				   this.miHelp});
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(952, 670);
			this.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.ForeColor = System.Drawing.Color.White;
			this.Menu = this.mmMain;
			this.Name = "MainForm";
			this.Text = "XtraReports features demo (C# code)";
			((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Windows Forms requires a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run(new MainForm());
		}

		private void miExit_Click(object sender, System.EventArgs e) {
			// Closing the main form ends Application.Run in Main.
			this.Close();
		}

		/// <summary>
		/// One RatingForm is created on first use and reused for every later click. ShowDialog
		/// blocks until it closes.
		/// </summary>
		private void miRate_Click(object sender, System.EventArgs e) {
			if(ratingForm == null)
			{
				ratingForm = new RatingForm(this);
			}
			ratingForm.ShowDialog();
		}

		private void miAbout_Click(object sender, System.EventArgs e) {
			XtraReport.About();
		}

		private void helpItem_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
			if(sender == null)
				return;
			// InitializeComponent wires this handler only to menu items, so the cast gets a
			// MenuItem.
			MenuItem item = sender as MenuItem;
			Size size = e.Graphics.MeasureString(item.Text, SystemInformation.MenuFont).ToSize();
			// The 6-pixel gap here must match the offset in helpItem_DrawItem, or the text will
			// overlap the image or get clipped. With the default 16x16 image size and 100x13 text,
			// this gives a 122x19 item.
			e.ItemWidth = size.Width + imMain.ImageSize.Width + 6;
			// The 3 extra pixels pad the taller of the text and the image.
			e.ItemHeight = Math.Max(size.Height, imMain.ImageSize.Height) + 3;
		}

		private void helpItem_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if(sender == null)
				return;
			MenuItem item = sender as MenuItem;
			// The brush and the cloned format are disposed after the text is drawn.
			SolidBrush brush = new SolidBrush(e.ForeColor);
			Rectangle r = e.Bounds;
			// Text starts right of the image column, which is the image width plus 6 pixels,
			// matching helpItem_MeasureItem.
			r.X += (imMain.ImageSize.Width + 6);
			// The width shrinks by the same amount, so the text stays inside the item.
			r.Width -= (imMain.ImageSize.Width + 6);
			Graphics g = e.Graphics;
			// A selected item takes the system highlight background; others are filled with the
			// menu colour.
			if((e.State & DrawItemState.Selected) != 0)
				e.DrawBackground();
			else 
				g.FillRectangle(SystemBrushes.Menu, e.Bounds);
			// Cloning leaves the shared GenericDefault instance unchanged when its prefix and
			// alignment are set below.
			StringFormat stringFormat = StringFormat.GenericDefault.Clone() as StringFormat;
			// Show underlines the character after '&' instead of printing the ampersand.
			stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			stringFormat.LineAlignment = StringAlignment.Center;
			// The text is centred vertically in r, which is the item bounds minus the image
			// column.
			g.DrawString(item.Text, e.Font, brush, r, stringFormat);
			brush.Dispose();
			stringFormat.Dispose();
			// miDeveloperExpress gets strip image 0, miRate gets image 3, and every other
			// owner-drawn item gets image 1.
			int imgIndex = item.Equals(miDeveloperExpress)?0:(item.Equals(miRate)?3:1);
			// The image sits at the left edge, centred vertically; a 19-pixel item with 16-pixel
			// images puts it 1 pixel down, since integer division drops the half.
			imMain.Draw(g, e.Bounds.Left, e.Bounds.Top + (e.Bounds.Height - imMain.ImageSize.Height) / 2, imgIndex);
			// Draws the focus rectangle only when the item state asks for it.
			e.DrawFocusRectangle();
		}

		private void miMyDevExpress_Click(object sender, System.EventArgs e) {
			// Each web item passes its address to Process.Start, which opens it with the system's
			// default handler.
			System.Diagnostics.Process.Start("http://www.mydevexpress.com");
		}

		private void miProducts_Click(object sender, System.EventArgs e) {
			System.Diagnostics.Process.Start("http://www.devexpress.com/products");
		}

		private void miDownloads_Click(object sender, System.EventArgs e) {
			System.Diagnostics.Process.Start("http://www.devexpress.com/downloads");
		}

		private void miForum_Click(object sender, System.EventArgs e) {
			System.Diagnostics.Process.Start("http://forums.devexpress.com");
		}

		private void miDeveloperExpress_Click(object sender, System.EventArgs e) {
			System.Diagnostics.Process.Start("http://www.devexpress.com");
		}

		private void miXtraReportsFeatures_Click(object sender, System.EventArgs e) {
			// ShowFeaturesList is inherited from MainFormBase.
			ShowFeaturesList();
		}

		private void miKnowledgeBase_Click(object sender, System.EventArgs e) {
			System.Diagnostics.Process.Start("http://www.devexpress.com/Support/KnowledgeBase/");
		}

	}
}
