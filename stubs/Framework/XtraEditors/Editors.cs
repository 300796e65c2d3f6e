// Stand-in for the component framework: the editors of the properties demo, each a small
// working editor on System.Windows.Forms controls.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class SpinEdit : ButtonEdit {
		public SpinEdit() {
			Properties.Mask.MaskType = MaskType.Numeric;
			Properties.Mask.EditMask = "n";
			// Only an up button is added, so a click always steps up. The library's spin editor
			// has both up and down arrows, and clicking the lower one steps down.
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinUp));
			EditValue = 0m;
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
		public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
		public decimal Value {
			get { try { return Convert.ToDecimal(EditValue); } catch(Exception) { return 0; } }
			set { EditValue = value; }
		}
		// The spin button steps up; the Up and Down keys step either way.
		protected override void OnClickButton(EditorButton button) { if(button.Kind == ButtonPredefines.SpinUp) Value += Properties.Increment; }
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if(e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) { Value += e.KeyCode == Keys.Up ? Properties.Increment : -Properties.Increment; e.Handled = true; }
		}
	}

	public class MRUEdit : ComboBoxEdit {
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMRUEdit(); }
		public new RepositoryItemMRUEdit Properties { get { return (RepositoryItemMRUEdit)base.Properties; } }
		// Only the action button opens the list of recent entries.
		protected override void OnClickButton(EditorButton button) {
			if(Properties.Buttons.IndexOf(button) == Properties.ActionButtonIndex) ShowPopup();
		}
	}

	public class DateEdit : ButtonEdit {
		public DateEdit() {
			Properties.Mask.MaskType = MaskType.DateTime;
			Properties.Mask.EditMask = "d";
			Properties.DisplayFormat.FormatType = FormatType.DateTime;
			Properties.DisplayFormat.FormatString = "d";
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
		public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
		public DateTime DateTime { get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; } set { EditValue = value; } }
		protected override void OnClickButton(EditorButton button) {
			MonthCalendar cal = new MonthCalendar();
			cal.MaxSelectionCount = 1;
			if(EditValue is DateTime) cal.SetDate((DateTime)EditValue);
			cal.DateSelected += delegate(object sender, DateRangeEventArgs e) { EditValue = e.Start.Date; CloseDropDown(); };
			ShowDropDown(cal, null);
		}
	}

	public class CalcEdit : ButtonEdit {
		/// <summary>
		/// No button is added in this stub, so no calculator ever drops down. The library's
		/// calculator editor has a drop-down button that opens one.
		/// </summary>
		public CalcEdit() {
			Properties.Mask.MaskType = MaskType.Numeric;
			Properties.Mask.EditMask = "n";
			EditValue = 0m;
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCalcEdit(); }
	}

	public class TimeEdit : ButtonEdit {
		/// <summary>
		/// No spin buttons are added in this stub, unlike the library's time editor, which has up
		/// and down buttons that change the time.
		/// </summary>
		public TimeEdit() {
			Properties.Mask.MaskType = MaskType.DateTime;
			Properties.Mask.EditMask = "T";
			Properties.DisplayFormat.FormatType = FormatType.DateTime;
			Properties.DisplayFormat.FormatString = "T";
			EditValue = DateTime.Now;
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTimeEdit(); }
		public DateTime Time { get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; } set { EditValue = value; } }
	}

	public class ColorEdit : ButtonEdit {
		public ColorEdit() {
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
			Properties.ReadOnly = true;
			EditValue = Color.Empty;
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorEdit(); }
		public Color Color {
			get { return EditValue is Color ? (Color)EditValue : Color.Empty; }
			set { EditValue = value; }
		}
		protected override void OnClickButton(EditorButton button) {
			using(ColorDialog dlg = new ColorDialog()) {
				dlg.Color = Color;
				if(dlg.ShowDialog(this) == DialogResult.OK) Color = dlg.Color;
			}
		}
		protected override string GetDisplayText(object value) { return value is Color ? ((Color)value).Name : ""; }
	}

	public class MemoEdit : TextEdit {
		protected override TextBox CreateMaskBox() {
			TextBox box = new TextBox();
			box.Multiline = true;
			box.ScrollBars = ScrollBars.Vertical;
			return box;
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
	}

	public class MemoExEdit : ButtonEdit {
		public MemoExEdit() {
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
			Properties.ReadOnly = true;
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoExEdit(); }
		// The text is edited in a multi-line box that drops down; closing it keeps the text.
		protected override void OnClickButton(EditorButton button) {
			TextBox memo = new TextBox();
			memo.Multiline = true;
			memo.ScrollBars = ScrollBars.Vertical;
			memo.Size = new Size(Math.Max(Width, 200), 120);
			memo.Text = EditValue == null ? "" : EditValue.ToString();
			ShowDropDown(memo, delegate { EditValue = memo.Text; });
		}
	}

	public class ImageEdit : ButtonEdit {
		public ImageEdit() {
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
			Properties.ReadOnly = true;
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageEdit(); }
		protected override string GetDisplayText(object value) { return PictureEdit.ToImage(value) != null ? "(Image)" : ""; }
		protected override void OnClickButton(EditorButton button) {
			PictureBox pb = new PictureBox();
			pb.Size = new Size(200, 150);
			pb.SizeMode = PictureBoxSizeMode.Zoom;
			pb.Image = PictureEdit.ToImage(EditValue);
			ShowDropDown(pb, null);
		}
	}

	public class PictureEdit : BaseEdit {
		readonly PictureBox box = new PictureBox();
		public PictureEdit() {
			box.Dock = DockStyle.Fill;
			box.SizeMode = PictureBoxSizeMode.Zoom;
			Controls.Add(box);
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }
		public Image Image { get { return box.Image; } set { EditValue = value; } }
		protected override void OnEditValueChanged() { box.Image = ToImage(EditValue); base.OnEditValueChanged(); }
		// An image value, or the image in a byte array; null for anything else.
		internal static Image ToImage(object value) {
			byte[] bytes = value as byte[];
			if(bytes == null || bytes.Length == 0) return value as Image;
			try { return Image.FromStream(new MemoryStream(bytes)); }
			catch(ArgumentException) { return null; }
		}
	}

	public class LookUpEdit : ButtonEdit {
		public LookUpEdit() {
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
			Properties.ReadOnly = true;
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
		public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
		// The display column of the data source's row whose value column holds the value.
		protected override string GetDisplayText(object value) {
			// Display text comes only from a DataTable source. Any other source, such as a list of
			// objects, falls back to the base text. The library's lookup editor also accepts lists
			// and binding sources as data sources.
			DataTable t = Properties.DataSource as DataTable;
			if(t != null && t.Columns.Contains(Properties.ValueMember) && t.Columns.Contains(Properties.DisplayMember))
				foreach(DataRow r in t.Rows)
					if(Equals(r[Properties.ValueMember], value)) return Convert.ToString(r[Properties.DisplayMember]);
			return base.GetDisplayText(value);
		}
	}

	public class PopupContainerControl : Panel {
		[Browsable(false)]
		public PopupContainerEdit OwnerEdit { get; internal set; }
	}

	public class PopupContainerEdit : ButtonEdit {
		public PopupContainerEdit() {
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
			Properties.ReadOnly = true;
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
		public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }
		public event CancelEventHandler QueryPopUp;
		public event QueryResultValueEventHandler QueryResultValue;
		protected override void OnClickButton(EditorButton button) { ShowPopup(); }
		// Drops down the popup control unless QueryPopUp cancels; on closing, QueryResultValue
		// gives the new edit value.
		public void ShowPopup() {
			PopupContainerControl popup = Properties.PopupControl;
			if(popup == null) return;
			CancelEventArgs e = new CancelEventArgs();
			if(QueryPopUp != null) QueryPopUp(this, e);
			if(e.Cancel) return;
			popup.OwnerEdit = this;
			popup.Visible = true;
			ShowDropDown(popup, delegate {
				popup.OwnerEdit = null;
				QueryResultValueEventArgs r = new QueryResultValueEventArgs(EditValue);
				if(QueryResultValue != null) QueryResultValue(this, r);
				EditValue = r.Value;
			});
		}
		public void ClosePopup() { CloseDropDown(); }
	}

	public class HyperLinkEdit : ButtonEdit {
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemHyperLinkEdit(); }
		// Opens the link in the system's browser (not available on every system).
		public void ShowBrowser(object link) {
			try { System.Diagnostics.Process.Start(Convert.ToString(link)); }
			catch(Exception e) { MessageBox.Show(this, e.Message, "Hyperlink"); }
		}
	}

	public class ProgressBarControl : BaseEdit {
		public ProgressBarControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); EditValue = 0; }
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemProgressBar(); }
		public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }
		public int Position {
			get { return Convert.ToInt32(EditValue); }
			set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
		}
		public void Increment(int value) { Position += value; }
		protected override void OnEditValueChanged() { Invalidate(); base.OnEditValueChanged(); }
		protected override void OnPaint(PaintEventArgs e) {
			Rectangle r = ClientRectangle;
			e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
			int range = Math.Max(1, Properties.Maximum - Properties.Minimum);
			e.Graphics.FillRectangle(SystemBrushes.Highlight, r.X + 2, r.Y + 2, (r.Width - 4) * (Position - Properties.Minimum) / range, r.Height - 4);
		}
	}
}
