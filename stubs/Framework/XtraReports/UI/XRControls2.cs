// Stand-in for the reporting engine: the controls beyond labels (growing and shrinking text, a
// drawing supplied by the report code, barcodes, rich text, subreports, tables, a hosted tree
// view) and the multi-column setting of the detail band.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using ZXing;
using ZXing.Common;

namespace DevExpress.XtraReports.UI {
	public class MultiColumn {
		public int ColumnCount { get; set; }
	}
	public partial class DetailBand {
		readonly MultiColumn multiColumn = new MultiColumn();
		public MultiColumn MultiColumn { get { return multiColumn; } }
	}

	public class DrawEventArgs : EventArgs {
		public DrawEventArgs(Graphics graphics, RectangleF bounds, object value) {
			Graphics = graphics;
			Bounds = bounds;
			Value = value;
		}
		public Graphics Graphics { get; private set; }
		public RectangleF Bounds { get; private set; }
		public object Value { get; private set; }
	}
	public delegate void DrawEventHandler(object sender, DrawEventArgs e);

	public partial class XRControl {
		internal static readonly Graphics Measure = Graphics.FromImage(new Bitmap(1, 1));
		public bool CanGrow { get; set; }
		public bool CanShrink { get; set; }
		// Replaces the control's own drawing on the page.
		public event DrawEventHandler Draw;

		// Draws the control into r (a shrinking control with no text takes no space, a growing
		// one takes the height its text needs); returns the space taken.
		internal virtual RectangleF Print(XtraReport report, BrickGraphics g, string text, object value, Color fore, RectangleF r) {
			if(CanShrink && string.IsNullOrEmpty(text)) {
				r.Height = 0;
				return r;
			}
			// The text is drawn 2 points in from each side.
			if(CanGrow && !string.IsNullOrEmpty(text))
				r.Height = Math.Max(r.Height, (float)Math.Ceiling(Measure.MeasureString(text, g.Font, (int)r.Width - 4).Height));
			if(Draw == null) g.DrawString(text, fore, r, Borders).Value = value;
			else g.DrawBrick(new DrawBrick(this) { Text = text, Value = value }, r);
			return r;
		}
		class DrawBrick : TextBrick {
			readonly XRControl owner;
			public DrawBrick(XRControl owner) { this.owner = owner; }
			public override void Draw(Graphics g, RectangleF r, Page page) {
				owner.Draw(owner, new DrawEventArgs(g, r, Value));
			}
		}
	}

	// Its text drawn as a Code 128 barcode (ZXing.Net makes the picture).
	public class XRBarCode : XRControl {
		internal override RectangleF Print(XtraReport report, BrickGraphics g, string text, object value, Color fore, RectangleF r) {
			if(string.IsNullOrEmpty(text)) return r;
			BarcodeWriter writer = new BarcodeWriter();
			writer.Format = BarcodeFormat.CODE_128;
			writer.Options = new EncodingOptions { Width = (int)r.Width, Height = (int)r.Height, Margin = 0 };
			g.DrawBrick(new ImageBrick { Image = writer.Write(text), Value = value, Sides = Borders }, r);
			return r;
		}
	}

	// Rich text (RTF), read by a RichTextBox and laid out word by word; it grows to fit.
	public class XRRichText : XRControl {
		static readonly StringFormat typographic = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormat.GenericTypographic.FormatFlags | StringFormatFlags.MeasureTrailingSpaces };
		public string Rtf { get; set; }
		internal override RectangleF Print(XtraReport report, BrickGraphics g, string text, object value, Color fore, RectangleF r) {
			RichTextBrick brick = new RichTextBrick();
			using(RichTextBox box = new RichTextBox()) {
				box.Rtf = Rtf;
				brick.Text = box.Text;
				float x = 0, top = 0, line = 0;
				foreach(Match m in Regex.Matches(box.Text, "\n|[^\n ]* *")) {
					if(m.Length == 0) continue;
					box.Select(m.Index, 1);
					Font font = box.SelectionFont ?? g.Font;
					float width = Measure.MeasureString(m.Value, font, PointF.Empty, typographic).Width;
					if(m.Value != "\n" && x > 0 && x + width > r.Width) {
						x = 0;
						top += line;
						line = 0;
					}
					line = Math.Max(line, font.GetHeight(Measure));
					if(m.Value == "\n") {
						x = 0;
						top += line;
						line = 0;
						continue;
					}
					brick.Words.Add(new RichTextBrick.Word { Text = m.Value, Font = font, Color = box.SelectionColor, Location = new PointF(x, top) });
					x += width;
				}
				r.Height = Math.Max(r.Height, top + line);
			}
			g.DrawBrick(brick, r);
			return r;
		}
		class RichTextBrick : TextBrick {
			internal class Word {
				public string Text;
				public Font Font;
				public Color Color;
				public PointF Location;
			}
			internal readonly List<Word> Words = new List<Word>();
			// A line's words follow each other at the widths they are drawn with: a zoomed font is
			// wider or narrower than the full-size one measured in the layout.
			public override void Draw(Graphics g, RectangleF r, Page page) {
				float x = 0, top = float.NaN;
				foreach(Word w in Words) {
					if(w.Location.Y != top) x = w.Location.X;
					top = w.Location.Y;
					using(Brush b = new SolidBrush(w.Color))
						g.DrawString(w.Text, w.Font, b, r.X + x, r.Y + top, typographic);
					x += g.MeasureString(w.Text, w.Font, PointF.Empty, typographic).Width;
				}
			}
		}
	}

	// Another report printed in place, over the rows its DataMember gives for the current rows.
	public class XRSubreport : XRControl {
		public XtraReport ReportSource { get; set; }
		internal override RectangleF Print(XtraReport report, BrickGraphics g, string text, object value, Color fore, RectangleF r) {
			return ReportSource == null ? r : report.PrintSubreport(ReportSource, r);
		}
	}

	public class XRTableCell : XRLabel { }
	public class XRTableRow : XRControl {
		readonly List<XRTableCell> cells = new List<XRTableCell>();
		public List<XRTableCell> Cells { get { return cells; } }
	}
	// Rows share the table's height, cells share a row's width unless their width is set; cells
	// take the table's borders, font and even/odd styles.
	public class XRTable : XRControl {
		readonly List<XRTableRow> rows = new List<XRTableRow>();
		public List<XRTableRow> Rows { get { return rows; } }
		internal IEnumerable<XRTableCell> LayOut() {
			int top = Location.Y, height = Size.Height / Math.Max(1, rows.Count);
			foreach(XRTableRow row in rows) {
				int x = Location.X;
				foreach(XRTableCell cell in row.Cells) {
					int width = cell.Size.Width > 0 ? cell.Size.Width : Size.Width / row.Cells.Count;
					cell.Location = new Point(x, top);
					cell.Size = new Size(width, height);
					cell.Borders |= Borders;
					cell.Font = cell.Font ?? Font;
					cell.EvenStyleName = cell.EvenStyleName ?? EvenStyleName;
					cell.OddStyleName = cell.OddStyleName ?? OddStyleName;
					x += width;
					yield return cell;
				}
				top += height;
			}
		}
	}

	// A Windows Forms control printed in a report; only a tree view prints: all its nodes, one row
	// each (pages may break between rows), with the tree lines.
	public class WinControlContainer : XRControl {
		const int Indent = 18, RowHeight = 18;
		public System.Windows.Forms.Control WinControl { get; set; }
		internal override RectangleF Print(XtraReport report, BrickGraphics g, string text, object value, Color fore, RectangleF r) {
			TreeView tree = WinControl as TreeView;
			if(tree != null) {
				float top = r.Y;
				float? block = g.BlockTop;
				PrintNodes(g, tree.Nodes, "", fore, r, ref top);
				g.BlockTop = block;
				r.Height = top - r.Y;
			}
			return r;
		}
		void PrintNodes(BrickGraphics g, TreeNodeCollection nodes, string lines, Color fore, RectangleF r, ref float top) {
			foreach(TreeNode node in nodes) {
				string own = lines + (node.NextNode == null ? "L" : "T");
				TreeNodeBrick brick = new TreeNodeBrick { Text = node.Text, Lines = own, ForeColor = fore, Font = g.Font, StringFormat = g.StringFormat };
				float x = own.Length * Indent;
				g.BlockTop = top;
				g.DrawBrick(brick, new RectangleF(r.X + x, top, Math.Max(0, r.Width - x), RowHeight));
				top += RowHeight;
				PrintNodes(g, node.Nodes, lines + (node.NextNode == null ? " " : "|"), fore, r, ref top);
			}
		}
		// A node's text; the lines to its left join it to its parent ('T', 'L') and pass by it
		// to later siblings of its ancestors ('|').
		public class TreeNodeBrick : TextBrick {
			public string Lines { get; set; }
			public override void Draw(Graphics g, RectangleF r, Page page) {
				base.Draw(g, r, page);
				float middle = r.Y + r.Height / 2;
				for(int i = 0; i < Lines.Length; i++) {
					float x = r.X - (Lines.Length - i) * Indent + Indent / 2;
					if(Lines[i] != ' ') g.DrawLine(Pens.Gray, x, r.Y, x, Lines[i] == 'L' ? middle : r.Bottom);
					if(i == Lines.Length - 1) g.DrawLine(Pens.Gray, x, middle, r.X, middle);
				}
			}
		}
	}
}
