// Stand-in for the nav bar's layout: where each group header, group body and link lies, and what
// a point hits. Groups are stacked top-down with margins, as in an explorer bar.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraNavBar.ViewInfo {
	public class NavBarViewInfo {
		public const int Margin = 10, Indent = 8;
		readonly NavBarControl navBar;
		public readonly Dictionary<NavBarGroup, Rectangle> HeaderBounds = new Dictionary<NavBarGroup, Rectangle>();
		public readonly Dictionary<NavBarGroup, Rectangle> BodyBounds = new Dictionary<NavBarGroup, Rectangle>();
		public readonly Dictionary<NavBarItemLink, Rectangle> LinkBounds = new Dictionary<NavBarItemLink, Rectangle>();
		public NavBarViewInfo(NavBarControl navBar) { this.navBar = navBar; }
		public int HeaderHeight { get { return navBar.Font.Height + 10; } }
		public int LinkHeight {
			get { return Math.Max(navBar.Font.Height, navBar.SmallImages != null ? navBar.SmallImages.ImageSize.Height : 0) + 6; }
		}
		public void Calc() {
			HeaderBounds.Clear(); BodyBounds.Clear(); LinkBounds.Clear();
			Rectangle client = navBar.ClientRectangle;
			int width = client.Width - 2 * Margin, y = client.Top + Margin;
			foreach(NavBarGroup group in navBar.Groups) {
				if(!group.Visible) continue;
				HeaderBounds[group] = new Rectangle(client.Left + Margin, y, width, HeaderHeight);
				y += HeaderHeight;
				if(group.Expanded) {
					int top = y;
					y += Indent / 2;
					foreach(NavBarItemLink link in group.ItemLinks) {
						LinkBounds[link] = new Rectangle(client.Left + Margin + Indent, y, width - 2 * Indent, LinkHeight);
						y += LinkHeight;
					}
					y += Indent / 2;
					BodyBounds[group] = new Rectangle(client.Left + Margin, top, width, y - top);
				}
				y += Margin;
			}
		}
		/// <summary>The link or group header under the point, or null.</summary>
		public object CalcHitInfo(Point pt) {
			foreach(KeyValuePair<NavBarItemLink, Rectangle> p in LinkBounds)
				if(p.Value.Contains(pt)) return p.Key;
			foreach(KeyValuePair<NavBarGroup, Rectangle> p in HeaderBounds)
				if(p.Value.Contains(pt)) return p.Key;
			return null;
		}
	}
}
