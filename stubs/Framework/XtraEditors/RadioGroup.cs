// Stand-in for the component framework: a radio group editor (one radio button per item, laid
// out in columns; the edit value is the checked item's value) and the splitter control.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemRadioGroup : RepositoryItem {
		readonly RadioGroupItemCollection items = new RadioGroupItemCollection();
		int columns;
		public RepositoryItemRadioGroup() { items.CollectionChanged += delegate { OnPropertiesChanged(); }; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadioGroupItemCollection Items { get { return items; } }
		public int Columns { get { return columns; } set { columns = value; OnPropertiesChanged(); } }
	}
}

namespace DevExpress.XtraEditors {
	public class RadioGroup : BaseEdit {
		bool syncing;
		public RadioGroup() { Size = new Size(100, 24); }
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
		public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
		public event EventHandler SelectedIndexChanged;

		public int SelectedIndex {
			get {
				for(int i = 0; i < Properties.Items.Count; i++)
					if(Equals(Properties.Items[i].Value, EditValue)) return i;
				return -1;
			}
			set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
		}
		protected override void OnEditValueChanged() {
			SyncChecks();
			base.OnEditValueChanged();
			if(SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
		}
		protected internal override void OnPropertiesChanged() {
			Controls.Clear();
			int count = Properties.Items.Count, cols = Properties.Columns > 0 ? Properties.Columns : Math.Max(1, count);
			int rows = Math.Max(1, (count + cols - 1) / cols), w = Width / cols, h = Height / rows;
			for(int i = 0; i < count; i++) {
				RadioButton rb = new RadioButton();
				rb.Text = Properties.Items[i].Description;
				rb.Tag = Properties.Items[i];
				rb.Bounds = new Rectangle((i % cols) * w + 2, (i / cols) * h, w - 2, h);
				rb.CheckedChanged += delegate(object sender, EventArgs e) {
					RadioButton b = (RadioButton)sender;
					if(b.Checked && !syncing) EditValue = ((RadioGroupItem)b.Tag).Value;
				};
				Controls.Add(rb);
			}
			SyncChecks();
		}
		void SyncChecks() {
			syncing = true;
			foreach(RadioButton rb in Controls) rb.Checked = Equals(((RadioGroupItem)rb.Tag).Value, EditValue);
			syncing = false;
		}
		protected override void OnResize(EventArgs e) { base.OnResize(e); OnPropertiesChanged(); }
	}

	public class SplitterControl : Splitter { }
}
