// Stand-in for the component framework: the item lists of combo boxes and radio groups.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls {
	public class ComboBoxItemCollection : Collection<object> {
		int updateCount;
		internal event EventHandler CollectionChanged;
		public void AddRange(object[] items) { BeginUpdate(); foreach(object item in items) Add(item); EndUpdate(); }
		public void BeginUpdate() { updateCount++; }
		public void EndUpdate() { if(--updateCount <= 0) { updateCount = 0; OnChanged(); } }
		void OnChanged() { if(updateCount == 0 && CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }
		// In a most-recently-used list a new item goes first and an equal one is dropped.
		internal bool MostRecentFirst;
		protected override void InsertItem(int index, object item) {
			if(MostRecentFirst) {
				int old = IndexOf(item);
				if(old >= 0) base.RemoveItem(old);
				index = 0;
			}
			base.InsertItem(index, item);
			OnChanged();
		}
		protected override void SetItem(int index, object item) { base.SetItem(index, item); OnChanged(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
		protected override void ClearItems() { base.ClearItems(); OnChanged(); }
	}

	public class ImageComboBoxItem {
		public ImageComboBoxItem() : this("", null, -1) { }
		public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
		public string Description { get; set; }
		public object Value { get; set; }
		public int ImageIndex { get; set; }
		public override string ToString() { return Description; }
	}

	public class RadioGroupItem {
		public RadioGroupItem() : this(null, "") { }
		public RadioGroupItem(object value, string description) { Value = value; Description = description; }
		public object Value { get; set; }
		public string Description { get; set; }
		public override string ToString() { return Description; }
	}

	public class RadioGroupItemCollection : Collection<RadioGroupItem> {
		internal event EventHandler CollectionChanged;
		public void AddRange(RadioGroupItem[] items) { foreach(RadioGroupItem item in items) Items.Add(item); OnChanged(); }
		void OnChanged() { if(CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }
		protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); OnChanged(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
		protected override void ClearItems() { base.ClearItems(); OnChanged(); }
	}
}
