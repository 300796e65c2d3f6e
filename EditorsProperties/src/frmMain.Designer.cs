namespace EditorsProperties {
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils.Frames;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    public partial class frmMain {
        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and lays out every control and wires its handlers. Each ControlPanel's
        /// AccessibleName is its editor's image index; its first editor is the showcase one and
        /// any other editor in it is marked "custom".
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new ApplicationCaption();
            this.lbEditorName = new Label();
            this.splitContainer = new SplitContainerControl();
            this.pnlLeft = new Panel();
            this.imllbEditors = new ImageListBoxControl();
            this.tbListBox = new ToolBar();
            this.toolBarButton1 = new ToolBarButton();
            this.toolBarButton2 = new ToolBarButton();
            this.pnlEditors = new Panel();
            this.lbProperties = new Label();
            this.pgEditors = new PropertyGrid();
            this.pnlBottom = new PanelControl();
            this.sbPrev = new SimpleButton();
            this.sbNext = new SimpleButton();
            this.sbDataBinding = new SimpleButton();
            this.sbClose = new SimpleButton();
            this.pnlBinding = new PanelControl();
            this.lbTable = new Label();
            this.lbField = new Label();
            this.ceBinding = new CheckEdit();
            this.dataNavigator1 = new DataNavigator();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.imageList1 = new ImageList(this.components);
            this.imageList2 = new ImageList(this.components);
            this.imageList3 = new ImageList(this.components);
            this.imageList4 = new ImageList(this.components);
            this.timer1 = new Timer(this.components);
            this.popupContainerControl1 = new PopupContainerControl();
            this.checkedListBoxControl1 = new CheckedListBoxControl();
            this.panel1 = new Panel();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.label1 = new Label();
            this.label2 = new Label();
            this.ctrlPanel1 = new ControlPanel();
            this.ctrlPanel2 = new ControlPanel();
            this.ctrlPanel3 = new ControlPanel();
            this.ctrlPanel4 = new ControlPanel();
            this.ctrlPanel5 = new ControlPanel();
            this.ctrlPanel6 = new ControlPanel();
            this.ctrlPanel7 = new ControlPanel();
            this.ctrlPanel8 = new ControlPanel();
            this.ctrlPanel9 = new ControlPanel();
            this.ctrlPanel10 = new ControlPanel();
            this.ctrlPanel11 = new ControlPanel();
            this.ctrlPanel12 = new ControlPanel();
            this.ctrlPanel13 = new ControlPanel();
            this.ctrlPanel14 = new ControlPanel();
            this.ctrlPanel15 = new ControlPanel();
            this.ctrlPanel16 = new ControlPanel();
            this.ctrlPanel17 = new ControlPanel();
            this.ctrlPanel18 = new ControlPanel();
            this.ctrlPanel19 = new ControlPanel();
            this.ctrlPanel20 = new ControlPanel();
            this.textEdit1 = new TextEdit();
            this.buttonEdit1 = new ButtonEdit();
            this.buttonEdit2 = new ButtonEdit();
            this.buttonEdit3 = new ButtonEdit();
            this.buttonEdit4 = new ButtonEdit();
            this.buttonEdit5 = new ButtonEdit();
            this.spinEdit1 = new SpinEdit();
            this.spinEdit2 = new SpinEdit();
            this.spinEdit3 = new SpinEdit();
            this.checkEdit1 = new CheckEdit();
            this.checkEdit2 = new CheckEdit();
            this.checkEdit3 = new CheckEdit();
            this.checkEdit4 = new CheckEdit();
            this.checkEdit5 = new CheckEdit();
            this.checkEdit6 = new CheckEdit();
            this.comboBoxEdit1 = new ComboBoxEdit();
            this.imageComboBoxEdit1 = new ImageComboBoxEdit();
            this.imageComboBoxEdit2 = new ImageComboBoxEdit();
            this.dateEdit1 = new DateEdit();
            this.calcEdit1 = new CalcEdit();
            this.colorEdit1 = new ColorEdit();
            this.memoExEdit1 = new MemoExEdit();
            this.imageEdit1 = new ImageEdit();
            this.memoEdit1 = new MemoEdit();
            this.pictureEdit1 = new PictureEdit();
            this.progressBarControl1 = new ProgressBarControl();
            this.progressBarControl2 = new ProgressBarControl();
            this.progressBarControl3 = new ProgressBarControl();
            this.progressBarControl4 = new ProgressBarControl();
            this.lookUpEdit1 = new LookUpEdit();
            this.popupContainerEdit1 = new PopupContainerEdit();
            this.radioGroup1 = new RadioGroup();
            this.radioGroup2 = new RadioGroup();
            this.timeEdit1 = new TimeEdit();
            this.hyperLinkEdit1 = new HyperLinkEdit();
            this.hyperLinkEdit2 = new HyperLinkEdit();
            this.hyperLinkEdit3 = new HyperLinkEdit();
            this.mruEdit1 = new MRUEdit();
            this.SuspendLayout();
            //
            // pnlTop
            //
            this.pnlTop.Controls.Add(this.lbEditorName);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Size = new Size(640, 44);
            this.lbEditorName.AutoSize = true;
            this.lbEditorName.BackColor = Color.Transparent;
            this.lbEditorName.Font = new Font("Tahoma", 14.25F, FontStyle.Bold);
            this.lbEditorName.ForeColor = SystemColors.ActiveCaptionText;
            this.lbEditorName.Location = new Point(12, 10);
            //
            // splitContainer: the editor list on the left, the editor panels and their
            // properties on the right
            //
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.FixedPanel = FixedPanel.Panel1;
            this.splitContainer.Size = new Size(640, 400);
            this.splitContainer.SplitterPosition = 180;
            this.splitContainer.Panel1.Controls.Add(this.pnlLeft);
            this.splitContainer.Panel2.Controls.Add(this.pgEditors);
            this.splitContainer.Panel2.Controls.Add(this.lbProperties);
            this.splitContainer.Panel2.Controls.Add(this.pnlEditors);
            this.pnlLeft.Controls.Add(this.imllbEditors);
            this.pnlLeft.Controls.Add(this.tbListBox);
            this.pnlLeft.Dock = DockStyle.Fill;
            this.imllbEditors.Dock = DockStyle.Fill;
            this.imllbEditors.Items.AddRange(new object[] {
                new ImageListBoxItem("Text Edit", 0), new ImageListBoxItem("Button Edit", 1), new ImageListBoxItem("Spin Edit", 2),
                new ImageListBoxItem("Check Edit", 3), new ImageListBoxItem("ComboBox Edit", 4), new ImageListBoxItem("ImageComboBox Edit", 5),
                new ImageListBoxItem("Date Edit", 6), new ImageListBoxItem("Calc Edit", 7), new ImageListBoxItem("Color Edit", 8),
                new ImageListBoxItem("MemoEx Edit", 9), new ImageListBoxItem("Image Edit", 10), new ImageListBoxItem("Memo Edit", 11),
                new ImageListBoxItem("Picture Edit", 12), new ImageListBoxItem("ProgressBar Control", 13), new ImageListBoxItem("LookUp Edit", 14),
                new ImageListBoxItem("PopupContainer Edit", 15), new ImageListBoxItem("Radio Group", 16), new ImageListBoxItem("Time Edit", 17),
                new ImageListBoxItem("HyperLink Edit", 18), new ImageListBoxItem("MRU Edit", 19)});
            this.imllbEditors.SelectedIndexChanged += new System.EventHandler(this.imllbEditors_SelectedIndexChanged);
            this.toolBarButton1.Style = ToolBarButtonStyle.ToggleButton;
            this.toolBarButton1.Text = "A-Z";
            this.toolBarButton1.ToolTipText = "Sort ascending";
            this.toolBarButton2.Style = ToolBarButtonStyle.ToggleButton;
            this.toolBarButton2.Text = "Z-A";
            this.toolBarButton2.ToolTipText = "Sort descending";
            this.tbListBox.Buttons.AddRange(new ToolBarButton[] { this.toolBarButton1, this.toolBarButton2 });
            this.tbListBox.ImageList = this.imageList2;
            this.tbListBox.ButtonClick += new ToolBarButtonClickEventHandler(this.tbListBox_ButtonClick);
            this.pnlEditors.Controls.AddRange(new Control[] {
                this.ctrlPanel1, this.ctrlPanel2, this.ctrlPanel3, this.ctrlPanel4, this.ctrlPanel5, this.ctrlPanel6, this.ctrlPanel7,
                this.ctrlPanel8, this.ctrlPanel9, this.ctrlPanel10, this.ctrlPanel11, this.ctrlPanel12, this.ctrlPanel13, this.ctrlPanel14,
                this.ctrlPanel15, this.ctrlPanel16, this.ctrlPanel17, this.ctrlPanel18, this.ctrlPanel19, this.ctrlPanel20});
            this.pnlEditors.Dock = DockStyle.Top;
            this.pnlEditors.Size = new Size(450, 190);
            this.lbProperties.Dock = DockStyle.Top;
            this.lbProperties.Size = new Size(450, 18);
            this.lbProperties.Text = " Properties:";
            this.pgEditors.Dock = DockStyle.Fill;
            //
            // pnlBottom
            //
            this.pnlBottom.Controls.AddRange(new Control[] { this.sbPrev, this.sbNext, this.sbDataBinding, this.sbClose });
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Size = new Size(640, 36);
            this.sbPrev.Bounds = new Rectangle(8, 6, 75, 23);
            this.sbPrev.Text = "< Prev";
            this.sbPrev.Click += new System.EventHandler(this.sbPrev_Click);
            this.sbNext.Bounds = new Rectangle(88, 6, 75, 23);
            this.sbNext.Text = "Next >";
            this.sbNext.Click += new System.EventHandler(this.sbNext_Click);
            this.sbDataBinding.Bounds = new Rectangle(330, 6, 120, 23);
            this.sbDataBinding.Text = "Data Binding >>";
            this.sbDataBinding.Click += new System.EventHandler(this.sbDataBinding_Click);
            this.sbClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sbClose.Bounds = new Rectangle(556, 6, 75, 23);
            this.sbClose.Text = "Close";
            this.sbClose.Click += new System.EventHandler(this.sbClose_Click);
            //
            // pnlBinding
            //
            this.pnlBinding.Controls.AddRange(new Control[] { this.lbTable, this.lbField, this.ceBinding, this.dataNavigator1 });
            this.pnlBinding.Dock = DockStyle.Bottom;
            this.pnlBinding.Size = new Size(640, 60);
            this.pnlBinding.Visible = false;
            this.lbTable.Bounds = new Rectangle(8, 8, 280, 18);
            this.lbField.Bounds = new Rectangle(8, 32, 280, 18);
            this.ceBinding.Bounds = new Rectangle(300, 6, 160, 20);
            this.ceBinding.Text = "UnBound Mode";
            this.ceBinding.CheckedChanged += new System.EventHandler(this.ceBinding_CheckedChanged);
            this.dataNavigator1.Location = new Point(300, 32);
            //
            // popupContainerControl1: the anchor sides, in the order Top, Left, Right, Bottom
            //
            this.popupContainerControl1.Controls.Add(this.checkedListBoxControl1);
            this.popupContainerControl1.Controls.Add(this.panel1);
            this.popupContainerControl1.Size = new Size(160, 130);
            this.popupContainerControl1.Visible = false;
            this.checkedListBoxControl1.Dock = DockStyle.Fill;
            this.checkedListBoxControl1.Items.AddRange(new CheckedListBoxItem[] {
                new CheckedListBoxItem("Top"), new CheckedListBoxItem("Left"), new CheckedListBoxItem("Right"), new CheckedListBoxItem("Bottom")});
            this.checkedListBoxControl1.KeyDown += new KeyEventHandler(this.checkedListBoxControl1_KeyDown);
            this.panel1.Controls.AddRange(new Control[] { this.simpleButton1, this.simpleButton2, this.label1 });
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Size = new Size(160, 46);
            this.simpleButton1.Bounds = new Rectangle(4, 2, 74, 22);
            this.simpleButton1.Text = "Check All";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            this.simpleButton2.Bounds = new Rectangle(82, 2, 74, 22);
            this.simpleButton2.Text = "Clear All";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            this.label1.Bounds = new Rectangle(4, 26, 152, 18);
            this.label1.Text = "Enter applies the anchor";
            //
            // ctrlPanel1 (0): Text Edit
            //
            this.ctrlPanel1.AccessibleName = "0";
            this.ctrlPanel1.Controls.Add(this.textEdit1);
            this.textEdit1.Bounds = new Rectangle(16, 16, 220, 20);
            this.textEdit1.EditValue = "Text Edit";
            //
            // ctrlPanel2 (1): Button Edit; buttonEdit1 shows a message, capitalizes and clears,
            // buttonEdit2 steps through the editor names
            //
            this.ctrlPanel2.AccessibleName = "1";
            this.ctrlPanel2.Controls.AddRange(new Control[] { this.buttonEdit1, this.buttonEdit2, this.buttonEdit3, this.buttonEdit4, this.buttonEdit5 });
            this.buttonEdit1.Bounds = new Rectangle(16, 16, 260, 20);
            this.buttonEdit1.EditValue = "  hELLO wORLD";
            this.buttonEdit1.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Ellipsis), new EditorButton(ButtonPredefines.Glyph, "Aa"), new EditorButton(ButtonPredefines.Delete)});
            this.buttonEdit1.ButtonClick += new ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            this.buttonEdit2.AccessibleName = "custom";
            this.buttonEdit2.Bounds = new Rectangle(16, 48, 260, 20);
            this.buttonEdit2.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Left), new EditorButton(ButtonPredefines.Right) });
            this.buttonEdit2.Properties.ReadOnly = true;
            this.buttonEdit2.ButtonPressed += new ButtonPressedEventHandler(this.buttonEdit2_ButtonPressed);
            this.buttonEdit2.KeyDown += new KeyEventHandler(this.buttonEdit2_KeyDown);
            this.buttonEdit3.AccessibleName = "custom";
            this.buttonEdit3.Bounds = new Rectangle(16, 80, 260, 20);
            this.buttonEdit3.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Plus), new EditorButton(ButtonPredefines.Minus) });
            this.buttonEdit4.AccessibleName = "custom";
            this.buttonEdit4.Bounds = new Rectangle(16, 112, 260, 20);
            this.buttonEdit4.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.OK), new EditorButton(ButtonPredefines.Close) });
            this.buttonEdit5.AccessibleName = "custom";
            this.buttonEdit5.Bounds = new Rectangle(16, 144, 260, 20);
            this.buttonEdit5.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Up), new EditorButton(ButtonPredefines.Down) });
            //
            // ctrlPanel3 (2): Spin Edit; spinEdit3's second button sets 0
            //
            this.ctrlPanel3.AccessibleName = "2";
            this.ctrlPanel3.Controls.AddRange(new Control[] { this.spinEdit1, this.spinEdit2, this.spinEdit3 });
            this.spinEdit1.Bounds = new Rectangle(16, 16, 140, 20);
            this.spinEdit1.EditValue = 18m;
            this.spinEdit2.AccessibleName = "custom";
            this.spinEdit2.Bounds = new Rectangle(16, 48, 140, 20);
            this.spinEdit2.Properties.Increment = 0.5m;
            this.spinEdit3.AccessibleName = "custom";
            this.spinEdit3.Bounds = new Rectangle(16, 80, 140, 20);
            this.spinEdit3.EditValue = 25m;
            this.spinEdit3.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
            this.spinEdit3.ButtonClick += new ButtonPressedEventHandler(this.spinEdit3_ButtonClick);
            //
            // ctrlPanel4 (3): Check Edit
            //
            this.ctrlPanel4.AccessibleName = "3";
            this.ctrlPanel4.Controls.AddRange(new Control[] { this.checkEdit1, this.checkEdit2, this.checkEdit3, this.checkEdit4, this.checkEdit5, this.checkEdit6 });
            this.checkEdit1.Bounds = new Rectangle(16, 16, 160, 20);
            this.checkEdit1.Text = "Is In Stock";
            this.checkEdit2.AccessibleName = this.checkEdit3.AccessibleName = this.checkEdit4.AccessibleName = "custom";
            this.checkEdit5.AccessibleName = this.checkEdit6.AccessibleName = "custom";
            this.checkEdit2.Bounds = new Rectangle(16, 44, 160, 20);
            this.checkEdit2.Text = "Automatic";
            this.checkEdit3.Bounds = new Rectangle(16, 72, 160, 20);
            this.checkEdit3.Text = "Air Conditioning";
            this.checkEdit4.Bounds = new Rectangle(200, 16, 160, 20);
            this.checkEdit4.Text = "Leather Seats";
            this.checkEdit5.Bounds = new Rectangle(200, 44, 160, 20);
            this.checkEdit5.Text = "Sunroof";
            this.checkEdit6.Bounds = new Rectangle(200, 72, 160, 20);
            this.checkEdit6.Text = "Navigation";
            //
            // ctrlPanel5 (4): ComboBox Edit
            //
            this.ctrlPanel5.AccessibleName = "4";
            this.ctrlPanel5.Controls.Add(this.comboBoxEdit1);
            this.comboBoxEdit1.Bounds = new Rectangle(16, 16, 200, 20);
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] { "Mercedes-Benz", "BMW", "Rolls-Royce", "Jaguar", "Cadillac", "Lexus", "Ford", "Chevrolet" });
            this.comboBoxEdit1.EditValue = "BMW";
            //
            // ctrlPanel6 (5): ImageComboBox Edit (category numbers)
            //
            this.ctrlPanel6.AccessibleName = "5";
            this.ctrlPanel6.Controls.AddRange(new Control[] { this.imageComboBoxEdit1, this.imageComboBoxEdit2 });
            this.imageComboBoxEdit1.Bounds = new Rectangle(16, 16, 200, 20);
            this.imageComboBoxEdit1.Properties.Items.AddRange(new object[] {
                new ImageComboBoxItem("Beverages", 1, 0), new ImageComboBoxItem("Condiments", 2, 1), new ImageComboBoxItem("Confections", 3, 2),
                new ImageComboBoxItem("Dairy Products", 4, 3), new ImageComboBoxItem("Grains/Cereals", 5, 4), new ImageComboBoxItem("Meat/Poultry", 6, 5),
                new ImageComboBoxItem("Produce", 7, 6), new ImageComboBoxItem("Seafood", 8, 7)});
            this.imageComboBoxEdit1.Properties.SmallImages = this.imageList3;
            this.imageComboBoxEdit1.EditValue = 1;
            this.imageComboBoxEdit2.AccessibleName = "custom";
            this.imageComboBoxEdit2.Bounds = new Rectangle(16, 48, 200, 20);
            this.imageComboBoxEdit2.Properties.Items.AddRange(new object[] {
                new ImageComboBoxItem("Left", HorizontalAlignment.Left, 0), new ImageComboBoxItem("Center", HorizontalAlignment.Center, 1),
                new ImageComboBoxItem("Right", HorizontalAlignment.Right, 2)});
            this.imageComboBoxEdit2.Properties.SmallImages = this.imageList4;
            this.imageComboBoxEdit2.EditValue = HorizontalAlignment.Left;
            //
            // ctrlPanel7 (6) .. ctrlPanel13 (12): Date, Calc, Color, MemoEx, Image, Memo, Picture
            //
            this.ctrlPanel7.AccessibleName = "6";
            this.ctrlPanel7.Controls.Add(this.dateEdit1);
            this.dateEdit1.Bounds = new Rectangle(16, 16, 160, 20);
            this.dateEdit1.EditValue = new System.DateTime(2005, 5, 1);
            this.ctrlPanel8.AccessibleName = "7";
            this.ctrlPanel8.Controls.Add(this.calcEdit1);
            this.calcEdit1.Bounds = new Rectangle(16, 16, 160, 20);
            this.calcEdit1.EditValue = 125.5m;
            this.ctrlPanel9.AccessibleName = "8";
            this.ctrlPanel9.Controls.Add(this.colorEdit1);
            this.colorEdit1.Bounds = new Rectangle(16, 16, 160, 20);
            this.colorEdit1.EditValueChanged += new System.EventHandler(this.colorEdit1_EditValueChanged);
            this.ctrlPanel10.AccessibleName = "9";
            this.ctrlPanel10.Controls.Add(this.memoExEdit1);
            this.memoExEdit1.Bounds = new Rectangle(16, 16, 260, 20);
            this.ctrlPanel11.AccessibleName = "10";
            this.ctrlPanel11.Controls.Add(this.imageEdit1);
            this.imageEdit1.Bounds = new Rectangle(16, 16, 160, 20);
            this.ctrlPanel12.AccessibleName = "11";
            this.ctrlPanel12.Controls.Add(this.memoEdit1);
            this.memoEdit1.Bounds = new Rectangle(16, 16, 300, 120);
            this.memoEdit1.EditValue = "A memo edit holds\r\nseveral lines of text.";
            this.ctrlPanel13.AccessibleName = "12";
            this.ctrlPanel13.Controls.Add(this.pictureEdit1);
            this.pictureEdit1.Bounds = new Rectangle(16, 16, 140, 140);
            //
            // ctrlPanel14 (13): ProgressBar Control; bars 2 to 4 move on timer1
            //
            this.ctrlPanel14.AccessibleName = "13";
            this.ctrlPanel14.Controls.AddRange(new Control[] { this.progressBarControl1, this.progressBarControl2, this.progressBarControl3, this.progressBarControl4, this.label2 });
            this.progressBarControl1.Bounds = new Rectangle(16, 16, 300, 18);
            this.progressBarControl1.Position = 50;
            this.progressBarControl2.AccessibleName = this.progressBarControl3.AccessibleName = this.progressBarControl4.AccessibleName = "custom";
            this.progressBarControl2.Bounds = new Rectangle(16, 70, 300, 18);
            this.progressBarControl3.Bounds = new Rectangle(16, 96, 300, 18);
            this.progressBarControl3.Position = 100;
            this.progressBarControl4.Bounds = new Rectangle(16, 122, 300, 18);
            this.label2.Bounds = new Rectangle(16, 48, 300, 18);
            this.label2.Text = "Animated:";
            this.timer1.Interval = 30;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // ctrlPanel15 (14) .. ctrlPanel20 (19): LookUp, PopupContainer, Radio Group, Time,
            // HyperLink, MRU
            //
            this.ctrlPanel15.AccessibleName = "14";
            this.ctrlPanel15.Controls.Add(this.lookUpEdit1);
            this.lookUpEdit1.Bounds = new Rectangle(16, 16, 200, 20);
            this.lookUpEdit1.Properties.DisplayMember = "CompanyName";
            this.lookUpEdit1.Properties.ValueMember = "SupplierID";
            this.ctrlPanel16.AccessibleName = "15";
            this.ctrlPanel16.Controls.Add(this.popupContainerEdit1);
            this.popupContainerEdit1.Bounds = new Rectangle(16, 16, 200, 20);
            this.popupContainerEdit1.Properties.PopupControl = this.popupContainerControl1;
            this.popupContainerEdit1.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.popupContainerEdit1_QueryPopUp);
            this.popupContainerEdit1.QueryResultValue += new QueryResultValueEventHandler(this.popupContainerEdit1_QueryResultValue);
            this.ctrlPanel17.AccessibleName = "16";
            this.ctrlPanel17.Controls.AddRange(new Control[] { this.radioGroup1, this.radioGroup2 });
            this.radioGroup1.Bounds = new Rectangle(16, 16, 220, 30);
            this.radioGroup1.Properties.Columns = 2;
            this.radioGroup1.Properties.Items.AddRange(new RadioGroupItem[] { new RadioGroupItem(true, "Automatic"), new RadioGroupItem(false, "Manual") });
            this.radioGroup1.EditValue = true;
            this.radioGroup2.AccessibleName = "custom";
            this.radioGroup2.Bounds = new Rectangle(16, 60, 220, 72);
            this.radioGroup2.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(1, "Small"), new RadioGroupItem(2, "Medium"), new RadioGroupItem(3, "Large")});
            this.radioGroup2.Properties.Columns = 1;
            this.radioGroup2.EditValue = 2;
            this.ctrlPanel18.AccessibleName = "17";
            this.ctrlPanel18.Controls.Add(this.timeEdit1);
            this.timeEdit1.Bounds = new Rectangle(16, 16, 140, 20);
            this.ctrlPanel19.AccessibleName = "18";
            this.ctrlPanel19.Controls.AddRange(new Control[] { this.hyperLinkEdit1, this.hyperLinkEdit2, this.hyperLinkEdit3 });
            this.hyperLinkEdit1.Bounds = new Rectangle(16, 16, 240, 20);
            this.hyperLinkEdit1.EditValue = "www.example.com";
            this.hyperLinkEdit2.AccessibleName = this.hyperLinkEdit3.AccessibleName = "custom";
            this.hyperLinkEdit2.Bounds = new Rectangle(16, 48, 240, 20);
            this.hyperLinkEdit2.EditValue = "mailto:info@example.com";
            this.hyperLinkEdit3.Bounds = new Rectangle(16, 80, 240, 20);
            this.hyperLinkEdit3.EditValue = "Order online";
            this.hyperLinkEdit3.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Glyph, "Buy"));
            this.hyperLinkEdit3.ButtonClick += new ButtonPressedEventHandler(this.hyperLinkEdit3_ButtonClick);
            this.ctrlPanel20.AccessibleName = "19";
            this.ctrlPanel20.Controls.Add(this.mruEdit1);
            this.mruEdit1.Bounds = new Rectangle(16, 16, 240, 20);
            this.mruEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Ellipsis) });
            this.mruEdit1.Properties.ActionButtonIndex = 0;
            this.mruEdit1.Properties.Items.AddRange(new object[] { "readme.txt", "report.xml" });
            this.mruEdit1.ButtonClick += new ButtonPressedEventHandler(this.mruEdit1_ButtonClick);
            //
            // frmMain
            //
            this.ClientSize = new Size(660, 560);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.pnlBinding);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.popupContainerControl1);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Editors Properties";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
