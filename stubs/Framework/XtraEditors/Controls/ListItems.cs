// Stand-in for the component framework: the items of the image and checked list boxes, and the
// event data of a popup editor's result.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls {
	public class ImageListBoxItem {
		public ImageListBoxItem() : this(null, -1) { }
		public ImageListBoxItem(object value, int imageIndex) { Value = value; ImageIndex = imageIndex; }
		public object Value { get; set; }
		public int ImageIndex { get; set; }
		public override string ToString() { return Value == null ? "" : Value.ToString(); }
	}

	public class CheckedListBoxItem {
		CheckState checkState;
		internal CheckedListBoxControl Owner;
		public CheckedListBoxItem() : this(null, CheckState.Unchecked) { }
		public CheckedListBoxItem(object value) : this(value, CheckState.Unchecked) { }
		public CheckedListBoxItem(object value, CheckState checkState) { Value = value; this.checkState = checkState; }
		public object Value { get; set; }
		public CheckState CheckState {
			get { return checkState; }
			set { checkState = value; if(Owner != null) Owner.SyncCheck(this); }
		}
		internal void SetState(CheckState state) { checkState = state; }
		public override string ToString() { return Value == null ? "" : Value.ToString(); }
	}

	public class QueryResultValueEventArgs : EventArgs {
		public QueryResultValueEventArgs(object value) { Value = value; }
		public object Value { get; set; }
	}
	public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
}
