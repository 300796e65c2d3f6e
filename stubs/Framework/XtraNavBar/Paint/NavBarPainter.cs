// Stand-in for the nav bar's painter: draws the layout of NavBarViewInfo with the selected view's
// default styles, overridden by the control's appearances where their Use* options are set.
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Paint;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar.Paint {
	public class NavBarPainter {
		readonly NavBarControl navBar;
		public NavBarPainter(NavBarControl navBar) { this.navBar = navBar; }

		/// <summary>The element's style: the view's default, with the appearance's overrides applied.</summary>
		public StyleDefaults GetPaintStyle(string name) {
			StyleDefaults d = navBar.View.GetStyle(name) ?? new StyleDefaults(name, Color.Empty, Color.Empty, navBar.ForeColor, FontStyle.Regular);
			AppearanceObject a = navBar.Appearance.GetAppearance(name);
			Color back = a.Options.UseBackColor ? a.BackColor : d.BackColor;
			Color back2 = a.Options.UseBackColor ? a.BackColor : d.BackColor2;
			Color fore = a.Options.UseForeColor ? a.ForeColor : d.ForeColor;
			FontStyle style = a.Options.UseFont && a.Font != null ? a.Font.Style : d.FontStyle;
			return new StyleDefaults(name, back, back2, fore, style);
		}
		Font GetFont(string name, StyleDefaults style) {
			AppearanceObject a = navBar.Appearance.GetAppearance(name);
			return new Font(a.Options.UseFont && a.Font != null ? a.Font : navBar.Font, style.FontStyle);
		}

		public void Draw(Graphics g) {
			NavBarViewInfo vi = navBar.ViewInfo;
			Rectangle client = navBar.ClientRectangle;
			StyleDefaults bg = GetPaintStyle("Background");
			XPaint.FillGradient(g, client, bg.BackColor, bg.BackColor2, LinearGradientMode.Vertical);
			foreach(NavBarGroup group in navBar.Groups) {
				Rectangle r;
				if(vi.HeaderBounds.TryGetValue(group, out r)) DrawGroupHeader(g, group, r);
				if(vi.BodyBounds.TryGetValue(group, out r)) {
					StyleDefaults body = GetPaintStyle("GroupBackground");
					XPaint.FillGradient(g, r, body.BackColor, body.BackColor2, LinearGradientMode.Vertical);
					using(Pen pen = new Pen(Color.White)) g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
				}
				foreach(NavBarItemLink link in group.ItemLinks)
					if(vi.LinkBounds.TryGetValue(link, out r)) DrawLink(g, link, r);
			}
			if(navBar.BorderStyle != BorderStyles.NoBorder)
				g.DrawRectangle(SystemPens.ControlDark, client.X, client.Y, client.Width - 1, client.Height - 1);
		}

		void DrawGroupHeader(Graphics g, NavBarGroup group, Rectangle r) {
			StyleDefaults s = GetPaintStyle("GroupHeader");
			XPaint.FillGradient(g, r, s.BackColor, s.BackColor2, LinearGradientMode.Horizontal);
			Rectangle text = new Rectangle(r.X + 8, r.Y, r.Width - r.Height - 8, r.Height);
			using(Font font = GetFont("GroupHeader", s))
				DrawText(g, group.Caption, font, s.ForeColor, text);
			// The expand button: a chevron pointing up when the group is open, down when closed.
			int cx = r.Right - r.Height / 2 - 2, cy = r.Y + r.Height / 2, d = group.Expanded ? -3 : 3;
			using(Pen pen = new Pen(s.ForeColor, 2)) {
				g.DrawLine(pen, cx - 4, cy - d / 2, cx, cy + d / 2 + (d > 0 ? 1 : -1));
				g.DrawLine(pen, cx, cy + d / 2 + (d > 0 ? 1 : -1), cx + 4, cy - d / 2);
			}
		}

		void DrawLink(Graphics g, NavBarItemLink link, Rectangle r) {
			ObjectState state = navBar.IsHot(link) ? ObjectState.Hot : ObjectState.Normal;
			if(navBar.AllowSelectedLink && navBar.SelectedLink == link) state = ObjectState.Selected;
			string name = state == ObjectState.Hot ? "ItemHotTracked" : state == ObjectState.Selected ? "ItemPressed" : "Item";
			StyleDefaults s = GetPaintStyle(name);
			if(!s.BackColor.IsEmpty) XPaint.FillGradient(g, r, s.BackColor, s.BackColor2, LinearGradientMode.Vertical);
			int x = r.X + 2;
			if(navBar.SmallImages != null) {
				Size size = navBar.SmallImages.ImageSize;
				int index = link.Item.SmallImageIndex;
				if(index >= 0 && index < navBar.SmallImages.Images.Count)
					navBar.SmallImages.Draw(g, x, r.Y + (r.Height - size.Height) / 2, index);
				x += size.Width + 4;
			}
			using(Font font = GetFont(name, s))
				DrawText(g, link.Caption, font, s.ForeColor, new Rectangle(x, r.Y, r.Right - x, r.Height));
		}

		static void DrawText(Graphics g, string text, Font font, Color color, Rectangle r) {
			using(StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
			using(SolidBrush brush = new SolidBrush(color)) {
				sf.LineAlignment = StringAlignment.Center;
				sf.Trimming = StringTrimming.EllipsisCharacter;
				sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
				g.DrawString(text, font, brush, r, sf);
			}
		}
	}
}
