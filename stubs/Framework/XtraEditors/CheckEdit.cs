// Stand-in for the component framework: a check box editor whose edit value is a bool.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class CheckEdit : BaseEdit {
		readonly CheckBox box = new CheckBox();
		public CheckEdit() {
			box.Dock = DockStyle.Fill;
			box.CheckedChanged += delegate { EditValue = box.Checked; };
			Controls.Add(box);
			box.Text = Properties.Caption;
			EditValue = false;
			Size = new Size(100, 20);
		}
		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
		public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
		public event EventHandler CheckedChanged;
		/// <summary>
		/// Only a boxed true counts as checked here; the real editor compares EditValue with its
		/// repository item's ValueChecked.
		/// </summary>
		public bool Checked { get { return EditValue is bool && (bool)EditValue; } set { EditValue = value; } }
		public override string Text { get { return Properties == null ? "" : Properties.Caption; } set { Properties.Caption = value; } }
		protected internal override void OnPropertiesChanged() { if(box != null) box.Text = Properties.Caption; }
		protected override void OnEditValueChanged() {
			box.Checked = Checked;
			base.OnEditValueChanged();
			if(CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
		}
	}
}
