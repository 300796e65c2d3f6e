// Stand-in for the component framework: a list box whose items show an image from an image
// list (sortable by text), and a checked list box whose items carry their check state.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors {
	public class ImageListBoxControl : ListBox {
		readonly ListItems items;
		SortOrder sortOrder;

		public ImageListBoxControl() {
			items = new ListItems(this);
			DrawMode = DrawMode.OwnerDrawFixed;
			ItemHeight = 18;
		}
		public ImageList ImageList { get; set; }
		public new ListItems Items { get { return items; } }
		internal ObjectCollection BaseItems { get { return base.Items; } }
		/// <summary>
		/// In this stub SelectedValue is read-only and comes from the selected item. The library's
		/// image list box also lets it be set.
		/// </summary>
		public new object SelectedValue {
			get { ImageListBoxItem item = SelectedItem as ImageListBoxItem; return item != null ? item.Value : SelectedItem; }
		}
		public string GetItemText(int index) { return base.Items[index].ToString(); }
		// Ascending or Descending sorts the items by text keeping the selected item; None leaves
		// the order as it is.
		public SortOrder SortOrder {
			get { return sortOrder; }
			set { sortOrder = value; Sort(); }
		}
		protected override void Sort() {
			if(sortOrder == SortOrder.None) return;
			object selected = SelectedItem;
			List<object> list = new List<object>();
			foreach(object item in base.Items) list.Add(item);
			list.Sort(delegate(object a, object b) {
				int r = string.Compare(a.ToString(), b.ToString());
				return sortOrder == SortOrder.Descending ? -r : r;
			});
			BeginUpdate();
			base.Items.Clear();
			base.Items.AddRange(list.ToArray());
			EndUpdate();
			SelectedItem = selected;
		}
		protected override void OnDrawItem(DrawItemEventArgs e) {
			if(e.Index < 0) return;
			e.DrawBackground();
			ImageListBoxItem item = base.Items[e.Index] as ImageListBoxItem;
			int x = e.Bounds.X + 2;
			if(item != null && ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count) {
				e.Graphics.DrawImage(ImageList.Images[item.ImageIndex], x, e.Bounds.Y + 1);
				x += ImageList.ImageSize.Width + 4;
			}
			TextRenderer.DrawText(e.Graphics, base.Items[e.Index].ToString(), Font, new Point(x, e.Bounds.Y + 2), e.ForeColor);
		}

		/// <summary>
		/// Unlike the library's item collection, this one offers no Remove or Insert. Items can
		/// only be added or all cleared.
		/// </summary>
		public class ListItems : IEnumerable {
			readonly ImageListBoxControl owner;
			internal ListItems(ImageListBoxControl owner) { this.owner = owner; }
			public int Count { get { return owner.BaseItems.Count; } }
			public object this[int index] { get { return owner.BaseItems[index]; } }
			public void Add(object item) { owner.BaseItems.Add(item); owner.Sort(); }
			public void AddRange(object[] items) { owner.BaseItems.AddRange(items); owner.Sort(); }
			public void Clear() { owner.BaseItems.Clear(); }
			public void BeginUpdate() { owner.BeginUpdate(); }
			public void EndUpdate() { owner.EndUpdate(); }
			public IEnumerator GetEnumerator() { return owner.BaseItems.GetEnumerator(); }
		}
	}

	public class CheckedListBoxControl : CheckedListBox {
		readonly CheckedItems items;
		public CheckedListBoxControl() { items = new CheckedItems(this); CheckOnClick = true; }
		public new CheckedItems Items { get { return items; } }
		public new bool GetItemChecked(int index) { return ((CheckedListBoxItem)base.Items[index]).CheckState == CheckState.Checked; }
		internal void SyncCheck(CheckedListBoxItem item) {
			int i = base.Items.IndexOf(item);
			if(i >= 0 && GetItemCheckState(i) != item.CheckState) SetItemCheckState(i, item.CheckState);
		}
		protected override void OnItemCheck(ItemCheckEventArgs e) {
			base.OnItemCheck(e);
			((CheckedListBoxItem)base.Items[e.Index]).SetState(e.NewValue);
		}

		public class CheckedItems : IEnumerable {
			readonly CheckedListBoxControl owner;
			internal CheckedItems(CheckedListBoxControl owner) { this.owner = owner; }
			public int Count { get { return ((CheckedListBox)owner).Items.Count; } }
			public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)((CheckedListBox)owner).Items[index]; } }
			public void Add(CheckedListBoxItem item) {
				item.Owner = owner;
				((CheckedListBox)owner).Items.Add(item, item.CheckState);
			}
			public void AddRange(CheckedListBoxItem[] items) { foreach(CheckedListBoxItem item in items) Add(item); }
			public IEnumerator GetEnumerator() { return ((CheckedListBox)owner).Items.GetEnumerator(); }
		}
	}
}
