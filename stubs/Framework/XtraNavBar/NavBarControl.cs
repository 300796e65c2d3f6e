// Stand-in for the component framework's nav bar: groups of links painted by a named view
// (the explorer bar by default), with appearances that override the view's default styles.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar.Internal;
using DevExpress.XtraNavBar.Paint;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar {
	public enum NavBarViewKind { Default, ExplorerBar }

	public class NavBarLinkEventArgs : EventArgs {
		public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
		public NavBarItemLink Link { get; private set; }
	}
	public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

	/// <summary>Appearances of the painted elements; each overrides the view's defaults through its Use* options.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NavBarAppearances {
		readonly Dictionary<string, AppearanceObject> items = new Dictionary<string, AppearanceObject>();
		public AppearanceObject GetAppearance(string name) {
			AppearanceObject a;
			if(!items.TryGetValue(name, out a)) items[name] = a = new AppearanceObject();
			return a;
		}
		public AppearanceObject Background { get { return GetAppearance("Background"); } }
		public AppearanceObject GroupHeader { get { return GetAppearance("GroupHeader"); } }
		public AppearanceObject GroupBackground { get { return GetAppearance("GroupBackground"); } }
		public AppearanceObject Item { get { return GetAppearance("Item"); } }
		public AppearanceObject ItemHotTracked { get { return GetAppearance("ItemHotTracked"); } }
		public AppearanceObject ItemPressed { get { return GetAppearance("ItemPressed"); } }
	}

	public class NavBarControl : Control, ISupportInitialize {
		readonly NavBarAppearances appearance = new NavBarAppearances();
		readonly NavBarViewInfo viewInfo;
		BaseViewInfoRegistrator view;
		NavBarViewKind paintStyleKind = NavBarViewKind.Default;
		BorderStyles borderStyle = BorderStyles.Default;
		NavBarItemLink selectedLink, hotLink;
		ImageList smallImages;
		int initCount;

		public NavBarControl() {
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Groups = new NavBarGroupCollection(this);
			Items = new NavBarItemCollection(this);
			viewInfo = new NavBarViewInfo(this);
			view = NavBarViewRegistry.Find(ExplorerBarViewInfoRegistrator.ExplorerBarViewName);
		}

		public NavBarGroupCollection Groups { get; private set; }
		public NavBarItemCollection Items { get; private set; }
		public NavBarAppearances Appearance { get { return appearance; } }
		public NavBarViewInfo ViewInfo { get { return viewInfo; } }
		public NavBarGroup ActiveGroup { get; set; }
		public bool AllowSelectedLink { get; set; }
		public bool StoreDefaultPaintStyleName { get; set; }
		public ImageList SmallImages { get { return smallImages; } set { smallImages = value; LayoutChanged(); } }
		public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
		public NavBarItemLink SelectedLink {
			get { return selectedLink; }
			set { selectedLink = value; Invalidate(); }
		}
		/// <summary>The registered view the control paints with.</summary>
		public BaseViewInfoRegistrator View { get { return view; } }
		public NavBarViewKind PaintStyleKind {
			get { return paintStyleKind; }
			set {
				// The given kind is stored, but the explorer bar view is chosen whatever the kind
				// is. The library's nav bar picks its view from the kind.
				paintStyleKind = value;
				PaintStyleName = ExplorerBarViewInfoRegistrator.ExplorerBarViewName;
			}
		}
		/// <summary>Selects a view registered in NavBarViewRegistry by its name.</summary>
		public string PaintStyleName {
			get { return view.ViewName; }
			set {
				BaseViewInfoRegistrator v = NavBarViewRegistry.Find(value);
				if(v == null) throw new ArgumentException("No nav bar view named '" + value + "' is registered.");
				view = v;
				LayoutChanged();
			}
		}

		public event NavBarLinkEventHandler LinkClicked;

		public void BeginInit() { initCount++; }
		public void EndInit() {
			if(initCount > 0) initCount--;
			LayoutChanged();
		}
		internal void LayoutChanged() {
			if(initCount > 0) return;
			viewInfo.Calc();
			Invalidate();
		}
		protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutChanged(); }
		protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); LayoutChanged(); }

		protected override void OnPaint(PaintEventArgs e) {
			if(initCount == 0) viewInfo.Calc();
			new NavBarPainter(this).Draw(e.Graphics);
			base.OnPaint(e);
		}
		protected override void OnPaintBackground(PaintEventArgs e) { }

		internal protected virtual void OnLinkClicked(NavBarItemLink link) {
			if(AllowSelectedLink) SelectedLink = link;
			ActiveGroup = link.Group;
			NavBarLinkEventArgs e = new NavBarLinkEventArgs(link);
			link.Item.RaiseLinkClicked(e);
			if(LinkClicked != null) LinkClicked(this, e);
		}
		internal bool IsHot(NavBarItemLink link) { return link == hotLink; }

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			object hit = viewInfo.CalcHitInfo(e.Location);
			Cursor = hit != null ? Cursors.Hand : Cursors.Default;
			NavBarItemLink link = hit as NavBarItemLink;
			if(link != hotLink) { hotLink = link; Invalidate(); }
		}
		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			if(hotLink != null) { hotLink = null; Invalidate(); }
		}
		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			if(e.Button != MouseButtons.Left) return;
			object hit = viewInfo.CalcHitInfo(e.Location);
			NavBarGroup group = hit as NavBarGroup;
			if(group != null) {
				ActiveGroup = group;
				group.Expanded = !group.Expanded;
			}
			NavBarItemLink link = hit as NavBarItemLink;
			if(link != null) link.PerformClick();
		}
	}
}
