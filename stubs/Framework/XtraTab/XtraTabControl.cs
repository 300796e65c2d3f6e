// Stand-in for the component framework: the tab control and its pages.
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab {
	public class XtraTabPage : TabPage { }

	/// <summary>
	/// Derives from the WinForms TabControl here; the library's tab control derives from Control,
	/// and its pages are not TabPage objects.
	/// </summary>
	public class XtraTabControl : TabControl, ISupportInitialize {
		readonly XtraTabPageCollection pages;
		public XtraTabControl() { pages = new XtraTabPageCollection(this); }
		public void BeginInit() { }
		public void EndInit() { }
		public ImageList Images { get { return ImageList; } set { ImageList = value; } }
		public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
		public new XtraTabPageCollection TabPages { get { return pages; } }
	}

	public class XtraTabPageCollection : IEnumerable {
		readonly XtraTabControl owner;
		internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
		TabControl.TabPageCollection Pages { get { return ((TabControl)owner).TabPages; } }
		public int Count { get { return Pages.Count; } }
		public XtraTabPage this[int index] { get { return (XtraTabPage)Pages[index]; } }
		// Adds the pages not yet in the control (a designer adds them through Controls too).
		public void AddRange(XtraTabPage[] pages) { foreach(XtraTabPage p in pages) Add(p); }
		public void Add(XtraTabPage page) { if(!Pages.Contains(page)) Pages.Add(page); }
		public IEnumerator GetEnumerator() { return Pages.GetEnumerator(); }
	}
}
