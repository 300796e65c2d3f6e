// Stand-in for the component framework: a bordered note of wrapped text, and the caption band
// across the top of a demo window.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils.Frames {
	public class NotePanel : Control {
		BorderStyles borderStyle;
		public NotePanel() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true); BackColor = SystemColors.Info; }
		public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
		protected override void OnTextChanged(System.EventArgs e) { base.OnTextChanged(e); Invalidate(); }
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Rectangle r = ClientRectangle;
			if(borderStyle != BorderStyles.NoBorder) e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
			r.Inflate(-4, -2);
			TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.VerticalCenter);
		}
	}

	public class ApplicationCaption : Control {
		public ApplicationCaption() { SetStyle(ControlStyles.ResizeRedraw, true); }
		Image image;
		public Font Font2 { get; set; }
		// An image drawn at the right end of the band.
		public Image Image { get { return image; } set { image = value; Invalidate(); } }
		protected override void OnPaintBackground(PaintEventArgs e) {
			if(ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0) return;
			using(LinearGradientBrush b = new LinearGradientBrush(ClientRectangle, SystemColors.ActiveCaption, SystemColors.InactiveCaption, 0f))
				e.Graphics.FillRectangle(b, ClientRectangle);
			if(image != null) e.Graphics.DrawImage(image, Width - image.Width - 12, (Height - image.Height) / 2);
		}
	}
}
