// Stand-in for the printing engine: the surface bricks are drawn on, one band per modifier.
using System.Drawing;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraPrinting {
	public class BrickGraphics {
		readonly PrintingSystem ps;
		internal CompositeBrick[] Bands;
		internal BrickGraphics(PrintingSystem ps) {
			this.ps = ps;
			Clear();
			Font = DefaultFont;
			BackColor = Color.Transparent;
			StringFormat = new BrickStringFormat(StringAlignment.Near, StringAlignment.Near);
			Modifier = BrickModifier.HeadBand;
		}
		internal void Clear() {
			Bands = new CompositeBrick[5];
			for(int i = 0; i < Bands.Length; i++) Bands[i] = new CompositeBrick();
		}
		public SizeF ClientPageSize {
			get { return new SizeF(ps.PageSize.Width - ps.Margins.Left - ps.Margins.Right, ps.PageSize.Height - ps.Margins.Top - ps.Margins.Bottom); }
		}
		public Font DefaultFont { get { return new Font("Arial", 10); } }
		public Font Font { get; set; }
		public Color BackColor { get; set; }
		public BrickStringFormat StringFormat { get; set; }
		public BrickModifier Modifier { get; set; }
		// Bricks drawn while this is set form one block starting there.
		internal float? BlockTop;
		public Brick DrawBrick(Brick brick, RectangleF rect) {
			CompositeBrick band = Bands[(int)Modifier];
			band.Add(brick, rect);
			band.Blocks[band.Blocks.Count - 1] = BlockTop ?? rect.Y;
			return brick;
		}
		T Styled<T>(T brick, Color foreColor, BorderSide sides) where T : Brick {
			brick.ForeColor = foreColor;
			brick.BackColor = BackColor;
			brick.Font = Font;
			brick.StringFormat = StringFormat;
			brick.Sides = sides;
			return brick;
		}
		public TextBrick DrawString(string text, Color foreColor, RectangleF rect, BorderSide sides) {
			TextBrick brick = Styled(new TextBrick(), foreColor, sides);
			brick.Text = text;
			DrawBrick(brick, rect);
			return brick;
		}
		public PageInfoBrick DrawPageInfo(PageInfo pageInfo, string format, Color foreColor, RectangleF rect, BorderSide sides) {
			PageInfoBrick brick = Styled(new PageInfoBrick(), foreColor, sides);
			brick.PageInfo = pageInfo;
			brick.Text = format;
			DrawBrick(brick, rect);
			return brick;
		}
	}
}
