// Stand-in for the reporting engine: the layout beyond plain labels: controls that grow or shrink
// move the controls under them, detail rows fill several columns, tables give their cells and
// subreports print their own rows in place.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI {
	public partial class XtraReport {
		readonly List<RectangleF[]> placed = new List<RectangleF[]>();
		float columnX, columnTop, columnBottom;

		// A detail row of a multi-column band goes beside the previous one until the row of columns is full.
		void BeginBand(Band band, int rowIndex) {
			placed.Clear();
			columnX = 0;
			DetailBand detail = band as DetailBand;
			int count = detail == null || rowIndex < 0 ? 1 : detail.MultiColumn.ColumnCount;
			if(count < 2) return;
			int column = rowIndex % count;
			if(column == 0) columnTop = columnBottom = y;
			else {
				columnBottom = Math.Max(columnBottom, y);
				y = columnTop;
			}
			columnX = column * ps.Graph.ClientPageSize.Width / count;
		}
		void EndBand() {
			if(columnX > 0) y = Math.Max(y, columnBottom);
		}

		IEnumerable<XRControl> Arrange(XRControlCollection controls) {
			foreach(XRControl c in controls.OrderBy(c => c.Location.Y)) {
				XRTable table = c as XRTable;
				if(table == null) yield return c;
				else foreach(XRTableCell cell in table.LayOut()) yield return cell;
			}
		}

		// Prints a control moved by as much as the nearest controls above it grew or shrank;
		// returns where it went.
		RectangleF Print(XRControl c, string text, object value, Color fore, RectangleF r) {
			RectangleF original = r;
			float nearest = float.MinValue, shift = 0;
			foreach(RectangleF[] p in placed) {
				if(p[0].Bottom > r.Top || p[0].Right <= r.Left || r.Right <= p[0].Left) continue;
				float delta = p[1].Bottom - p[0].Bottom;
				if(p[0].Bottom > nearest) {
					nearest = p[0].Bottom;
					shift = delta;
				} else if(p[0].Bottom == nearest) shift = Math.Max(shift, delta);
			}
			r.Offset(columnX, shift);
			r = c.Print(this, ps.Graph, text, value, fore, r);
			placed.Add(new RectangleF[] { original, r });
			return r;
		}

		// Prints the subreport's bands at r over the rows its data member gives for this report's
		// current rows, each band kept on one page; returns the space they took.
		internal RectangleF PrintSubreport(XtraReport inner, RectangleF r) {
			inner.ps.Begin();
			inner.current.Clear();
			foreach(KeyValuePair<string, DataRow> p in current) inner.current[p.Key] = p.Value;
			inner.y = 0;
			inner.PrintLevel(inner.bands, inner.DataMember, inner.Rows(inner.DataSource ?? DataSource, inner.DataMember));
			CompositeBrick body = inner.ps.Graph.Bands[(int)BrickModifier.HeadBand];
			float? block = ps.Graph.BlockTop;
			for(int i = 0; i < body.Bricks.Count; i++) {
				RectangleF b = body.Rects[i];
				b.Offset(r.Location);
				ps.Graph.BlockTop = body.Blocks[i] + r.Y;
				ps.Graph.DrawBrick(body.Bricks[i], b);
			}
			ps.Graph.BlockTop = block;
			r.Height = inner.y;
			return r;
		}
	}
}
