// Stand-in for the nav bar's groups, items and item links: a group lists links to items, an
// item may be linked from several groups.
using System.Collections.ObjectModel;

namespace DevExpress.XtraNavBar {
	public class NavBarGroup {
		string caption;
		bool expanded = true, visible = true;
		public NavBarGroup() : this("") { }
		public NavBarGroup(string caption) {
			this.caption = caption;
			ItemLinks = new NavBarItemLinkCollection(this);
		}
		public NavBarControl NavBar { get; internal set; }
		public NavBarItemLinkCollection ItemLinks { get; private set; }
		public string Caption { get { return caption; } set { caption = value; Changed(); } }
		public bool Expanded { get { return expanded; } set { expanded = value; Changed(); } }
		public bool Visible { get { return visible; } set { visible = value; Changed(); } }
		public object Tag { get; set; }
		internal void Changed() { if(NavBar != null) NavBar.LayoutChanged(); }
	}

	public class NavBarItem {
		string caption;
		int smallImageIndex = -1;
		public NavBarItem() : this("") { }
		public NavBarItem(string caption) { this.caption = caption; }
		public NavBarControl NavBar { get; internal set; }
		public string Caption { get { return caption; } set { caption = value; if(NavBar != null) NavBar.LayoutChanged(); } }
		public int SmallImageIndex { get { return smallImageIndex; } set { smallImageIndex = value; if(NavBar != null) NavBar.Invalidate(); } }
		public object Tag { get; set; }
		/// <summary>Raised when any link to this item is clicked, before the nav bar's LinkClicked.</summary>
		public event NavBarLinkEventHandler LinkClicked;
		internal void RaiseLinkClicked(NavBarLinkEventArgs e) { if(LinkClicked != null) LinkClicked(this, e); }
	}

	public class NavBarItemLink {
		internal NavBarItemLink(NavBarGroup group, NavBarItem item) { Group = group; Item = item; }
		public NavBarGroup Group { get; private set; }
		public NavBarItem Item { get; private set; }
		public NavBarControl NavBar { get { return Group.NavBar; } }
		public string Caption { get { return Item.Caption; } }
		/// <summary>Acts as a mouse click on the link: selects it and raises the click events.</summary>
		public void PerformClick() { if(NavBar != null) NavBar.OnLinkClicked(this); }
	}

	public class NavBarGroupCollection : Collection<NavBarGroup> {
		readonly NavBarControl navBar;
		internal NavBarGroupCollection(NavBarControl navBar) { this.navBar = navBar; }
		public NavBarGroup Add(string caption) {
			NavBarGroup group = new NavBarGroup(caption);
			Add(group);
			return group;
		}
		protected override void InsertItem(int index, NavBarGroup item) {
			base.InsertItem(index, item);
			item.NavBar = navBar;
			foreach(NavBarItemLink link in item.ItemLinks) navBar.Items.Ensure(link.Item);
			navBar.LayoutChanged();
		}
		protected override void RemoveItem(int index) {
			this[index].NavBar = null;
			base.RemoveItem(index);
			navBar.LayoutChanged();
		}
	}

	public class NavBarItemCollection : Collection<NavBarItem> {
		readonly NavBarControl navBar;
		internal NavBarItemCollection(NavBarControl navBar) { this.navBar = navBar; }
		public NavBarItem Add(string caption) {
			NavBarItem item = new NavBarItem(caption);
			Add(item);
			return item;
		}
		internal void Ensure(NavBarItem item) { if(!Contains(item)) Add(item); }
		protected override void InsertItem(int index, NavBarItem item) {
			base.InsertItem(index, item);
			item.NavBar = navBar;
		}
	}

	public class NavBarItemLinkCollection : Collection<NavBarItemLink> {
		readonly NavBarGroup group;
		internal NavBarItemLinkCollection(NavBarGroup group) { this.group = group; }
		/// <summary>Links the item into the group (adding it to the nav bar's items if needed).</summary>
		public NavBarItemLink Add(NavBarItem item) {
			NavBarItemLink link = new NavBarItemLink(group, item);
			Add(link);
			return link;
		}
		protected override void InsertItem(int index, NavBarItemLink link) {
			base.InsertItem(index, link);
			if(group.NavBar != null) group.NavBar.Items.Ensure(link.Item);
			group.Changed();
		}
		protected override void RemoveItem(int index) {
			base.RemoveItem(index);
			group.Changed();
		}
	}
}
