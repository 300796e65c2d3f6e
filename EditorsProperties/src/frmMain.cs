/*
 * A Windows Forms demo window lists DevExpress editors in an image list box, shows the chosen
 * editor's panel, and loads that editor's Properties object into a property grid. It can also bind
 * or unbind the editor's EditValue to tables loaded at start-up. Each list item's ImageIndex is
 * the shared key: it picks the panel by AccessibleName and indexes bindingField, bindingTable and
 * defaultValues. A selection change goes through ShowNavigator to UpdateEditorInfo, which swaps
 * panels, calls ShowProperties and syncs the binding check box. ceBinding_CheckedChanged then
 * routes the user's choice into SetDataBinding. The remaining handlers give the sample editors
 * their own behaviour.
 */
namespace EditorsProperties {
    using System;
    using System.Windows.Forms;
    using DevExpress.Utils.Frames;
    using System.Drawing;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors;

    public partial class frmMain : DevExpress.XtraEditors.XtraForm {
        private DevExpress.Utils.Frames.ApplicationCaption pnlTop;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer;
        private System.Windows.Forms.Label lbProperties;
        private System.Windows.Forms.Label lbEditorName;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.PanelControl pnlBinding;
        private System.Windows.Forms.Label lbField;
        private System.Windows.Forms.Label lbTable;
        private DevExpress.XtraEditors.ImageListBoxControl imllbEditors;
        private System.Windows.Forms.Panel pnlEditors;
        private System.Windows.Forms.PropertyGrid pgEditors;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private ControlPanel ctrlPanel1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private ControlPanel ctrlPanel2;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.SimpleButton sbDataBinding;
        private DevExpress.XtraEditors.SimpleButton sbPrev;
        private DevExpress.XtraEditors.SimpleButton sbNext;
        private DevExpress.XtraEditors.SimpleButton sbClose;
        private ControlPanel ctrlPanel3;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private ControlPanel ctrlPanel4;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit ceBinding;
        private DevExpress.XtraEditors.DataNavigator dataNavigator1;
        private ControlPanel ctrlPanel5;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private System.Windows.Forms.ImageList imageList1;
        private ControlPanel ctrlPanel6;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit1;
        private ControlPanel ctrlPanel7;
        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private ControlPanel ctrlPanel8;
        private DevExpress.XtraEditors.CalcEdit calcEdit1;
        private ControlPanel ctrlPanel9;
        private DevExpress.XtraEditors.ColorEdit colorEdit1;
        private ControlPanel ctrlPanel10;
        private DevExpress.XtraEditors.MemoExEdit memoExEdit1;
        private ControlPanel ctrlPanel11;
        private DevExpress.XtraEditors.ImageEdit imageEdit1;
        private ControlPanel ctrlPanel12;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private ControlPanel ctrlPanel13;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private ControlPanel ctrlPanel14;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private ControlPanel ctrlPanel15;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit1;
        private ControlPanel ctrlPanel16;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit1;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.ToolBar tbListBox;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit2;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit3;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit4;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit5;
        private DevExpress.XtraEditors.SpinEdit spinEdit2;
        private DevExpress.XtraEditors.SpinEdit spinEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private System.Windows.Forms.ImageList imageList3;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit2;
        private System.Windows.Forms.ImageList imageList4;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl2;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl3;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl4;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private ControlPanel ctrlPanel17;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.RadioGroup radioGroup2;
        private ControlPanel ctrlPanel18;
        private DevExpress.XtraEditors.TimeEdit timeEdit1;
        private ControlPanel ctrlPanel19;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit2;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit3;
        private ControlPanel ctrlPanel20;
        private DevExpress.XtraEditors.MRUEdit mruEdit1;

        /// <summary>
        /// Holds 20 slots indexed by editor image index, each storing the editor's EditValue
        /// captured just before binding, so that unbinding can put the unbound value back.
        /// </summary>
        private Array defaultValues = Array.CreateInstance(typeof(object), 20);
        /// <summary>
        /// Gives the field name per editor image index; the empty entries sit at indexes 8, 13, 15
        /// and 19, which are exactly the indexes whose bindingTable entry is 0.
        /// </summary>
        private string[] bindingField = new string[] { "FirstName", "ProductName", "UnitPrice", "Is In Stock", "Trademark", "CategoryID", 
						    "BirthDate", "Price", "", "Description", "Picture", "Notes", "Photo", "", "SupplierID", "", 
						    "Transmiss Automatic", "Delivery Date", "HyperLink", "" };
        /// <summary>
        /// Picks the source per editor image index: 0 none, 1 dv1, 2 dv2, 3 dv3; the same value
        /// also indexes tablesName. For example, index 2 gives 3, so table "Products" and field
        /// "UnitPrice".
        /// </summary>
        private byte[] bindingTable = new byte[] { 2, 3, 3, 1, 1, 3, 2, 1, 0, 1, 1, 2, 2, 0, 3, 0, 1, 1, 1, 0 };
        /// <summary>
        /// Entry 0 is empty so that editors without a table show a blank table name.
        /// </summary>
        private string[] tablesName = new string[] { "", "Cars", "Employees", "Products" };
        private DevExpress.Utils.WaitDialogForm dlg;
        /// <summary>
        /// Set while UpdateEditorInfo changes ceBinding in code, so that SetDataBinding does not
        /// overwrite the editor's value with the saved default during that sync.
        /// </summary>
        private bool updating = false;
        /// <summary>
        /// Cleared by InitData when either data file is missing; it keeps the binding check box
        /// disabled for every editor.
        /// </summary>
        private bool allowbinding = true;
        /// <summary>
        /// The ControlPanel currently shown, so the next selection can hide it after showing the
        /// new one.
        /// </summary>
        private System.Windows.Forms.Control oldPanel = null;
        /// <summary>
        /// Filled once in InitEditing from the list item values in their starting order, so later
        /// sorting of the list box does not change it; buttonEdit2 steps through it.
        /// </summary>
        private System.Collections.ArrayList editorsNames = new System.Collections.ArrayList();
        private System.Data.DataView dv1;
        private System.Data.DataView dv2;
        private System.Data.DataView dv3;
        /// <summary>
        /// The editor whose Properties are in the grid, set by ShowProperties; binding actions and
        /// CurrentBindingManager act on it.
        /// </summary>
        private DevExpress.XtraEditors.BaseEdit currentBaseEdit;
        /// <summary>
        /// Position in editorsNames currently shown by buttonEdit2.
        /// </summary>
        private int customIndex = 0;
        /// <summary>
        /// Direction of the progress bar animation, +1 or -1.
        /// </summary>
        private int step = 1;

        public frmMain() {
            // The wait dialog is created before InitializeComponent so that InitData can report
            // progress in its caption. InitImages must run before InitEditing because selecting
            // the first item reads imllbEditors.ImageList. InitData must run before InitEditing so
            // the start-up bindings find loaded views.
            dlg = new DevExpress.Utils.WaitDialogForm("Loading Components...");

            InitializeComponent();
            InitMenu();
            InitImages();
            InitData();
            InitEditing();

            dlg.Close();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Disposes the designer's component container, which owns components such as the timer
            // and image lists.
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        [STAThread]
        static void Main() {
            // Runs the message loop with this form as the main window; STAThread is needed for
            // Windows Forms and its dialogs.
            Application.Run(new frmMain());
        }

        void InitMenu() {
            // Builds a look-and-feel menu tied to this form and its default look-and-feel
            // component; the instance is not kept in a field.
            new DevExpress.Utils.LookAndFeelMenu(this, this.defaultLookAndFeel1, "Properties Demo for the XtraEditors by Contoso Ltd.");
        }

        void InitImages() {
            // Loads 16×16 images from a bitmap resource in the DevExpress editors assembly; an
            // item's ImageIndex selects its picture here and also serves as the editor key.
            ImageList il = DevExpress.Utils.Controls.ImageHelper.CreateImageListFromResources("DevExpress.XtraEditors.Images.Editors.bmp", typeof(DevExpress.XtraEditors.BaseEdit).Assembly, new Size(16, 16));
            this.imllbEditors.ImageList = il;
        }

        /// <summary>
        /// Each data source that cannot be found turns off the binding check box for every editor,
        /// not just for the editors that use it; the start-up bindings still go to the views that
        /// were loaded. If Cars.xml is missing, dv1 stays null, and if nwind.mdb is missing, dv2
        /// and dv3 stay null, and editors of a null view stay unbound.
        /// </summary>
        void InitData() {
            System.Data.DataSet DS;
            // An empty result is treated as "not found", which turns off binding for the whole
            // form.
            String fileName = DevExpress.Utils.FilesHelper.FindingFileName(System.Windows.Forms.Application.StartupPath, @"Data\Cars.xml");
            if (fileName != "") {
                DS = new System.Data.DataSet();
                dlg.Caption = "Loading Cars.xml...";
                DS.ReadXml(fileName);
                // dv1 is the default view of the first table read from the XML file.
                dv1 = DS.Tables[0].DefaultView;
            }
            else
                allowbinding = false;

            fileName = DevExpress.Utils.FilesHelper.FindingFileName(System.Windows.Forms.Application.StartupPath, @"Data\nwind.mdb");
            if (fileName != "") {
                DS = new System.Data.DataSet();
                // Uses the Jet OLE DB provider, so the .mdb file must be readable by that
                // provider.
                string connString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName;
                System.Data.OleDb.OleDbDataAdapter DA;

                // Each adapter fills its own named table in the same DataSet. Suppliers is loaded
                // only as the list source for lookUpEdit1.
                DA = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM Employees", connString);
                dlg.Caption = "Loading Employees...";
                DA.Fill(DS, "Employees");
                DA = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM Products", connString);
                dlg.Caption = "Loading Products...";
                DA.Fill(DS, "Products");
                DA = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM Suppliers", connString);
                dlg.Caption = "Loading Suppliers...";
                DA.Fill(DS, "Suppliers");

                // Both views come from one DataViewManager over the shared DataSet.
                System.Data.DataViewManager DM = new System.Data.DataViewManager(DS);
                dv2 = DM.CreateDataView(DS.Tables["Employees"]);
                dv3 = DM.CreateDataView(DS.Tables["Products"]);

                // The lookup lists suppliers, while InitEditing binds its EditValue to
                // Products.SupplierID (index 14, table 3).
                this.lookUpEdit1.Properties.DataSource = DS.Tables["Suppliers"];
            }
            else
                allowbinding = false;
        }

        void InitDataNavigator(bool init, System.Data.DataView dv) {
            // Passing false detaches the navigator whatever view is given.
            this.dataNavigator1.DataSource = init ? dv : null;
        }

        void InitEditing() {
            // Item values are copied before any sorting, so editorsNames keeps the designer order.
            foreach (DevExpress.XtraEditors.Controls.ImageListBoxItem item in this.imllbEditors.Items) {
                editorsNames.Add(item.Value);
            }
            // Every editor panel fills the host and starts hidden; UpdateEditorInfo shows one at a
            // time.
            foreach (System.Windows.Forms.Control ctrl in this.pnlEditors.Controls) {
                if (ctrl is ControlPanel) {
                    ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
                    ctrl.Visible = false;
                }
            }
            // The index passed to each call must be the editor's image index, since it selects the
            // field name and the default-value slot. The views match bindingTable: 9 and 10 use 1
            // (dv1), 11 uses 2 (dv2), and 14 uses 3 (dv3).
            SetDataBinding(this.memoExEdit1, 9, dv1, true);
            SetDataBinding(this.imageEdit1, 10, dv1, true);
            SetDataBinding(this.memoEdit1, 11, dv2, true);
            SetDataBinding(this.lookUpEdit1, 14, dv3, true);

            // With binding false and no existing binding, this call only sets the check box
            // caption to unbound mode and disables the table and field labels.
            SetDataBinding(this.textEdit1, 0, dv1, false);
            // Shows the first editor name and disables the "previous" button.
            SetCustomValue(0, this.buttonEdit2);
            // The popup edit displays its own Anchor as text, for example "Top, Left"; the popup
            // handlers parse and rebuild that text.
            this.popupContainerEdit1.EditValue = this.popupContainerEdit1.Anchor.ToString();

            // When this changes the selection, the selection handler shows the first editor's
            // panel and properties.
            this.imllbEditors.SelectedIndex = 0;

        }

        /// <summary>
        /// Returns the item's ImageIndex, not its list position, so the key stays the same after
        /// the list is sorted; returns -1 when nothing is selected.
        /// </summary>
        int CurrentEditorIndex {
            get {
                DevExpress.XtraEditors.Controls.ImageListBoxItem item = this.imllbEditors.SelectedItem as DevExpress.XtraEditors.Controls.ImageListBoxItem;
                if (item != null)
                    return item.ImageIndex;
                return -1;
            }
        }

        System.Data.DataView CurrentDataView {
            get {
                // Maps the current editor's table code to a loaded view; code 0 gives null.
                switch (bindingTable[CurrentEditorIndex]) {
                    case 1:
                        return dv1;
                    case 2:
                        return dv2;
                    case 3:
                        return dv3;
                    default:
                        return null;
                }

            }
        }

        /// <summary>
        /// Finds the ControlPanel whose AccessibleName is the index as text; for example, index 3
        /// matches "3". Returns null when no panel matches.
        /// </summary>
        System.Windows.Forms.Control PanelByIndex(int index) {
            foreach (System.Windows.Forms.Control ctrl in this.pnlEditors.Controls) {
                if ((ctrl is ControlPanel) && ctrl.AccessibleName == index.ToString())
                    return ctrl;
            }
            return null;
        }
        /// <summary>
        /// Non-null only when the current editor has an EditValue binding; UpdateEditorInfo uses it
        /// as the "is bound" test.
        /// </summary>
        public System.Windows.Forms.BindingManagerBase CurrentBindingManager {
            get {
                if ((this.currentBaseEdit != null) && (this.currentBaseEdit.DataBindings["EditValue"] != null))
                    return this.currentBaseEdit.DataBindings["EditValue"].BindingManagerBase;
                return null;
            }
        }

        void ShowNavigator(int index) {
            // Uses list position, not image index, so Prev and Next follow the displayed order;
            // with 20 items, position 19 disables Next.
            this.sbPrev.Enabled = index > 0;
            this.sbNext.Enabled = index < this.imllbEditors.Items.Count - 1;
            UpdateEditorInfo();
        }

        void UpdateEditorInfo() {
            int ind = CurrentEditorIndex;
            if (ind == -1)
                return;
            this.lbEditorName.Text = this.imllbEditors.SelectedValue.ToString();
            // Header image comes from the same image list, by image index.
            this.pnlTop.Image = this.imllbEditors.ImageList.Images[ind];
            System.Windows.Forms.Control ctrl = PanelByIndex(ind);
            // The new panel is shown before the old one is hidden. If no panel matches, the
            // previous panel stays visible while the grid is cleared.
            if (ctrl != null) {
                ctrl.Visible = true;
                if (oldPanel != null && oldPanel != ctrl) {
                    oldPanel.Visible = false;
                }
                oldPanel = ctrl;
            }

            ShowProperties(ctrl);

            updating = true;
            // The table name is looked up through bindingTable, so an unbound editor shows an
            // empty name.
            this.lbTable.Text = " Table Name: " + tablesName[bindingTable[ind]];
            this.lbField.Text = " Field Name:  " + bindingField[ind];
            // Assigning Checked may raise ceBinding_CheckedChanged. Because the value mirrors the
            // current binding state, that call only refreshes the caption and the label state.
            ceBinding.Checked = CurrentBindingManager != null;
            InitDataNavigator(CurrentBindingManager != null, CurrentDataView);
            // Binding can be toggled only when the editor has a table and both data files were
            // loaded.
            ceBinding.Enabled = (bindingTable[ind] != 0) && allowbinding;
            updating = false;


            // The progress animation runs only while the progress bar page is shown, matched by
            // the displayed editor name.
            timer1.Enabled = this.lbEditorName.Text == "ProgressBar Control";

        }
        /// <summary>
        /// Takes the first BaseEdit child of the panel whose AccessibleName is not "custom" and
        /// shows its Properties in the grid. Other editors marked "custom" in the same panel are
        /// extra samples and are never selected.
        /// </summary>
        void ShowProperties(System.Windows.Forms.Control ctrl) {
            this.pgEditors.SelectedObject = null;
            this.currentBaseEdit = null;
            if (ctrl == null) return;
            foreach (System.Windows.Forms.Control ctrlChild in ctrl.Controls) {
                if ((ctrlChild is DevExpress.XtraEditors.BaseEdit) && ctrlChild.AccessibleName != "custom") {
                    this.currentBaseEdit = (DevExpress.XtraEditors.BaseEdit)ctrlChild;
                    this.pgEditors.SelectedObject = this.currentBaseEdit.Properties;
                    return;
                }
            }
        }

        void imllbEditors_SelectedIndexChanged(object sender, System.EventArgs e) {
            ShowNavigator(this.imllbEditors.SelectedIndex);
        }

        void sbPrev_Click(object sender, System.EventArgs e) {
            // The list box change then runs ShowNavigator; Prev is disabled at position 0, so the
            // index does not go below zero from this button.
            this.imllbEditors.SelectedIndex = this.imllbEditors.SelectedIndex - 1;
        }

        void sbNext_Click(object sender, System.EventArgs e) {
            this.imllbEditors.SelectedIndex = this.imllbEditors.SelectedIndex + 1;
        }

        /// <summary>
        /// Shows or hides the binding panel and grows or shrinks the form by that panel's height.
        /// Layout is suspended so that the resize and the visibility change are laid out together.
        /// </summary>
        void sbDataBinding_Click(object sender, System.EventArgs e) {
            this.SuspendLayout();
            if (this.pnlBinding.Visible) {
                this.Height -= this.pnlBinding.Height;
                this.sbDataBinding.Text = "Data Binding >>";
            }
            else {
                this.Height += this.pnlBinding.Height;
                this.sbDataBinding.Text = "Data Binding <<";
            }
            this.pnlBinding.Visible = !this.pnlBinding.Visible;
            this.ResumeLayout();
        }

        /// <summary>
        /// Binds or unbinds the editor's EditValue using the field at the given image index; for
        /// example, index 11 with dv2 binds to "Notes". Unbinding restores the saved default unless
        /// updating is set, and detaches the navigator. The label enabled state follows the
        /// requested mode even when nothing changes.
        /// </summary>
        void SetDataBinding(DevExpress.XtraEditors.BaseEdit edit, int index, System.Data.DataView dv, bool binding) {
            if (edit == null) return;
            if (index == -1) return;
            if (binding) {
                // A binding is added only once and only to a loaded view. A second "bind" request
                // keeps the first saved default instead of overwriting it with a bound value.
                if (edit.DataBindings["EditValue"] == null && dv != null) {
                    // Saves the unbound value in this editor's slot before the binding replaces
                    // it.
                    this.defaultValues.SetValue(edit.EditValue, index);
                    edit.DataBindings.Add("EditValue", dv, this.bindingField[index]);
                    InitDataNavigator(true, dv);
                }
                ceBinding.Text = "Bound Mode";
            }
            else {
                if (edit.DataBindings["EditValue"] != null) {
                    // Clear removes every binding on the editor, not only EditValue.
                    edit.DataBindings.Clear();
                    if (!this.updating) edit.EditValue = defaultValues.GetValue(index);
                    InitDataNavigator(false, dv);
                }
                ceBinding.Text = "UnBound Mode";
            }
            this.lbTable.Enabled = this.lbField.Enabled = binding;
        }

        void ceBinding_CheckedChanged(object sender, System.EventArgs e) {
            // Applies the check box state to the editor shown in the grid, using its image index
            // and table view.
            this.SetDataBinding(this.currentBaseEdit, CurrentEditorIndex, CurrentDataView, ceBinding.Checked);
        }

        void sbClose_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Checks each anchor item whose value text occurs in the current EditValue string; for
        /// example, "Top, Left" checks Top and Left and unchecks the rest. This is a substring
        /// test, then the first item is selected.
        /// </summary>
        void popupContainerEdit1_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e) {
            DevExpress.XtraEditors.BaseEdit edit = sender as DevExpress.XtraEditors.BaseEdit;
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in this.checkedListBoxControl1.Items) {
                item.CheckState = (edit.EditValue.ToString().IndexOf(item.Value.ToString()) > -1 ? System.Windows.Forms.CheckState.Checked :
                    System.Windows.Forms.CheckState.Unchecked);
            }
            this.checkedListBoxControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds the style with OR, or removes it with AND NOT, leaving the other anchor flags
        /// unchanged.
        /// </summary>
        void SetAnchor(System.Windows.Forms.Control ctrl, System.Windows.Forms.AnchorStyles style, bool setStyle) {
            if (setStyle) {
                ctrl.Anchor |= style;
                return;
            }
            ctrl.Anchor &= ~style;
        }

        /// <summary>
        /// Item positions 0–3 stand for Top, Left, Right and Bottom. The handler changes the
        /// sender's own Anchor live, then returns the combined flags' text as the new value, which
        /// the next popup parses again.
        /// </summary>
        void popupContainerEdit1_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e) {
            System.Windows.Forms.Control ctrl = sender as System.Windows.Forms.Control;
            SetAnchor(ctrl, System.Windows.Forms.AnchorStyles.Top, this.checkedListBoxControl1.GetItemChecked(0));
            SetAnchor(ctrl, System.Windows.Forms.AnchorStyles.Left, this.checkedListBoxControl1.GetItemChecked(1));
            SetAnchor(ctrl, System.Windows.Forms.AnchorStyles.Right, this.checkedListBoxControl1.GetItemChecked(2));
            SetAnchor(ctrl, System.Windows.Forms.AnchorStyles.Bottom, this.checkedListBoxControl1.GetItemChecked(3));
            e.Value = ctrl.Anchor.ToString();
        }

        /// <summary>
        /// Checks every anchor item; the anchor itself changes only when the popup returns its
        /// value.
        /// </summary>
        void simpleButton1_Click(object sender, System.EventArgs e) {
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in this.checkedListBoxControl1.Items) {
                item.CheckState = System.Windows.Forms.CheckState.Checked;
            }
        }

        void simpleButton2_Click(object sender, System.EventArgs e) {
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in this.checkedListBoxControl1.Items) {
                item.CheckState = System.Windows.Forms.CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Closes the popup only when it currently belongs to an editor.
        /// </summary>
        void ClosePopup() {
            if (this.popupContainerControl1.OwnerEdit != null)
                this.popupContainerControl1.OwnerEdit.ClosePopup();
        }

        void checkedListBoxControl1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // Enter closes the popup from the keyboard, the same as finishing with the mouse.
            if (e.KeyCode == Keys.Enter) ClosePopup();
        }

        /// <summary>
        /// Linear search by image index; returns null when no item has it.
        /// </summary>
        DevExpress.XtraEditors.Controls.ImageListBoxItem ItemByImageIndex(int index) {
            foreach (DevExpress.XtraEditors.Controls.ImageListBoxItem item in this.imllbEditors.Items) {
                if (item.ImageIndex == index) return item;
            }
            return null;
        }

        /// <summary>
        /// The two toolbar buttons act as toggles: pushing one releases the other and sets
        /// ascending or descending order. Releasing either one restores the original order by
        /// rebuilding the items in ImageIndex order 0 to Count-1 and reselecting the editor shown
        /// in lbEditorName.
        /// </summary>
        void tbListBox_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
            if ((this.tbListBox.Buttons.IndexOf(e.Button) == 0) && e.Button.Pushed) {
                this.tbListBox.Buttons[1].Pushed = false;
                this.imllbEditors.SortOrder = SortOrder.Ascending;
            }
            if ((this.tbListBox.Buttons.IndexOf(e.Button) == 1) && e.Button.Pushed) {
                this.tbListBox.Buttons[0].Pushed = false;
                this.imllbEditors.SortOrder = SortOrder.Descending;
            }
            if (!e.Button.Pushed) {
                this.imllbEditors.SortOrder = SortOrder.None;
                System.Collections.ArrayList alItem = new System.Collections.ArrayList();
                // With 20 items, this collects the items with ImageIndex 0 through 19; it relies
                // on the image indexes being exactly 0 to Count-1.
                for (int i = 0; i < this.imllbEditors.Items.Count; i++) {
                    alItem.Add(ItemByImageIndex(i));
                }

                // Batching the rebuild avoids a repaint and selection change for every Add.
                this.imllbEditors.Items.BeginUpdate();
                this.imllbEditors.Items.Clear();

                int selIndex = -1;
                for (int i = 0; i < alItem.Count; i++) {
                    this.imllbEditors.Items.Add(alItem[i]);
                    // Finds the previously shown editor by display text; selIndex stays -1 if none
                    // matches, which clears the selection.
                    if (this.imllbEditors.GetItemText(i) == lbEditorName.Text) {
                        selIndex = i;
                    }
                }
                this.imllbEditors.Items.EndUpdate();
                this.imllbEditors.SelectedIndex = selIndex;

            }
        }

        /// <summary>
        /// Button 0 shows a placeholder dialog and sets sample text. Button 1 trims leading spaces
        /// and capitalises the first letter while lowering the rest, so " hELLO wORLD" becomes
        /// "Hello world". Button 2 empties the value.
        /// </summary>
        void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            DevExpress.XtraEditors.ButtonEdit edit = sender as DevExpress.XtraEditors.ButtonEdit;
            int buttonIndex = edit.Properties.Buttons.IndexOf(e.Button);
            switch (buttonIndex) {
                case 0:
                    MessageBox.Show("Your dialog or form is here...", "Button Click", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    edit.EditValue = " some Text";
                    break;
                case 1:
                    string s = edit.Text.TrimStart(' ');
                    // For a one-character string, Substring(1, 0) returns empty, so "a" becomes
                    // "A".
                    if (s.Length > 0) s = s.Substring(0, 1).ToUpper() + s.Substring(1, s.Length - 1).ToLower();
                    edit.EditValue = s;
                    break;
                case 2:
                    edit.EditValue = "";
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Ignores indexes outside editorsNames, so stepping past either end does nothing. The
        /// buttons are enabled to match the new position; with 20 names, index 19 disables button
        /// 1.
        /// </summary>
        void SetCustomValue(int index, DevExpress.XtraEditors.ButtonEdit edit) {
            if (index < 0 || index > editorsNames.Count - 1)
                return;
            this.customIndex = index;
            edit.EditValue = editorsNames[index];
            edit.Properties.Buttons[0].Enabled = index > 0;
            edit.Properties.Buttons[1].Enabled = index < editorsNames.Count - 1;
        }

        /// <summary>
        /// Buttons 0 and 1 step back and forward through editor names; any other button is ignored.
        /// </summary>
        void buttonEdit2_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            DevExpress.XtraEditors.ButtonEdit edit = sender as DevExpress.XtraEditors.ButtonEdit;
            int buttonIndex = edit.Properties.Buttons.IndexOf(e.Button);
            switch (buttonIndex) {
                case 0:
                    SetCustomValue(this.customIndex - 1, edit);
                    break;
                case 1:
                    SetCustomValue(this.customIndex + 1, edit);
                    break;
                default:
                    break;
            }
        }

        void buttonEdit2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // The Left and Right arrow keys step the same way as the two buttons.
            DevExpress.XtraEditors.ButtonEdit edit = sender as DevExpress.XtraEditors.ButtonEdit;
            if (e.KeyCode == Keys.Left)
                SetCustomValue(this.customIndex - 1, edit);
            if (e.KeyCode == Keys.Right)
                SetCustomValue(this.customIndex + 1, edit);
        }

        void spinEdit3_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            DevExpress.XtraEditors.ButtonEdit edit = sender as DevExpress.XtraEditors.ButtonEdit;
            int buttonIndex = edit.Properties.Buttons.IndexOf(e.Button);
            //Delete Button
            if (buttonIndex != 1)
                return;
            // Only button 1 resets the value; the spin buttons keep their normal behaviour.
            edit.EditValue = 0;
        }

        void colorEdit1_EditValueChanged(object sender, System.EventArgs e) {
            DevExpress.XtraEditors.ColorEdit edit = sender as DevExpress.XtraEditors.ColorEdit;
            // The chosen color is applied to the editor's parent panel background.
            edit.Parent.BackColor = edit.Color;
        }

        void timer1_Tick(object sender, System.EventArgs e) {
            // Bar 2 bounces between 0 and 100: at 100 the step turns to -1, so the next position
            // is 99. Bar 3 moves the opposite way and bar 4 moves with bar 2.
            if (this.progressBarControl2.Position == 100)
                step = -1;
            else if (this.progressBarControl2.Position == 0)
                step = 1;

            this.progressBarControl2.Increment(this.step);
            this.progressBarControl3.Increment(-this.step);
            this.progressBarControl4.Increment(this.step);
        }

        #region MRU Edit
        void mruEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            DevExpress.XtraEditors.MRUEdit edit = sender as DevExpress.XtraEditors.MRUEdit;
            // Any button other than the MRU action button opens a file picker.
            if (edit.Properties.Buttons.IndexOf(e.Button) != edit.Properties.ActionButtonIndex) {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "All Files(*.*)|*.*";
                if (ofd.ShowDialog() == DialogResult.OK) {
                    // Stores only the file name without its folder, then adds that text to the MRU
                    // item list.
                    edit.EditValue = new System.IO.FileInfo(ofd.FileName).Name;
                    edit.Properties.Items.Add(edit.Text);
                }
            }
        }
        #endregion

        private void hyperLinkEdit3_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            DevExpress.XtraEditors.HyperLinkEdit edit = sender as DevExpress.XtraEditors.HyperLinkEdit;
            // Opens a fixed web address through the hyperlink editor's ShowBrowser.
            edit.ShowBrowser("https://www.shop.example/order/order.dll?tid=2");
        }
    }
}
