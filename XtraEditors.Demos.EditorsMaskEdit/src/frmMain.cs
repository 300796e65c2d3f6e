/*
 * Demonstrates masked TextEdit boxes on five tab pages, one per mask style. On load, InitEditors
 * hooks each box on a page: entering a box puts its Mask object in the property grid, its Tag in
 * the caption and its value in the label below, and records it as activeEditor so that editing the
 * mask in the grid clears that box. Each page's Paint handler draws every box's Tag as a caption
 * above it, bold for the box whose mask is in the grid, with an icon chosen by Tag prefix. A radio
 * group sets text alignment for the Numeric page's boxes, and an image combo sets the value-change
 * firing mode for the DateTime page's boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;


namespace DevExpress.XtraEditors.Demos.EditorsMaskEdit {
	/// <summary>
	/// Layout comes from InitializeComponent; all behaviour is wired later in frmMain_Load, once
	/// every control exists.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form {
		/// <summary>
		/// Each entry's position is the index of its icon in imageList2, so the two must stay in
		/// the same order.
		/// </summary>
		string[] imageDescription = new string[] { "Phone", "Date", "Long Time", "Short Time", "Extension", "Social Security", "Long Zip Code", "Short Zip Code" };
		private DevExpress.XtraTab.XtraTabControl xtcMain;
		private DevExpress.XtraTab.XtraTabPage xtpDateTime;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private SplitterControl splitter1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private DevExpress.XtraTab.XtraTabPage xtpNumeric;
		private DevExpress.XtraTab.XtraTabPage xtpRegEx;
		private DevExpress.XtraTab.XtraTabPage xtpSimple;
		private DevExpress.XtraTab.XtraTabPage xtpRegular;
		private TextEdit teSimple1;
		private TextEdit teSimple2;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Box whose Mask is shown in the grid; null until a box is entered, and the target that
		/// propertyGrid1_PropertyValueChanged clears.
		/// </summary>
		TextEdit activeEditor = null;
		private TextEdit teSimple3;
		private TextEdit teSimple4;
		private TextEdit teSimple5;
		private TextEdit teSimple6;
		private TextEdit teSimple7;
		private TextEdit teSimple8;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label editValueBox;
		private System.Windows.Forms.Label label1;
		private TextEdit teRegular8;
		private TextEdit teRegular7;
		private TextEdit teRegular6;
		private TextEdit teRegular5;
		private TextEdit teRegular4;
		private TextEdit teRegular3;
		private TextEdit teRegular2;
		private TextEdit teRegular1;
		private TextEdit teDateTime8;
		private TextEdit teDateTime7;
		private TextEdit teDateTime6;
		private TextEdit teDateTime5;
		private TextEdit teDateTime4;
		private TextEdit teDateTime3;
		private TextEdit teDateTime2;
		private TextEdit teDateTime1;
		private TextEdit teRegular1_1;
		private DevExpress.Utils.Frames.NotePanel notePanel1;
		private DevExpress.Utils.Frames.NotePanel notePanel2;
		private TextEdit teNumeric1;
		private DevExpress.Utils.Frames.NotePanel notePanel3;
		private DevExpress.Utils.Frames.NotePanel notePanel4;
		private TextEdit teNumeric4;
		private TextEdit teNumeric3;
		private TextEdit teNumeric5;
		private TextEdit teNumeric2;
		private RadioGroup radioGroup1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Icons for the tab headers, picked by each page's ImageIndex.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Icons drawn beside the boxes, picked through imageDescription by position.
		/// </summary>
		private System.Windows.Forms.ImageList imageList2;
		private TextEdit teNumeric6;
		private TextEdit teNumeric7;
		private TextEdit textEdit1;
		private TextEdit textEdit2;
		private TextEdit textEdit3;
		private TextEdit textEdit4;
		private TextEdit textEdit5;
		private TextEdit textEdit6;
		private TextEdit textEdit7;
		private TextEdit textEdit8;
		private TextEdit textEdit9;
		private DevExpress.Utils.Frames.ApplicationCaption lbCaption;
		private System.Windows.Forms.Label lbTitle2;
		private System.Windows.Forms.Label lbTitle1;
		private TextEdit textEdit10;
		private System.Windows.Forms.Label label3;
		private ImageComboBoxEdit imageComboBoxEdit1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public frmMain() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.xtcMain = new DevExpress.XtraTab.XtraTabControl();
			this.xtpDateTime = new DevExpress.XtraTab.XtraTabPage();
			this.imageComboBoxEdit1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.notePanel2 = new DevExpress.Utils.Frames.NotePanel();
			this.notePanel1 = new DevExpress.Utils.Frames.NotePanel();
			this.teDateTime8 = new DevExpress.XtraEditors.TextEdit();
			this.teDateTime7 = new DevExpress.XtraEditors.TextEdit();
			this.teDateTime6 = new DevExpress.XtraEditors.TextEdit();
			this.teDateTime5 = new DevExpress.XtraEditors.TextEdit();
			this.teDateTime4 = new DevExpress.XtraEditors.TextEdit();
			this.teDateTime3 = new DevExpress.XtraEditors.TextEdit();
			this.teDateTime2 = new DevExpress.XtraEditors.TextEdit();
			this.teDateTime1 = new DevExpress.XtraEditors.TextEdit();
			this.xtpNumeric = new DevExpress.XtraTab.XtraTabPage();
			this.textEdit10 = new DevExpress.XtraEditors.TextEdit();
			this.teNumeric7 = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
			this.teNumeric6 = new DevExpress.XtraEditors.TextEdit();
			this.teNumeric2 = new DevExpress.XtraEditors.TextEdit();
			this.teNumeric5 = new DevExpress.XtraEditors.TextEdit();
			this.notePanel4 = new DevExpress.Utils.Frames.NotePanel();
			this.notePanel3 = new DevExpress.Utils.Frames.NotePanel();
			this.teNumeric4 = new DevExpress.XtraEditors.TextEdit();
			this.teNumeric3 = new DevExpress.XtraEditors.TextEdit();
			this.teNumeric1 = new DevExpress.XtraEditors.TextEdit();
			this.xtpRegEx = new DevExpress.XtraTab.XtraTabPage();
			this.textEdit7 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit8 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit9 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit4 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit5 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit6 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.xtpSimple = new DevExpress.XtraTab.XtraTabPage();
			this.teSimple8 = new DevExpress.XtraEditors.TextEdit();
			this.teSimple7 = new DevExpress.XtraEditors.TextEdit();
			this.teSimple6 = new DevExpress.XtraEditors.TextEdit();
			this.teSimple5 = new DevExpress.XtraEditors.TextEdit();
			this.teSimple4 = new DevExpress.XtraEditors.TextEdit();
			this.teSimple3 = new DevExpress.XtraEditors.TextEdit();
			this.teSimple2 = new DevExpress.XtraEditors.TextEdit();
			this.teSimple1 = new DevExpress.XtraEditors.TextEdit();
			this.xtpRegular = new DevExpress.XtraTab.XtraTabPage();
			this.teRegular1_1 = new DevExpress.XtraEditors.TextEdit();
			this.teRegular8 = new DevExpress.XtraEditors.TextEdit();
			this.teRegular7 = new DevExpress.XtraEditors.TextEdit();
			this.teRegular6 = new DevExpress.XtraEditors.TextEdit();
			this.teRegular5 = new DevExpress.XtraEditors.TextEdit();
			this.teRegular4 = new DevExpress.XtraEditors.TextEdit();
			this.teRegular3 = new DevExpress.XtraEditors.TextEdit();
			this.teRegular2 = new DevExpress.XtraEditors.TextEdit();
			this.teRegular1 = new DevExpress.XtraEditors.TextEdit();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.editValueBox = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.lbCaption = new DevExpress.Utils.Frames.ApplicationCaption();
			this.lbTitle2 = new System.Windows.Forms.Label();
			this.lbTitle1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.xtcMain)).BeginInit();
			this.xtcMain.SuspendLayout();
			this.xtpDateTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime1.Properties)).BeginInit();
			this.xtpNumeric.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEdit10.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric1.Properties)).BeginInit();
			this.xtpRegEx.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEdit7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit9.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			this.xtpSimple.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.teSimple8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple1.Properties)).BeginInit();
			this.xtpRegular.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.teRegular1_1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular1.Properties)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.lbCaption.SuspendLayout();
			this.SuspendLayout();
			// 
			// xtcMain
			// 
			this.xtcMain.Controls.Add(this.xtpDateTime);
			this.xtcMain.Controls.Add(this.xtpNumeric);
			this.xtcMain.Controls.Add(this.xtpRegEx);
			this.xtcMain.Controls.Add(this.xtpSimple);
			this.xtcMain.Controls.Add(this.xtpRegular);
			this.xtcMain.Dock = System.Windows.Forms.DockStyle.Left;
			this.xtcMain.Images = this.imageList1;
			this.xtcMain.Location = new System.Drawing.Point(0, 60);
			this.xtcMain.Name = "xtcMain";
			this.xtcMain.SelectedTabPage = this.xtpNumeric;
			this.xtcMain.Size = new System.Drawing.Size(540, 486);
			this.xtcMain.TabIndex = 0;
			this.xtcMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
																					this.xtpDateTime,
																					this.xtpNumeric,
																					this.xtpRegEx,
																					this.xtpSimple,
																					this.xtpRegular});
			this.xtcMain.Text = "xtraTabControl1";
			// 
			// xtpDateTime
			// 
			this.xtpDateTime.Controls.Add(this.imageComboBoxEdit1);
			this.xtpDateTime.Controls.Add(this.label3);
			this.xtpDateTime.Controls.Add(this.notePanel2);
			this.xtpDateTime.Controls.Add(this.notePanel1);
			this.xtpDateTime.Controls.Add(this.teDateTime8);
			this.xtpDateTime.Controls.Add(this.teDateTime7);
			this.xtpDateTime.Controls.Add(this.teDateTime6);
			this.xtpDateTime.Controls.Add(this.teDateTime5);
			this.xtpDateTime.Controls.Add(this.teDateTime4);
			this.xtpDateTime.Controls.Add(this.teDateTime3);
			this.xtpDateTime.Controls.Add(this.teDateTime2);
			this.xtpDateTime.Controls.Add(this.teDateTime1);
			this.xtpDateTime.ImageIndex = 0;
			this.xtpDateTime.Name = "xtpDateTime";
			this.xtpDateTime.Size = new System.Drawing.Size(531, 454);
			this.xtpDateTime.Text = "DateTime";
			this.xtpDateTime.Paint += new System.Windows.Forms.PaintEventHandler(this.xtp_Paint);
			// 
			// imageComboBoxEdit1
			// 
			this.imageComboBoxEdit1.EditValue = "imageComboBoxEdit1";
			this.imageComboBoxEdit1.Location = new System.Drawing.Point(284, 380);
			this.imageComboBoxEdit1.Name = "imageComboBoxEdit1";
			this.imageComboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.imageComboBoxEdit1.Size = new System.Drawing.Size(224, 20);
			this.imageComboBoxEdit1.TabIndex = 22;
			this.imageComboBoxEdit1.TabStop = false;
			this.imageComboBoxEdit1.EditValueChanged += new System.EventHandler(this.imageComboBoxEdit1_EditValueChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(276, 352);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(232, 24);
			this.label3.TabIndex = 21;
			this.label3.Text = "Edit Value Change Firing Mode:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// notePanel2
			// 
			this.notePanel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.notePanel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.notePanel2.Location = new System.Drawing.Point(272, 152);
			this.notePanel2.Name = "notePanel2";
			this.notePanel2.Size = new System.Drawing.Size(240, 36);
			this.notePanel2.TabIndex = 17;
			this.notePanel2.TabStop = false;
			this.notePanel2.Text = "The DisplayFormat property is set to display values using a specific format:";
			// 
			// notePanel1
			// 
			this.notePanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.notePanel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.notePanel1.Location = new System.Drawing.Point(272, 8);
			this.notePanel1.Name = "notePanel1";
			this.notePanel1.Size = new System.Drawing.Size(240, 49);
			this.notePanel1.TabIndex = 16;
			this.notePanel1.TabStop = false;
			this.notePanel1.Text = "The DisplayFormat property is not set. The editors\' display text is determined by" +
				" the general (G) date/time format:";
			// 
			// teDateTime8
			// 
			this.teDateTime8.EditValue = "";
			this.teDateTime8.Location = new System.Drawing.Point(16, 332);
			this.teDateTime8.Name = "teDateTime8";
			this.teDateTime8.Properties.DisplayFormat.FormatString = "d, dddd";
			this.teDateTime8.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.teDateTime8.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.teDateTime8.Properties.Mask.EditMask = "d, dddd";
			this.teDateTime8.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.teDateTime8.Size = new System.Drawing.Size(240, 20);
			this.teDateTime8.TabIndex = 15;
			this.teDateTime8.Tag = "Day (DateTime)";
			// 
			// teDateTime7
			// 
			this.teDateTime7.EditValue = "";
			this.teDateTime7.Location = new System.Drawing.Point(16, 292);
			this.teDateTime7.Name = "teDateTime7";
			this.teDateTime7.Properties.DisplayFormat.FormatString = "t";
			this.teDateTime7.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.teDateTime7.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.teDateTime7.Properties.Mask.EditMask = "t";
			this.teDateTime7.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.teDateTime7.Size = new System.Drawing.Size(240, 20);
			this.teDateTime7.TabIndex = 14;
			this.teDateTime7.Tag = "ShortTime (DateTime)";
			// 
			// teDateTime6
			// 
			this.teDateTime6.EditValue = "";
			this.teDateTime6.Location = new System.Drawing.Point(16, 252);
			this.teDateTime6.Name = "teDateTime6";
			this.teDateTime6.Properties.DisplayFormat.FormatString = "Year: yyy";
			this.teDateTime6.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.teDateTime6.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.teDateTime6.Properties.Mask.EditMask = "Year: yyyy";
			this.teDateTime6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.teDateTime6.Size = new System.Drawing.Size(240, 20);
			this.teDateTime6.TabIndex = 13;
			this.teDateTime6.Tag = "Year (DateTime)";
			// 
			// teDateTime5
			// 
			this.teDateTime5.EditValue = "";
			this.teDateTime5.Location = new System.Drawing.Point(16, 212);
			this.teDateTime5.Name = "teDateTime5";
			this.teDateTime5.Properties.DisplayFormat.FormatString = "MMMM dd";
			this.teDateTime5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.teDateTime5.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.teDateTime5.Properties.Mask.EditMask = "M";
			this.teDateTime5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.teDateTime5.Size = new System.Drawing.Size(240, 20);
			this.teDateTime5.TabIndex = 12;
			this.teDateTime5.Tag = "MonthDay (DateTime)";
			// 
			// teDateTime4
			// 
			this.teDateTime4.EditValue = "";
			this.teDateTime4.Location = new System.Drawing.Point(16, 172);
			this.teDateTime4.Name = "teDateTime4";
			this.teDateTime4.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
			this.teDateTime4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.teDateTime4.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.teDateTime4.Properties.Mask.EditMask = "u";
			this.teDateTime4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.teDateTime4.Size = new System.Drawing.Size(240, 20);
			this.teDateTime4.TabIndex = 11;
			this.teDateTime4.Tag = "Universal Sortable (DateTime)";
			// 
			// teDateTime3
			// 
			this.teDateTime3.EditValue = "";
			this.teDateTime3.Location = new System.Drawing.Point(12, 104);
			this.teDateTime3.Name = "teDateTime3";
			this.teDateTime3.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.teDateTime3.Properties.Mask.EditMask = "R";
			this.teDateTime3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.teDateTime3.Size = new System.Drawing.Size(240, 20);
			this.teDateTime3.TabIndex = 10;
			this.teDateTime3.Tag = "RFC1123 (DateTime)";
			// 
			// teDateTime2
			// 
			this.teDateTime2.EditValue = "";
			this.teDateTime2.Location = new System.Drawing.Point(12, 64);
			this.teDateTime2.Name = "teDateTime2";
			this.teDateTime2.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.teDateTime2.Properties.Mask.EditMask = "MM/dd/yyyy h:m:s t";
			this.teDateTime2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.teDateTime2.Size = new System.Drawing.Size(240, 20);
			this.teDateTime2.TabIndex = 9;
			this.teDateTime2.Tag = "Full date & time (DateTime)";
			// 
			// teDateTime1
			// 
			this.teDateTime1.EditValue = "";
			this.teDateTime1.Location = new System.Drawing.Point(12, 24);
			this.teDateTime1.Name = "teDateTime1";
			this.teDateTime1.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.teDateTime1.Properties.Mask.EditMask = "F";
			this.teDateTime1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.teDateTime1.Size = new System.Drawing.Size(240, 20);
			this.teDateTime1.TabIndex = 8;
			this.teDateTime1.Tag = "Full (DateTime)";
			// 
			// xtpNumeric
			// 
			this.xtpNumeric.Controls.Add(this.textEdit10);
			this.xtpNumeric.Controls.Add(this.teNumeric7);
			this.xtpNumeric.Controls.Add(this.label2);
			this.xtpNumeric.Controls.Add(this.radioGroup1);
			this.xtpNumeric.Controls.Add(this.teNumeric6);
			this.xtpNumeric.Controls.Add(this.teNumeric2);
			this.xtpNumeric.Controls.Add(this.teNumeric5);
			this.xtpNumeric.Controls.Add(this.notePanel4);
			this.xtpNumeric.Controls.Add(this.notePanel3);
			this.xtpNumeric.Controls.Add(this.teNumeric4);
			this.xtpNumeric.Controls.Add(this.teNumeric3);
			this.xtpNumeric.Controls.Add(this.teNumeric1);
			this.xtpNumeric.ImageIndex = 0;
			this.xtpNumeric.Name = "xtpNumeric";
			this.xtpNumeric.Size = new System.Drawing.Size(531, 454);
			this.xtpNumeric.Text = "Numeric";
			this.xtpNumeric.Paint += new System.Windows.Forms.PaintEventHandler(this.xtp_Paint);
			// 
			// textEdit10
			// 
			this.textEdit10.EditValue = ((System.Single)(0.878));
			this.textEdit10.Location = new System.Drawing.Point(12, 332);
			this.textEdit10.Name = "textEdit10";
			this.textEdit10.Properties.DisplayFormat.FormatString = "P";
			this.textEdit10.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.textEdit10.Properties.Mask.EditMask = "P";
			this.textEdit10.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.textEdit10.Size = new System.Drawing.Size(240, 20);
			this.textEdit10.TabIndex = 21;
			this.textEdit10.Tag = "Percent2 (Numeric)";
			// 
			// teNumeric7
			// 
			this.teNumeric7.EditValue = ((System.Single)(0.878));
			this.teNumeric7.Location = new System.Drawing.Point(12, 292);
			this.teNumeric7.Name = "teNumeric7";
			this.teNumeric7.Properties.DisplayFormat.FormatString = "p";
			this.teNumeric7.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teNumeric7.Properties.Mask.EditMask = "p";
			this.teNumeric7.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teNumeric7.Size = new System.Drawing.Size(240, 20);
			this.teNumeric7.TabIndex = 17;
			this.teNumeric7.Tag = "Percent (Numeric)";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(272, 352);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 24);
			this.label2.TabIndex = 20;
			this.label2.Text = "Horizontal Alignment:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioGroup1
			// 
			this.radioGroup1.Location = new System.Drawing.Point(276, 376);
			this.radioGroup1.Name = "radioGroup1";
			this.radioGroup1.Properties.Columns = 3;
			this.radioGroup1.Size = new System.Drawing.Size(236, 36);
			this.radioGroup1.TabIndex = 19;
			this.radioGroup1.TabStop = false;
			this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
			// 
			// teNumeric6
			// 
			this.teNumeric6.EditValue = 12345;
			this.teNumeric6.Location = new System.Drawing.Point(12, 252);
			this.teNumeric6.Name = "teNumeric6";
			this.teNumeric6.Properties.DisplayFormat.FormatString = "d8";
			this.teNumeric6.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teNumeric6.Properties.Mask.EditMask = "d8";
			this.teNumeric6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teNumeric6.Size = new System.Drawing.Size(240, 20);
			this.teNumeric6.TabIndex = 16;
			this.teNumeric6.Tag = "8 Digits (Numeric)";
			// 
			// teNumeric2
			// 
			this.teNumeric2.EditValue = new System.Decimal(new int[] {
																		 1234568,
																		 0,
																		 0,
																		 65536});
			this.teNumeric2.Location = new System.Drawing.Point(8, 64);
			this.teNumeric2.Name = "teNumeric2";
			this.teNumeric2.Properties.Mask.EditMask = "f";
			this.teNumeric2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teNumeric2.Size = new System.Drawing.Size(240, 20);
			this.teNumeric2.TabIndex = 12;
			this.teNumeric2.Tag = "Fixed-point (Numeric)";
			// 
			// teNumeric5
			// 
			this.teNumeric5.EditValue = new System.Decimal(new int[] {
																		 1234568,
																		 0,
																		 0,
																		 65536});
			this.teNumeric5.Location = new System.Drawing.Point(12, 212);
			this.teNumeric5.Name = "teNumeric5";
			this.teNumeric5.Properties.DisplayFormat.FormatString = "n";
			this.teNumeric5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teNumeric5.Properties.Mask.EditMask = "n";
			this.teNumeric5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teNumeric5.Size = new System.Drawing.Size(240, 20);
			this.teNumeric5.TabIndex = 15;
			this.teNumeric5.Tag = "Number (Numeric)";
			// 
			// notePanel4
			// 
			this.notePanel4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.notePanel4.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.notePanel4.Location = new System.Drawing.Point(272, 112);
			this.notePanel4.Name = "notePanel4";
			this.notePanel4.Size = new System.Drawing.Size(240, 36);
			this.notePanel4.TabIndex = 18;
			this.notePanel4.TabStop = false;
			this.notePanel4.Text = "The DisplayFormat property is set to display values using a specific format:";
			// 
			// notePanel3
			// 
			this.notePanel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.notePanel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.notePanel3.Location = new System.Drawing.Point(272, 8);
			this.notePanel3.Name = "notePanel3";
			this.notePanel3.Size = new System.Drawing.Size(240, 23);
			this.notePanel3.TabIndex = 17;
			this.notePanel3.TabStop = false;
			this.notePanel3.Text = "The DisplayFormat property is not set:";
			// 
			// teNumeric4
			// 
			this.teNumeric4.EditValue = new System.Decimal(new int[] {
																		 123456,
																		 0,
																		 0,
																		 131072});
			this.teNumeric4.Location = new System.Drawing.Point(12, 172);
			this.teNumeric4.Name = "teNumeric4";
			this.teNumeric4.Properties.DisplayFormat.FormatString = "#,##0.00;<<#,##0.00>>";
			this.teNumeric4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teNumeric4.Properties.Mask.EditMask = "#,##0.00;<<#,##0.00>>";
			this.teNumeric4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teNumeric4.Size = new System.Drawing.Size(240, 20);
			this.teNumeric4.TabIndex = 14;
			this.teNumeric4.Tag = "Negative Alternative (Numeric)";
			// 
			// teNumeric3
			// 
			this.teNumeric3.EditValue = new System.Decimal(new int[] {
																		 39999,
																		 0,
																		 0,
																		 131072});
			this.teNumeric3.Location = new System.Drawing.Point(12, 132);
			this.teNumeric3.Name = "teNumeric3";
			this.teNumeric3.Properties.DisplayFormat.FormatString = "c";
			this.teNumeric3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teNumeric3.Properties.Mask.EditMask = "c";
			this.teNumeric3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teNumeric3.Size = new System.Drawing.Size(240, 20);
			this.teNumeric3.TabIndex = 13;
			this.teNumeric3.Tag = "Currency with Display Format (Numeric)";
			// 
			// teNumeric1
			// 
			this.teNumeric1.EditValue = new System.Decimal(new int[] {
																		 39999,
																		 0,
																		 0,
																		 131072});
			this.teNumeric1.Location = new System.Drawing.Point(8, 24);
			this.teNumeric1.Name = "teNumeric1";
			this.teNumeric1.Properties.Mask.EditMask = "c";
			this.teNumeric1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teNumeric1.Size = new System.Drawing.Size(240, 20);
			this.teNumeric1.TabIndex = 11;
			this.teNumeric1.Tag = "Currency (Numeric)";
			// 
			// xtpRegEx
			// 
			this.xtpRegEx.Controls.Add(this.textEdit7);
			this.xtpRegEx.Controls.Add(this.textEdit8);
			this.xtpRegEx.Controls.Add(this.textEdit9);
			this.xtpRegEx.Controls.Add(this.textEdit4);
			this.xtpRegEx.Controls.Add(this.textEdit5);
			this.xtpRegEx.Controls.Add(this.textEdit6);
			this.xtpRegEx.Controls.Add(this.textEdit3);
			this.xtpRegEx.Controls.Add(this.textEdit2);
			this.xtpRegEx.Controls.Add(this.textEdit1);
			this.xtpRegEx.ImageIndex = 0;
			this.xtpRegEx.Name = "xtpRegEx";
			this.xtpRegEx.Size = new System.Drawing.Size(531, 454);
			this.xtpRegEx.Text = "RegEx";
			this.xtpRegEx.Paint += new System.Windows.Forms.PaintEventHandler(this.xtp_Paint);
			// 
			// textEdit7
			// 
			this.textEdit7.EditValue = "";
			this.textEdit7.Location = new System.Drawing.Point(40, 340);
			this.textEdit7.Name = "textEdit7";
			this.textEdit7.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.textEdit7.Properties.Mask.EditMask = @"file://((([0-9a-zA-Z]([0-9a-zA-Z\-]*[0-9a-zA-Z])?\.)*[a-zA-Z]([0-9a-zA-Z\-]*[0-9a-zA-Z])?)|([0-2]?\d?\d\.[0-2]?\d?\d\.[0-2]?\d?\d\.[0-2]?\d?\d))?/[/a-zA-Z0-9$\-_.+!*'(),?:@&=]*";
			this.textEdit7.Properties.Mask.IgnoreMaskBlank = false;
			this.textEdit7.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit7.Size = new System.Drawing.Size(212, 20);
			this.textEdit7.TabIndex = 9;
			this.textEdit7.Tag = "File URL [RFC 1738 ] (RegEx)";
			// 
			// textEdit8
			// 
			this.textEdit8.EditValue = "";
			this.textEdit8.Location = new System.Drawing.Point(40, 300);
			this.textEdit8.Name = "textEdit8";
			this.textEdit8.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.textEdit8.Properties.Mask.EditMask = @"\d{5}(-\d{1,4})?";
			this.textEdit8.Properties.Mask.IgnoreMaskBlank = false;
			this.textEdit8.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit8.Size = new System.Drawing.Size(212, 20);
			this.textEdit8.TabIndex = 8;
			this.textEdit8.Tag = "Long Zip Code (RegEx)";
			// 
			// textEdit9
			// 
			this.textEdit9.EditValue = "";
			this.textEdit9.Location = new System.Drawing.Point(40, 260);
			this.textEdit9.Name = "textEdit9";
			this.textEdit9.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.textEdit9.Properties.Mask.EditMask = @"\d{5}";
			this.textEdit9.Properties.Mask.IgnoreMaskBlank = false;
			this.textEdit9.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit9.Size = new System.Drawing.Size(212, 20);
			this.textEdit9.TabIndex = 7;
			this.textEdit9.Tag = "Short Zip Code (RegEx)";
			// 
			// textEdit4
			// 
			this.textEdit4.EditValue = "";
			this.textEdit4.Location = new System.Drawing.Point(40, 220);
			this.textEdit4.Name = "textEdit4";
			this.textEdit4.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.textEdit4.Properties.Mask.EditMask = @"\d{3}-\d{2}-\d{4}";
			this.textEdit4.Properties.Mask.IgnoreMaskBlank = false;
			this.textEdit4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit4.Size = new System.Drawing.Size(212, 20);
			this.textEdit4.TabIndex = 6;
			this.textEdit4.Tag = "Social Security (RegEx)";
			// 
			// textEdit5
			// 
			this.textEdit5.EditValue = "";
			this.textEdit5.Location = new System.Drawing.Point(40, 180);
			this.textEdit5.Name = "textEdit5";
			this.textEdit5.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.textEdit5.Properties.Mask.EditMask = @"([01]?[0-9]|2[0-3]):[0-5]\d";
			this.textEdit5.Properties.Mask.IgnoreMaskBlank = false;
			this.textEdit5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit5.Size = new System.Drawing.Size(212, 20);
			this.textEdit5.TabIndex = 5;
			this.textEdit5.Tag = "Short Time [24] (RegEx)";
			// 
			// textEdit6
			// 
			this.textEdit6.EditValue = "";
			this.textEdit6.Location = new System.Drawing.Point(40, 140);
			this.textEdit6.Name = "textEdit6";
			this.textEdit6.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.textEdit6.Properties.Mask.EditMask = @"([1-9]|1[0-2]):[0-5]\d:[0-5]\d (AM|PM)";
			this.textEdit6.Properties.Mask.IgnoreMaskBlank = false;
			this.textEdit6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit6.Size = new System.Drawing.Size(212, 20);
			this.textEdit6.TabIndex = 4;
			this.textEdit6.Tag = "Long Time [US] (RegEx)";
			// 
			// textEdit3
			// 
			this.textEdit3.EditValue = "";
			this.textEdit3.Location = new System.Drawing.Point(40, 100);
			this.textEdit3.Name = "textEdit3";
			this.textEdit3.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.textEdit3.Properties.Mask.EditMask = @"([1-9]|10|11|12)/(0?[1-9]|[12]\d|30|31)/\d{2}\d{2}?";
			this.textEdit3.Properties.Mask.IgnoreMaskBlank = false;
			this.textEdit3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit3.Size = new System.Drawing.Size(212, 20);
			this.textEdit3.TabIndex = 3;
			this.textEdit3.Tag = "Short Date [US] (RegEx)";
			// 
			// textEdit2
			// 
			this.textEdit2.EditValue = "";
			this.textEdit2.Location = new System.Drawing.Point(40, 60);
			this.textEdit2.Name = "textEdit2";
			this.textEdit2.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.textEdit2.Properties.Mask.EditMask = @"((\+\d|8)?\(\d{3}\))?\d{3}-\d\d-\d\d";
			this.textEdit2.Properties.Mask.IgnoreMaskBlank = false;
			this.textEdit2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit2.Size = new System.Drawing.Size(212, 20);
			this.textEdit2.TabIndex = 2;
			this.textEdit2.Tag = "Phone (RegEx)";
			// 
			// textEdit1
			// 
			this.textEdit1.EditValue = "";
			this.textEdit1.Location = new System.Drawing.Point(40, 20);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.textEdit1.Properties.Mask.EditMask = @"((10|11|12|[1-9]):[0-5]\d:[0-5]\d(am|pm))|((2[0-3]|[01][0-9]):[0-5][0-9]:[0-5][0-9])";
			this.textEdit1.Properties.Mask.IgnoreMaskBlank = false;
			this.textEdit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit1.Size = new System.Drawing.Size(212, 20);
			this.textEdit1.TabIndex = 1;
			this.textEdit1.Tag = "Any Format Time (RegEx)";
			// 
			// xtpSimple
			// 
			this.xtpSimple.Controls.Add(this.teSimple8);
			this.xtpSimple.Controls.Add(this.teSimple7);
			this.xtpSimple.Controls.Add(this.teSimple6);
			this.xtpSimple.Controls.Add(this.teSimple5);
			this.xtpSimple.Controls.Add(this.teSimple4);
			this.xtpSimple.Controls.Add(this.teSimple3);
			this.xtpSimple.Controls.Add(this.teSimple2);
			this.xtpSimple.Controls.Add(this.teSimple1);
			this.xtpSimple.Name = "xtpSimple";
			this.xtpSimple.Size = new System.Drawing.Size(531, 454);
			this.xtpSimple.Text = "Simple";
			this.xtpSimple.Paint += new System.Windows.Forms.PaintEventHandler(this.xtp_Paint);
			// 
			// teSimple8
			// 
			this.teSimple8.EditValue = "";
			this.teSimple8.Location = new System.Drawing.Point(40, 300);
			this.teSimple8.Name = "teSimple8";
			this.teSimple8.Properties.Mask.EditMask = "00000";
			this.teSimple8.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
			this.teSimple8.Size = new System.Drawing.Size(212, 20);
			this.teSimple8.TabIndex = 7;
			this.teSimple8.Tag = "Short Zip Code (Simple)";
			// 
			// teSimple7
			// 
			this.teSimple7.EditValue = "";
			this.teSimple7.Location = new System.Drawing.Point(40, 260);
			this.teSimple7.Name = "teSimple7";
			this.teSimple7.Properties.Mask.EditMask = "00000-9999";
			this.teSimple7.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
			this.teSimple7.Size = new System.Drawing.Size(212, 20);
			this.teSimple7.TabIndex = 6;
			this.teSimple7.Tag = "Long Zip Code (Simple)";
			// 
			// teSimple6
			// 
			this.teSimple6.EditValue = "";
			this.teSimple6.Location = new System.Drawing.Point(40, 220);
			this.teSimple6.Name = "teSimple6";
			this.teSimple6.Properties.Mask.EditMask = "000-00-0000";
			this.teSimple6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
			this.teSimple6.Size = new System.Drawing.Size(212, 20);
			this.teSimple6.TabIndex = 5;
			this.teSimple6.Tag = "Social Security (Simple)";
			// 
			// teSimple5
			// 
			this.teSimple5.EditValue = "";
			this.teSimple5.Location = new System.Drawing.Point(40, 180);
			this.teSimple5.Name = "teSimple5";
			this.teSimple5.Properties.Mask.EditMask = "99999";
			this.teSimple5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
			this.teSimple5.Size = new System.Drawing.Size(212, 20);
			this.teSimple5.TabIndex = 4;
			this.teSimple5.Tag = "Extension (Simple)";
			// 
			// teSimple4
			// 
			this.teSimple4.EditValue = "";
			this.teSimple4.Location = new System.Drawing.Point(40, 140);
			this.teSimple4.Name = "teSimple4";
			this.teSimple4.Properties.Mask.EditMask = "90:00";
			this.teSimple4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
			this.teSimple4.Size = new System.Drawing.Size(212, 20);
			this.teSimple4.TabIndex = 3;
			this.teSimple4.Tag = "Short Time (Simple)";
			// 
			// teSimple3
			// 
			this.teSimple3.EditValue = "";
			this.teSimple3.Location = new System.Drawing.Point(40, 100);
			this.teSimple3.Name = "teSimple3";
			this.teSimple3.Properties.Mask.EditMask = "90:00:00 >LL";
			this.teSimple3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
			this.teSimple3.Size = new System.Drawing.Size(212, 20);
			this.teSimple3.TabIndex = 2;
			this.teSimple3.Tag = "Long Time (Simple)";
			// 
			// teSimple2
			// 
			this.teSimple2.EditValue = "";
			this.teSimple2.Location = new System.Drawing.Point(40, 60);
			this.teSimple2.Name = "teSimple2";
			this.teSimple2.Properties.Mask.EditMask = "99/99/00";
			this.teSimple2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
			this.teSimple2.Size = new System.Drawing.Size(212, 20);
			this.teSimple2.TabIndex = 1;
			this.teSimple2.Tag = "Date (Simple)";
			// 
			// teSimple1
			// 
			this.teSimple1.EditValue = "";
			this.teSimple1.Location = new System.Drawing.Point(40, 20);
			this.teSimple1.Name = "teSimple1";
			this.teSimple1.Properties.Mask.EditMask = "(999)000-00-00";
			this.teSimple1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
			this.teSimple1.Size = new System.Drawing.Size(212, 20);
			this.teSimple1.TabIndex = 0;
			this.teSimple1.Tag = "Phone (Simple)";
			// 
			// xtpRegular
			// 
			this.xtpRegular.Controls.Add(this.teRegular1_1);
			this.xtpRegular.Controls.Add(this.teRegular8);
			this.xtpRegular.Controls.Add(this.teRegular7);
			this.xtpRegular.Controls.Add(this.teRegular6);
			this.xtpRegular.Controls.Add(this.teRegular5);
			this.xtpRegular.Controls.Add(this.teRegular4);
			this.xtpRegular.Controls.Add(this.teRegular3);
			this.xtpRegular.Controls.Add(this.teRegular2);
			this.xtpRegular.Controls.Add(this.teRegular1);
			this.xtpRegular.Name = "xtpRegular";
			this.xtpRegular.Size = new System.Drawing.Size(531, 454);
			this.xtpRegular.Text = "Regular";
			this.xtpRegular.Paint += new System.Windows.Forms.PaintEventHandler(this.xtp_Paint);
			// 
			// teRegular1_1
			// 
			this.teRegular1_1.EditValue = "";
			this.teRegular1_1.Location = new System.Drawing.Point(40, 60);
			this.teRegular1_1.Name = "teRegular1_1";
			this.teRegular1_1.Properties.Mask.EditMask = @"(\d{0,3})\d{3}-\d{2}-\d{2}";
			this.teRegular1_1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
			this.teRegular1_1.Size = new System.Drawing.Size(212, 20);
			this.teRegular1_1.TabIndex = 9;
			this.teRegular1_1.Tag = "Phone Alternative(Regular)";
			// 
			// teRegular8
			// 
			this.teRegular8.EditValue = "";
			this.teRegular8.Location = new System.Drawing.Point(40, 340);
			this.teRegular8.Name = "teRegular8";
			this.teRegular8.Properties.Mask.EditMask = @"\d\d\d\d\d";
			this.teRegular8.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
			this.teRegular8.Size = new System.Drawing.Size(212, 20);
			this.teRegular8.TabIndex = 16;
			this.teRegular8.Tag = "Short Zip Code (Regular)";
			// 
			// teRegular7
			// 
			this.teRegular7.EditValue = "";
			this.teRegular7.Location = new System.Drawing.Point(40, 300);
			this.teRegular7.Name = "teRegular7";
			this.teRegular7.Properties.Mask.EditMask = @"\d\d\d\d\d-\d?\d?\d?\d?";
			this.teRegular7.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
			this.teRegular7.Size = new System.Drawing.Size(212, 20);
			this.teRegular7.TabIndex = 15;
			this.teRegular7.Tag = "Long Zip Code (Regular)";
			// 
			// teRegular6
			// 
			this.teRegular6.EditValue = "";
			this.teRegular6.Location = new System.Drawing.Point(40, 260);
			this.teRegular6.Name = "teRegular6";
			this.teRegular6.Properties.Mask.EditMask = @"\d\d\d-\d\d-\d\d\d\d";
			this.teRegular6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
			this.teRegular6.Size = new System.Drawing.Size(212, 20);
			this.teRegular6.TabIndex = 14;
			this.teRegular6.Tag = "Social Security (Regular)";
			// 
			// teRegular5
			// 
			this.teRegular5.EditValue = "";
			this.teRegular5.Location = new System.Drawing.Point(40, 220);
			this.teRegular5.Name = "teRegular5";
			this.teRegular5.Properties.Mask.EditMask = @"\d?\d?\d?\d?\d?";
			this.teRegular5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
			this.teRegular5.Size = new System.Drawing.Size(212, 20);
			this.teRegular5.TabIndex = 13;
			this.teRegular5.Tag = "Extension (Regular)";
			// 
			// teRegular4
			// 
			this.teRegular4.EditValue = "";
			this.teRegular4.Location = new System.Drawing.Point(40, 180);
			this.teRegular4.Name = "teRegular4";
			this.teRegular4.Properties.Mask.EditMask = @"\d?\d:\d\d";
			this.teRegular4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
			this.teRegular4.Size = new System.Drawing.Size(212, 20);
			this.teRegular4.TabIndex = 12;
			this.teRegular4.Tag = "Short Time (Regular)";
			// 
			// teRegular3
			// 
			this.teRegular3.EditValue = "";
			this.teRegular3.Location = new System.Drawing.Point(40, 140);
			this.teRegular3.Name = "teRegular3";
			this.teRegular3.Properties.Mask.EditMask = @"\d?\d:\d\d:\d\d >[PA]M";
			this.teRegular3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
			this.teRegular3.Size = new System.Drawing.Size(212, 20);
			this.teRegular3.TabIndex = 11;
			this.teRegular3.Tag = "Long Time (Regular)";
			// 
			// teRegular2
			// 
			this.teRegular2.EditValue = "";
			this.teRegular2.Location = new System.Drawing.Point(40, 100);
			this.teRegular2.Name = "teRegular2";
			this.teRegular2.Properties.Mask.EditMask = @"\d?\d?/\d\d/\d\d";
			this.teRegular2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
			this.teRegular2.Size = new System.Drawing.Size(212, 20);
			this.teRegular2.TabIndex = 10;
			this.teRegular2.Tag = "Date (Regular)";
			// 
			// teRegular1
			// 
			this.teRegular1.EditValue = "";
			this.teRegular1.Location = new System.Drawing.Point(40, 20);
			this.teRegular1.Name = "teRegular1";
			this.teRegular1.Properties.Mask.EditMask = @"(\d?\d?\d?)\d\d\d-\d\d-\d\d";
			this.teRegular1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
			this.teRegular1.Size = new System.Drawing.Size(212, 20);
			this.teRegular1.TabIndex = 8;
			this.teRegular1.Tag = "Phone (Regular)";
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.LargeButtons = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(282, 410);
			this.propertyGrid1.TabIndex = 1;
			this.propertyGrid1.TabStop = false;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(540, 60);
			this.splitter1.MinSize = 516;
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(6, 486);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// defaultLookAndFeel1
			// 
			this.defaultLookAndFeel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			this.defaultLookAndFeel1.LookAndFeel.UseWindowsXPTheme = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.propertyGrid1);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(546, 60);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(282, 486);
			this.panel1.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.editValueBox);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 410);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(282, 76);
			this.panel2.TabIndex = 3;
			// 
			// editValueBox
			// 
			this.editValueBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.editValueBox.BackColor = System.Drawing.SystemColors.Info;
			this.editValueBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.editValueBox.Location = new System.Drawing.Point(76, 28);
			this.editValueBox.Name = "editValueBox";
			this.editValueBox.Size = new System.Drawing.Size(180, 20);
			this.editValueBox.TabIndex = 17;
			this.editValueBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(20, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 18;
			this.label1.Text = "EditValue:";
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// lbCaption
			// 
			this.lbCaption.Controls.Add(this.lbTitle2);
			this.lbCaption.Controls.Add(this.lbTitle1);
			this.lbCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbCaption.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold);
			this.lbCaption.Font2 = new System.Drawing.Font("Tahoma", 11.25F);
			this.lbCaption.Name = "lbCaption";
			this.lbCaption.Size = new System.Drawing.Size(828, 60);
			this.lbCaption.TabIndex = 2;
			this.lbCaption.TabStop = false;
			// 
			// lbTitle2
			// 
			this.lbTitle2.AutoSize = true;
			this.lbTitle2.BackColor = System.Drawing.Color.Transparent;
			this.lbTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.lbTitle2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lbTitle2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbTitle2.Location = new System.Drawing.Point(12, 32);
			this.lbTitle2.Name = "lbTitle2";
			this.lbTitle2.Size = new System.Drawing.Size(147, 19);
			this.lbTitle2.TabIndex = 5;
			this.lbTitle2.Text = "by Example Software Labs";
			// 
			// lbTitle1
			// 
			this.lbTitle1.AutoSize = true;
			this.lbTitle1.BackColor = System.Drawing.Color.Transparent;
			this.lbTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lbTitle1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lbTitle1.Location = new System.Drawing.Point(12, 4);
			this.lbTitle1.Name = "lbTitle1";
			this.lbTitle1.Size = new System.Drawing.Size(105, 19);
			this.lbTitle1.TabIndex = 4;
			this.lbTitle1.Text = "Mask Editors";
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(828, 546);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.xtcMain);
			this.Controls.Add(this.lbCaption);
			this.MinimumSize = new System.Drawing.Size(800, 560);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Mask Edit (C# Demo)";
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.xtcMain)).EndInit();
			this.xtcMain.ResumeLayout(false);
			this.xtpDateTime.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teDateTime1.Properties)).EndInit();
			this.xtpNumeric.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEdit10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teNumeric1.Properties)).EndInit();
			this.xtpRegEx.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEdit7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			this.xtpSimple.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.teSimple8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSimple1.Properties)).EndInit();
			this.xtpRegular.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.teRegular1_1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teRegular1.Properties)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.lbCaption.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new frmMain());
		}

		private void frmMain_Load(object sender, System.EventArgs e) {
			// The menu is built for this form and the default look-and-feel component; the
			// reference is not kept.
			new DevExpress.Utils.LookAndFeelMenu(this, defaultLookAndFeel1, "XtraEditors: Mask Edit by Example Software Labs");
			InitEditors();
		}
		
		/// <summary>
		/// Wires every TextEdit that sits directly on a tab page, then fills the two pickers with
		/// values whose types their change handlers cast back.
		/// </summary>
		private void InitEditors() {
			for (int i = 0; i < xtcMain.TabPages.Count; i++) 
			{
				// Only direct children of each page are wired. A box placed inside a nested
				// container would not update the grid or the value display.
				foreach (System.Windows.Forms.Control ctrl in xtcMain.TabPages[i].Controls) 
				{
					TextEdit maskEditBox = ctrl as TextEdit;
					if(maskEditBox != null) 
					{
						// Entering a box is what moves the grid, caption and value display to it.
						maskEditBox.Enter += new EventHandler(SelectObject);
						maskEditBox.EditValueChanged += new EventHandler(maskEditBox_ValueChanged);
						// Pressing Enter in a box validates its text against the mask.
						maskEditBox.Properties.ValidateOnEnterKey = true;
						// The designer leaves DateTime boxes with an empty-string value, so they
						// start at the current time instead.
						if(maskEditBox.Properties.Mask.MaskType == MaskType.DateTime) 
							maskEditBox.EditValue = DateTime.Now;
					}
				}
			}
			
			// Each item's value is a HorzAlignment, which radioGroup1_SelectedIndexChanged casts
			// EditValue back to.
			radioGroup1.Properties.Items.AddRange(new RadioGroupItem[]{
																		  new RadioGroupItem(DevExpress.Utils.HorzAlignment.Near, "Near"),
																		  new RadioGroupItem(DevExpress.Utils.HorzAlignment.Center, "Center"),
																		  new RadioGroupItem(DevExpress.Utils.HorzAlignment.Far, "Far")});
			// Far is the starting alignment, applied once the items exist.
			radioGroup1.EditValue = DevExpress.Utils.HorzAlignment.Far;
			// Each item's value is an EditValueChangedFiringMode, which the change handler casts
			// back to; image index -1 gives the item no image.
			imageComboBoxEdit1.Properties.Items.AddRange(
				new object[] { new ImageComboBoxItem("Default", EditValueChangedFiringMode.Default, -1), new ImageComboBoxItem("Buffered", EditValueChangedFiringMode.Buffered, -1) });
			// Buffered matches the mode the designer gives each DateTime box.
			imageComboBoxEdit1.EditValue = EditValueChangedFiringMode.Buffered;
		}

		/// <summary>
		/// Fires for every wired box, not only activeEditor, so the label shows whichever box last
		/// raised the event, such as a DateTime box set to the current time during InitEditors.
		/// </summary>
		private void maskEditBox_ValueChanged(object sender, System.EventArgs e) {
			TextEdit editor = sender as TextEdit;
			if(editor != null && editor.EditValue != null)
				editValueBox.Text = editor.EditValue.ToString();
			else 
				editValueBox.Text = "";
		}

		/// <summary>
		/// Handles Enter for the wired boxes and for the firing-mode picker.
		/// </summary>
		private void SelectObject(object sender, System.EventArgs e) {
			TextEdit editor = sender as TextEdit;
			// The firing-mode picker is itself a TextEdit on a tab page, so it receives this
			// handler. Returning early keeps the grid on the last mask box instead of switching to
			// the picker.
			if(editor is ImageComboBoxEdit) return;
			if(editor != null) 
			{
				propertyGrid1.SelectedObject = editor.Properties.Mask;
				// A box without a Tag falls back to its current text for the caption.
				lbTitle2.Text = editor.Tag != null ? editor.Tag.ToString() : editor.Text ;
				if(editor.EditValue != null)
					editValueBox.Text = editor.EditValue.ToString();
				else 
					editValueBox.Text = "";
				activeEditor = editor;
			}
			else 
			{
				// A sender that is not a TextEdit clears the grid, the value label and
				// activeEditor together.
				propertyGrid1.SelectedObject = null;
				lbTitle2.Text = sender.ToString();
				editValueBox.Text = "";
				activeEditor = null;
			}
			// Repainting the page moves the bold caption to the newly selected box.
			xtcMain.SelectedTabPage.Invalidate();
		}

		/// <summary>
		/// The box is cleared so it restarts empty under the changed mask rather than keeping a
		/// value typed under the old one.
		/// </summary>
		private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e) {
			editValueBox.Text = "";
			if(activeEditor != null)
				activeEditor.EditValue = "";
		}

		/// <summary>
		/// IndexOf == 0 is a prefix test, so "Short Time [24] (RegEx)" gives entry 3 while "Long
		/// Time [US] (RegEx)" gives entry 2; s must not be null.
		/// </summary>
		private Image ImageByString(string s) 
		{
			// Tag prefixes are matched in array order, and the first hit gives the image index.
			// For example, "Long Zip Code (Simple)" matches entry 6 and draws
			// imageList2.Images[6]. A tag with no matching prefix gets no icon.
			for(int i = 0; i < imageDescription.Length; i++) 
				if(s.IndexOf(imageDescription[i]) == 0)
					return imageList2.Images[i];
			return null;
		}
	
		/// <summary>
		/// Created once and reused on every paint, rather than built per Paint event.
		/// </summary>
		Font font = new Font("Tahoma", 8);
		/// <summary>
		/// Same face and size as font, so only the weight marks the selected box.
		/// </summary>
		Font boldFont = new Font("Tahoma", 8, FontStyle.Bold);

		private void xtp_Paint(object sender, System.Windows.Forms.PaintEventArgs e) 
		{
			foreach (System.Windows.Forms.Control ctrl in ((DevExpress.XtraTab.XtraTabPage)sender).Controls) 
			{
				// Only mask boxes get a caption and icon. The firing-mode picker is skipped even
				// though it is a TextEdit.
				if(!(ctrl is TextEdit) || ctrl is ImageComboBoxEdit) continue;
				// The bold caption marks the box whose Mask object is currently in the property
				// grid. The check compares references, so it matches only that exact Mask
				// instance.
				Font f = ((TextEdit)ctrl).Properties.Mask == propertyGrid1.SelectedObject ? boldFont : font;
				// Each painted box must carry a Tag, whose text is the caption; the caption's
				// bottom sits 2 pixels above the box.
				e.Graphics.DrawString(ctrl.Tag.ToString(), f, SystemBrushes.ControlText, ctrl.Left, ctrl.Top - f.Height - 2);
				if(ctrl.Tag != null) 
				{
					Image img = ImageByString(ctrl.Tag.ToString());
					// The icon sits 4 pixels left of the box and is centred vertically: a 20-pixel
					// box and a 16-pixel icon put it (20 - 16) / 2 = 2 pixels below the box's top.
					if(img != null) 
						e.Graphics.DrawImage(img, ctrl.Left - img.Width - 4, ctrl.Top + (ctrl.Height - img.Height) / 2);
				}
			}
		}

		private void radioGroup1_SelectedIndexChanged(object sender, System.EventArgs e) {
			// The parent is the Numeric page, so only boxes on that page change alignment.
			// EditValue must hold a HorzAlignment for the cast to succeed.
			foreach (System.Windows.Forms.Control ctrl in ((RadioGroup)sender).Parent.Controls) 
			{
				TextEdit editor = ctrl as TextEdit;
				if(editor != null) 
				{
					// Alignment affects display only; the values and masks of the boxes stay as
					// they are.
					editor.Properties.Appearance.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)radioGroup1.EditValue;
				}
			}	
		}

		private void imageComboBoxEdit1_EditValueChanged(object sender, System.EventArgs e) {
			// The parent is the DateTime page, so only its boxes change mode, including the picker
			// itself.
			foreach (System.Windows.Forms.Control ctrl in ((ImageComboBoxEdit)sender).Parent.Controls) 
			{
				TextEdit editor = ctrl as TextEdit;
				if(editor != null) 
				{
					// The picker's own mode changes too, since it is a TextEdit on the same page.
					editor.Properties.EditValueChangedFiringMode = (EditValueChangedFiringMode)imageComboBoxEdit1.EditValue;
				}
			}	
		}
	}
}
