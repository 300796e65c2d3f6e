// Stand-in for the printing engine: the document. Bricks are drawn on its Graph between Begin()
// and End(); End() lays the bands out into pages; the pages are previewed and exported.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraPrinting.Preview;

namespace DevExpress.XtraPrinting {
	public class PrintingSystem {
		readonly BrickGraphics graph;
		readonly List<Page> pages = new List<Page>();
		readonly Dictionary<PrintingSystemCommand, CommandVisibility> visibility = new Dictionary<PrintingSystemCommand, CommandVisibility>();
		PrintPreviewForm previewForm;
		public PrintingSystem() {
			PageSize = new Size(850, 1100);
			Margins = new Margins(100, 100, 100, 100);
			graph = new BrickGraphics(this);
		}
		public Size PageSize { get; set; }
		public Margins Margins { get; set; }
		public BrickGraphics Graph { get { return graph; } }
		public List<Page> Pages { get { return pages; } }
		public event PageEventHandler BeforePagePaint;
		internal event EventHandler DocumentChanged;

		public PrintPreviewForm PreviewForm {
			get {
				if(previewForm == null || previewForm.IsDisposed)
					previewForm = new PrintPreviewForm(this);
				return previewForm;
			}
		}
		public CommandVisibility GetCommandVisibility(PrintingSystemCommand command) {
			CommandVisibility v;
			return visibility.TryGetValue(command, out v) ? v : CommandVisibility.All;
		}
		public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility value) {
			visibility[command] = value;
		}

		public void Begin() {
			pages.Clear();
			graph.Clear();
			OnDocumentChanged();
		}
		public void End() {
			pages.Clear();
			CompositeBrick[] bands = graph.Bands;
			float clientHeight = graph.ClientPageSize.Height;
			float detailHead = bands[(int)BrickModifier.DetailHeadBand].Height;
			float footer = bands[(int)BrickModifier.Footer].Height;
			CompositeBrick rows = bands[(int)BrickModifier.HeadBand];
			Dictionary<float, float> blockBottom = new Dictionary<float, float>();
			for(int i = 0; i < rows.Bricks.Count; i++) {
				float b;
				blockBottom.TryGetValue(rows.Blocks[i], out b);
				blockBottom[rows.Blocks[i]] = Math.Max(b, rows.Rects[i].Bottom);
			}
			List<int> order = Enumerable.Range(0, rows.Bricks.Count).OrderBy(i => rows.Blocks[i]).ToList();

			float top = 0, offset = 0, bottom = 0;
			Page page = NewPage(out top);
			bottom = top;
			for(int k = 0; k < order.Count; k++) {
				RectangleF r = rows.Rects[order[k]];
				float block = rows.Blocks[order[k]];
				if(k == 0) offset = block;
				if(blockBottom[block] - offset + top > clientHeight - detailHead && block > offset) {
					Place(page, bands[(int)BrickModifier.DetailHeadBand], bottom);
					page = NewPage(out top);
					offset = block;
					bottom = top;
				}
				r.Offset(0, top - offset);
				page.Add(rows.Bricks[order[k]], r);
				bottom = Math.Max(bottom, r.Bottom);
			}
			Place(page, bands[(int)BrickModifier.DetailHeadBand], bottom);
			bottom += detailHead;
			if(footer > 0 && bottom + footer > clientHeight && page.Bricks.Count > 0)
				page = NewPage(out bottom);
			Place(page, bands[(int)BrickModifier.Footer], bottom);
			OnDocumentChanged();
		}
		Page NewPage(out float top) {
			Page page = new Page(this, pages.Count);
			pages.Add(page);
			top = Place(page, graph.Bands[(int)BrickModifier.Caption], 0);
			top = Place(page, graph.Bands[(int)BrickModifier.FixedHeadBand2], top);
			return page;
		}
		static float Place(Page page, CompositeBrick band, float y) {
			for(int i = 0; i < band.Bricks.Count; i++) {
				RectangleF r = band.Rects[i];
				r.Offset(0, y);
				page.Add(band.Bricks[i], r);
			}
			return y + band.Height;
		}
		void OnDocumentChanged() {
			if(DocumentChanged != null) DocumentChanged(this, EventArgs.Empty);
		}
		internal void OnBeforePagePaint(Page page) {
			if(BeforePagePaint != null) BeforePagePaint(this, new PageEventArgs(page));
		}
		// Draws a whole page (paper, then bricks inside the margins) at the graphics origin.
		public void DrawPage(Graphics g, Page page) {
			OnBeforePagePaint(page);
			g.FillRectangle(Brushes.White, 0, 0, PageSize.Width, PageSize.Height);
			g.DrawRectangle(Pens.Gray, 0, 0, PageSize.Width - 1, PageSize.Height - 1);
			page.Draw(g, new RectangleF(Margins.Left, Margins.Top, 0, 0), page);
		}

		public void ExportToText(string path) {
			StringBuilder sb = new StringBuilder();
			foreach(Page page in pages) {
				OnBeforePagePaint(page);
				if(page.Index > 0) sb.Append("\f");
				foreach(string line in page.GetLines()) sb.AppendLine(line);
			}
			File.WriteAllText(path, sb.ToString());
		}
		public void ExportToHtml(string path) {
			StringBuilder sb = new StringBuilder("<html><body style=\"background:#ccc\">\n");
			foreach(Page page in pages) {
				OnBeforePagePaint(page);
				sb.AppendFormat("<div style=\"position:relative;background:#fff;margin:8px;width:{0}px;height:{1}px\">\n", PageSize.Width, PageSize.Height);
				for(int i = 0; i < page.Bricks.Count; i++) {
					Brick b = page.Bricks[i];
					RectangleF r = page.Rects[i];
					string text = b.GetText(page);
					if(text == null) continue;
					sb.AppendFormat("<div style=\"position:absolute;left:{0}px;top:{1}px;width:{2}px;height:{3}px;{4}{5}\">{6}</div>\n",
						r.X + Margins.Left, r.Y + Margins.Top, r.Width, r.Height,
						b.Sides != BorderSide.None ? "border:1px solid #000;" : "",
						b.BackColor.A != 0 ? "background:" + ColorTranslator.ToHtml(b.BackColor) + ";" : "",
						System.Net.WebUtility.HtmlEncode(text));
				}
				sb.Append("</div>\n");
			}
			sb.Append("</body></html>\n");
			File.WriteAllText(path, sb.ToString());
		}
	}
}
