/*
 * Builds a printable table from a list of random numbers, previews it, and shows summaries for
 * each page and for the whole document. FillListBox fills the list box. CreateDocument draws each
 * value into five columns tagged Count, Sum, Min, Max and Avg, then an empty summary row kept in
 * summaryBricks, then a footer with document-wide totals. Before each page is painted,
 * PagePainting aggregates that page's tagged bricks and writes the results into summaryBricks. A
 * timer blinks label2 while the preview is open.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraPrinting.Demos.FootersDemo {

	public class frmMain : System.Windows.Forms.Form {
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button btnCreateDocument;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnFill;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Shared by CreateDocument, which builds into it, and PagePainting, which the constructor
		/// subscribes to its page events.
		/// </summary>
		PrintingSystem ps = new PrintingSystem();
		/// <summary>
		/// Column order: index i here matches summaryBricks[i] and case i of OperationValue.
		/// </summary>
		string[] Operation = {"Count", "Sum", "Min", "Max", "Avg"};
		Brick[] summaryBricks = new Brick[5];
		/// <summary>
		/// Is 1 while ClosePreview is attached and the timer runs, and 0 otherwise, so repeated
		/// previews attach the handler only once.
		/// </summary>
		int closeCount = 0;
		public frmMain() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Subscribed once here, so every later document built into ps triggers PagePainting
			// for each page it paints.
			ps.BeforePagePaint += new PageEventHandler(PagePainting);
			// fill listbox with random data
			FillListBox(listBox1, Convert.ToInt32(numericUpDown1.Value), progressBar1);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.btnFill = new System.Windows.Forms.Button();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.btnCreateDocument = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(160, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 20);
			this.label1.TabIndex = 4;
			this.label1.Text = "Values Number:";
			// 
			// btnFill
			// 
			this.btnFill.Location = new System.Drawing.Point(160, 68);
			this.btnFill.Name = "btnFill";
			this.btnFill.Size = new System.Drawing.Size(168, 28);
			this.btnFill.TabIndex = 5;
			this.btnFill.Text = "Fill ListBox";
			this.btnFill.Click += new System.EventHandler(this.btnFill_Click);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(244, 40);
			this.numericUpDown1.Maximum = new System.Decimal(new int[] {
																		   10000,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Minimum = new System.Decimal(new int[] {
																		   10,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(84, 20);
			this.numericUpDown1.TabIndex = 3;
			this.numericUpDown1.Value = new System.Decimal(new int[] {
																		 1000,
																		 0,
																		 0,
																		 0});
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar1.Location = new System.Drawing.Point(0, 179);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(334, 12);
			this.progressBar1.TabIndex = 2;
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "&About";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label2.Location = new System.Drawing.Point(160, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 20);
			this.label2.TabIndex = 6;
			this.label2.Text = "Try different margin settings!";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listBox1
			// 
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(148, 173);
			this.listBox1.TabIndex = 0;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// btnCreateDocument
			// 
			this.btnCreateDocument.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(1)));
			this.btnCreateDocument.Location = new System.Drawing.Point(160, 4);
			this.btnCreateDocument.Name = "btnCreateDocument";
			this.btnCreateDocument.Size = new System.Drawing.Size(168, 28);
			this.btnCreateDocument.TabIndex = 1;
			this.btnCreateDocument.Text = "Preview";
			this.btnCreateDocument.Click += new System.EventHandler(this.btnCreateDocument_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(334, 191);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label2,
																		  this.btnFill,
																		  this.numericUpDown1,
																		  this.label1,
																		  this.listBox1,
																		  this.progressBar1,
																		  this.btnCreateDocument});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.Text = "Footers (C# Demo)";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run(new frmMain());
		}
		/// <summary>
		/// Replaces the items with num random values in [0, 1000) formatted to at most two
		/// decimals, so 123.456 becomes "123.46". The progress bar follows the loop and is reset to
		/// 0.
		/// </summary>
		void FillListBox(ListBox lb, int num, ProgressBar pb) {
			lb.Items.Clear();
			pb.Maximum = num;
			Random rand = new Random();
			double res;
			for(int i = 0; i < num; i ++) {
				res = rand.NextDouble() * 1000;
				lb.Items.Add(string.Format("{0:0.##}", res));
				pb.Value = i;
			}
			pb.Value = 0;
		}
		private void PagePainting(object sender, PageEventArgs e) {
			// Each detail cell carries its column name as ID and its list item as Value, so the
			// switch routes its value to one aggregate. Bricks with any other ID fall through
			// unchanged.
			IEnumerator enumerator = ((CompositeBrick)e.Page).GetEnumerator();
			Brick brick;
			double sum = 0;
			double max = 0;
			// Seeded with the ends of the generated range [0, 1000), so the first cell on the page
			// replaces them.
			double min = 1000;
			double val;
			double sum2 = 0;
			double count2 = 0;
			int count = 0;
			while(enumerator.MoveNext()) {
				brick = (Brick)enumerator.Current;
				if ( brick  !=  null ) {
					val = Convert.ToDouble(brick.Value);
					switch(brick.ID) {
						case "Count":
							count ++;
							break;
						case "Sum":
							sum += val;
							break;
						case "Min":
							if ( val < min ) min = val;
							break;
						case "Max":
							if ( val > max ) max = val;
							break;
						case "Avg":
							count2 = count2 + 1;
							sum2 += val;
							break;
					}
				}
			}
			// For a page holding 2 and 4, this gives Count 2, Sum 6, Min 2, Max 4 and, from sum2
			// and count2, Avg 3.
			for(int i = 0; i < 4; i++)
				((TextBrick)summaryBricks[i]).Text = OperationValue(i, count, sum, min, max);
			((TextBrick)summaryBricks[ 4 ]).Text = string.Format( "{0:0.##}", sum2 / count2 );
		}
		void CreateDocument(ListBox lb, ProgressBar pb) {
			Cursor cur = Cursor.Current;
			Cursor.Current=Cursors.WaitCursor;
			pb.Maximum = lb.Items.Count;
			Brick brick;
			BrickGraphics graph = ps.Graph;
			ps.Begin();
			double sum = 0;
			double max = 0;
			double min = 0;
			int count = 0;
			// Splits the printable width into five equal whole-unit columns; a width of 652 gives
			// 130.
			int w = Convert.ToInt32( Math.Floor( graph.ClientPageSize.Width / 5f  ) );
			graph.StringFormat = new BrickStringFormat(StringAlignment.Center, StringAlignment.Center);
			graph.Font = graph.DefaultFont;
			graph.BackColor = Color.Transparent;
			graph.Modifier = BrickModifier.Caption;
			RectangleF r = new RectangleF( 0, 0, 0, graph.Font.Height );
			// The caption shows "Page n of m" centred and sized to its text.
			PageInfoBrick pageInfoBrick = graph.DrawPageInfo( PageInfo.NumberOfTotal, "Page {0} of {1}", Color.Black, r, BorderSide.None );
			pageInfoBrick.Alignment = BrickAlignment.Center;
			pageInfoBrick.AutoWidth = true;
			// form header
			graph.Modifier = BrickModifier.FixedHeadBand2;
			graph.BackColor = SystemColors.Control;
			graph.Font = new Font("Arial", 8, FontStyle.Bold);
			// This bold-font height is also the row height for the detail band, because height is
			// only reassigned for the footer.
			int height = graph.Font.Height;
			for(int i = 0; i < 5; i++)
				graph.DrawString(Operation[i], Color.Black, new RectangleF(i * w, 0, w, height), BorderSide.All);

			graph.Modifier = BrickModifier.HeadBand;
			graph.BackColor = SystemColors.Window;
			graph.Font = new Font("Arial", 8);

			// form form detail
			for(int i = 0; i < lb.Items.Count; i ++) {
				for(int j = 0; j < 5; j ++) {
					// The same value is drawn once per column on row i at y = i * height. Its tag
					// lets PagePainting aggregate the value by column.
					brick = graph.DrawString(lb.Items[i].ToString(), Color.Black, new RectangleF(j * w, i * height, w, height), BorderSide.All);
					brick.ID = Operation[j];
					brick.Value = lb.Items[i];
				}
				pb.Value = i;
				double val = Convert.ToDouble(lb.Items[i]);
				count ++;
				sum = sum + val;
				if ( val > max ) max = val;
				// The i == 0 test seeds min with the first value, since min starts at 0.
				if ( val < min || i == 0) min = val;
			}

			graph.Modifier = BrickModifier.DetailHeadBand;
			graph.BackColor = SystemColors.Control;
			graph.Font = new Font("Arial", 8, FontStyle.Bold);
			graph.StringFormat = graph.StringFormat.ChangeAlignment(StringAlignment.Far);
			// These cells are drawn empty; PagePainting sets their text each time a page is
			// painted.
			for(int i = 0; i < 5; i++)
				summaryBricks[i] =
					graph.DrawString("", Color.Black, new RectangleF(i * w, 0, w, height), BorderSide.All);

			graph.Modifier = BrickModifier.Footer;
			graph.BackColor = SystemColors.ControlDark;
			graph.Font = new Font("Arial", 10, FontStyle.Bold);
			height = graph.Font.Height;
			// Totals over every list item, gathered in the detail loop.
			for(int i = 0; i < 5; i++)
				graph.DrawString(OperationValue(i, count, sum, min, max), Color.White, new RectangleF(i * w, 0, w, height), BorderSide.All);
			ps.End();
			// Only the first preview attaches ClosePreview and starts the blinking.
			if ( closeCount == 0 ) {
				ps.PreviewForm.Closed += new EventHandler(ClosePreview);
				closeCount ++;
				timer1.Start();
			}
			ps.PreviewForm.Show();
			// Returns focus to this form after the preview opens.
			this.Activate();
			pb.Value = 0;
			Cursor.Current = cur;
		}
		/// <summary>
		/// Case 0 keeps res = count. With count 4 and sum 10, n = 4 gives "2.5".
		/// </summary>
		private string OperationValue(int n, int count, double sum, double min, double max) {
			double res = count;
			switch(n) {
				case 1: res = sum;break;
				case 2: res = min;break;
				case 3: res = max;break;
				case 4: res = sum / count;break;
			}
			return string.Format("{0:0.##}", res);
		}

		private void btnCreateDocument_Click(object sender, System.EventArgs e) {
			CreateDocument(listBox1, progressBar1);
		}
		private void btnFill_Click(object sender, System.EventArgs e) {
			FillListBox(listBox1, Convert.ToInt32(numericUpDown1.Value), progressBar1);
		}
		private void timer1_Tick(object sender, System.EventArgs e) {
			  // Alternates blue and white on each tick.
			  label2.ForeColor = (label2.ForeColor == Color.Blue) ? Color.White : Color.Blue;
		}
		private void ClosePreview(object sender, System.EventArgs e) {
			// Detaching and resetting closeCount lets the next CreateDocument attach the handler
			// again and restart the timer.
			ps.PreviewForm.Closed -= new EventHandler(ClosePreview);
			closeCount --;
			timer1.Stop();
			label2.ForeColor = SystemColors.ControlDark;
		}
		private void menuItem1_Click(object sender, System.EventArgs e) {
			DevExpress.Utils.About.frmAbout a = new DevExpress.Utils.About.frmAbout("Footers Demo for the XtraPrintingSystem by Contoso Components",9);
			a.ShowDialog();
		}
	}
}
