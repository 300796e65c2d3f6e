// Stand-in for the component framework: the text editor (a TextBox under an input mask and a
// display format) and the button, combo box and image combo box editors built on it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class TextEdit : BaseEdit {
		readonly TextBox box;
		readonly Timer bufferTimer = new Timer();
		bool updating, typing, focused, pending;
		object enterValue;

		public TextEdit() {
			box = CreateMaskBox();
			box.Dock = DockStyle.Fill;
			box.KeyPress += OnBoxKeyPress;
			box.KeyDown += OnBoxKeyDown;
			box.TextChanged += OnBoxTextChanged;
			box.Enter += delegate { focused = true; enterValue = EditValue; RefreshText(); };
			box.Leave += delegate { focused = false; LeaveEditor(); };
			Controls.Add(box);
			bufferTimer.Interval = 500;
			bufferTimer.Tick += delegate { FlushPending(); };
			Size = new Size(100, 20);
		}
		protected virtual TextBox CreateMaskBox() { return new TextBox(); }
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
		public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
		[Browsable(false)]
		public TextBox MaskBox { get { return box; } }
		public override string Text {
			get { return box == null ? "" : box.Text; }
			set { EditValue = value; }
		}
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); box.Focus(); }
		protected virtual bool TextEditable { get { return !Properties.ReadOnly; } }
		MaskManager Mask { get { return MaskManager.Create(Properties.Mask); } }

		// The text the value shows: its edit text while focused, else its display text.
		protected virtual string GetDisplayText(object value) {
			string s = Properties.DisplayFormat.GetDisplayText(value);
			if(s != null) return s;
			MaskManager m = Mask;
			return m != null ? m.GetDisplayText(value) : value == null ? "" : value.ToString();
		}
		protected virtual string GetEditText(object value) {
			MaskManager m = Mask;
			return m != null ? m.GetEditText(value) : value == null ? "" : value.ToString();
		}
		protected void RefreshText() {
			updating = true;
			box.Text = focused ? GetEditText(EditValue) : GetDisplayText(EditValue);
			box.ReadOnly = !TextEditable;
			HorzAlignment a = Properties.Appearance.TextOptions.HAlignment;
			box.TextAlign = a == HorzAlignment.Far ? HorizontalAlignment.Right : a == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
			updating = false;
		}
		protected internal override void OnPropertiesChanged() { RefreshText(); }
		protected override void OnEditValueChanged() {
			if(!typing) RefreshText();
			if(typing && Properties.EditValueChangedFiringMode == EditValueChangedFiringMode.Buffered) {
				pending = true;
				bufferTimer.Stop();
				bufferTimer.Start();
			}
			else RaiseEditValueChanged();
		}
		// Raises a buffered EditValueChanged now (after the pause, on leave or on Enter).
		void FlushPending() {
			bufferTimer.Stop();
			if(!pending) return;
			pending = false;
			RaiseEditValueChanged();
		}
		// A value the mask refuses is dropped on leaving: the editor gets back the value it had
		// when it was entered.
		void LeaveEditor() {
			if(DoValidate()) FlushPending();
			else {
				pending = false;
				bufferTimer.Stop();
				EditValue = enterValue;
			}
			RefreshText();
		}
		// Sets the value the user typed, keeping the text as typed.
		protected void SetValueFromText(object value) {
			typing = true;
			try { EditValue = value; }
			finally { typing = false; }
		}

		void OnBoxTextChanged(object sender, EventArgs e) {
			if(updating || Mask != null) return;
			SetValueFromText(box.Text);
		}
		void SetBoxText(string text, int caret) {
			updating = true;
			box.Text = text;
			box.SelectionStart = Math.Min(caret, text.Length);
			box.SelectionLength = 0;
			updating = false;
			SetValueFromText(Mask.GetValue(text, EditValue));
		}
		void OnBoxKeyPress(object sender, KeyPressEventArgs e) {
			MaskManager m = Mask;
			if(m == null || !TextEditable || e.KeyChar == '\r') return;
			e.Handled = true;
			if(char.IsControl(e.KeyChar)) return;
			string text = box.Text;
			int caret = box.SelectionStart;
			if(m.Insert(ref text, ref caret, box.SelectionLength, e.KeyChar)) SetBoxText(text, caret);
		}
		void OnBoxKeyDown(object sender, KeyEventArgs e) {
			OnKeyDown(e);
			if(e.Handled) return;
			if(e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey) {
				if(DoValidate()) FlushPending();
				return;
			}
			MaskManager m = Mask;
			if(m == null || !TextEditable || (e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete)) return;
			e.Handled = e.SuppressKeyPress = true;
			string text = box.Text;
			int caret = box.SelectionStart;
			if(m.Delete(ref text, ref caret, box.SelectionLength, e.KeyCode == Keys.Back)) SetBoxText(text, caret);
		}
		// An incomplete masked value is refused; so is a blank one unless IgnoreMaskBlank.
		public override bool DoValidate() {
			MaskManager m = Mask;
			if(m == null) return true;
			string text = box.Text;
			if(m.IsBlank(text)) return Properties.Mask.IgnoreMaskBlank;
			return m.IsComplete(text);
		}
	}

	public class ButtonEdit : TextEdit {
		readonly Panel buttonsPanel = new Panel();

		public ButtonEdit() {
			buttonsPanel.Dock = DockStyle.Right;
			buttonsPanel.Width = 0;
			Controls.Add(buttonsPanel);
			Properties.Buttons.CollectionChanged += delegate { SyncButtons(); };
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
		public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
		public event ButtonPressedEventHandler ButtonClick;
		public event ButtonPressedEventHandler ButtonPressed;

		// One button control per visible editor button, in the collection's order.
		void SyncButtons() {
			buttonsPanel.Controls.Clear();
			int x = 0;
			foreach(EditorButton eb in Properties.Buttons) {
				if(!eb.Visible) continue;
				Button b = new Button();
				string face = eb.FaceText;
				b.Image = eb.Image;
				b.Enabled = eb.Enabled;
				b.Tag = eb;
				b.Width = Math.Max(20, TextRenderer.MeasureText(face, Font).Width + 8);
				// The face text is drawn here: a short button leaves no room for the button's own.
				b.Paint += delegate(object sender, PaintEventArgs e) {
					Control c = (Control)sender;
					TextRenderer.DrawText(e.Graphics, face, c.Font, c.ClientRectangle, c.Enabled ? SystemColors.ControlText : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				};
				b.Height = Height;
				b.Left = x;
				x += b.Width;
				b.Click += delegate(object sender, EventArgs e) { PerformClick((EditorButton)((Button)sender).Tag); };
				buttonsPanel.Controls.Add(b);
			}
			buttonsPanel.Width = x;
		}
		// Presses and clicks one of the editor's buttons.
		public void PerformClick(EditorButton button) {
			ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
			if(ButtonPressed != null) ButtonPressed(this, e);
			if(ButtonClick != null) ButtonClick(this, e);
			OnClickButton(button);
		}
		protected virtual void OnClickButton(EditorButton button) { }

		Form dropDown;
		// Shows the content in a borderless window under the editor, in the menu font, which takes
		// the keyboard; it closes when the editor closes it, when it loses the focus or at a click
		// outside, then closed runs. The content outlives the window.
		protected void ShowDropDown(Control content, EventHandler closed) {
			CloseDropDown();
			Form d = new Form();
			d.FormBorderStyle = FormBorderStyle.None;
			d.ShowInTaskbar = false;
			d.StartPosition = FormStartPosition.Manual;
			d.Location = PointToScreen(new Point(0, Height));
			d.Font = SystemFonts.MenuFont;
			content.Location = Point.Empty;
			d.Controls.Add(content);
			d.ClientSize = content.Size;
			d.Deactivate += delegate { d.Close(); };
			OutsideClick filter = new OutsideClick(d);
			Application.AddMessageFilter(filter);
			d.Disposed += delegate { Application.RemoveMessageFilter(filter); };
			d.FormClosed += delegate {
				d.Controls.Remove(content);
				if(dropDown != d) return;
				dropDown = null;
				if(closed != null) closed(this, EventArgs.Empty);
			};
			dropDown = d;
			d.Show(FindForm());
		}
		protected void CloseDropDown() { if(dropDown != null) dropDown.Close(); }
		// Closes a drop-down window when a mouse button goes down on another window of the program
		// (without a window manager, such a click does not take the focus from it).
		class OutsideClick : IMessageFilter {
			readonly Form dropDown;
			public OutsideClick(Form dropDown) { this.dropDown = dropDown; }
			public bool PreFilterMessage(ref Message m) {
				const int WM_LBUTTONDOWN = 0x201, WM_RBUTTONDOWN = 0x204, WM_NCLBUTTONDOWN = 0xA1;
				if(m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_NCLBUTTONDOWN) {
					Control target = Control.FromHandle(m.HWnd);
					if(target == null || target.FindForm() != dropDown) dropDown.Close();
				}
				return false;
			}
		}
		[Browsable(false)]
		public bool IsPopupOpen { get { return dropDown != null; } }
	}

	public class ComboBoxEdit : ButtonEdit {
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
		public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
		public ComboBoxEdit() {
			Properties.Items.CollectionChanged += delegate { RefreshText(); };
		}
		// An editor given no buttons gets the drop-down button.
		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			if(Properties.Buttons.Count == 0) Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
		}
		public int SelectedIndex {
			get { return IndexOfValue(EditValue); }
			set { EditValue = value >= 0 && value < Properties.Items.Count ? ItemValue(Properties.Items[value]) : null; }
		}
		public object SelectedItem {
			get { int i = SelectedIndex; return i < 0 ? null : Properties.Items[i]; }
			set { SelectedIndex = Properties.Items.IndexOf(value); }
		}
		protected virtual object ItemValue(object item) { return item; }
		int IndexOfValue(object value) {
			for(int i = 0; i < Properties.Items.Count; i++)
				if(Equals(ItemValue(Properties.Items[i]), value)) return i;
			return -1;
		}
		// The drop-down list of the items; picking one makes it the value.
		public void ShowPopup() {
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach(object item in Properties.Items) {
				ToolStripMenuItem mi = (ToolStripMenuItem)menu.Items.Add(item.ToString());
				mi.Checked = Equals(ItemValue(item), EditValue);
				mi.Tag = item;
				mi.Click += delegate(object sender, EventArgs e) { EditValue = ItemValue(((ToolStripItem)sender).Tag); };
			}
			menu.Show(this, new Point(0, Height));
		}
		protected override void OnClickButton(EditorButton button) {
			if(button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown) ShowPopup();
		}
	}

	public class ImageComboBoxEdit : ComboBoxEdit {
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageComboBox(); }
		public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }
		protected override bool TextEditable { get { return false; } }
		protected override object ItemValue(object item) {
			ImageComboBoxItem ic = item as ImageComboBoxItem;
			return ic != null ? ic.Value : item;
		}
		// Shows the description of the item holding the value.
		protected override string GetDisplayText(object value) {
			int i = SelectedIndex;
			return i < 0 ? base.GetDisplayText(value) : Properties.Items[i].ToString();
		}
		protected override string GetEditText(object value) { return GetDisplayText(value); }
	}
}
