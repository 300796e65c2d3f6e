// Stand-in for the grid engine: the view infos, which lay out the column (and band) headers of a
// view inside its grid control and find what lies under a point.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo {
	public abstract class BaseViewInfo {
		public static readonly Point EmptyPoint = new Point(-10000, -10000);
		readonly ColumnView view;
		protected BaseViewInfo(ColumnView view) { this.view = view; }
		public ColumnView View { get { return view; } }
		public abstract void Calc();
		public abstract Rectangle ColumnsArea { get; }
		public abstract Rectangle GetColumnBounds(GridColumn column);
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo {
	using DevExpress.XtraGrid.Views.Base.ViewInfo;

	public class GridViewRects {
		public Rectangle Client, BandPanel, ColumnPanel;
		public int ColumnPanelWidth { get { return ColumnPanel.Width; } }
	}

	public enum GridHitTest { None, Column, ColumnEdge }

	public class GridHitInfo {
		public GridHitTest HitTest;
		public GridColumn Column;
		public Point HitPoint;
	}

	public class GridViewInfo : BaseViewInfo {
		public const int ColumnEdgeWidth = 3;
		readonly GridViewRects viewRects = new GridViewRects();
		readonly Dictionary<GridColumn, Rectangle> columnBounds = new Dictionary<GridColumn, Rectangle>();
		public GridViewInfo(GridView view) : base(view) { }
		public new GridView View { get { return (GridView)base.View; } }
		public GridViewRects ViewRects { get { return viewRects; } }
		public Size PlusMinusButtonSize { get { return new Size(11, 11); } }
		public override Rectangle ColumnsArea { get { return ViewRects.ColumnPanel; } }
		protected virtual int BandPanelHeight { get { return 0; } }
		/// <summary>
		/// Headers start after the indicator and are shifted left by LeftCoord; with auto width
		/// they are scaled to fill the panel.
		/// </summary>
		public override void Calc() {
			GridView view = View;
			ViewRects.Client = view.GridControl.ClientRectangle;
			int indicator = view.OptionsView.ShowIndicator ? (view.IndicatorWidth > 0 ? view.IndicatorWidth : 12) : 0;
			// With IndicatorWidth or ColumnPanelRowHeight not set above zero, this stub uses fixed
			// sizes; DevExpress measures the indicator and header heights from the appearances and
			// painters.
			int height = view.OptionsView.ShowColumnHeaders ? (view.ColumnPanelRowHeight > 0 ? view.ColumnPanelRowHeight : 20) : 0;
			Rectangle client = ViewRects.Client;
			ViewRects.BandPanel = new Rectangle(client.X + indicator, client.Y, Math.Max(0, client.Width - indicator), BandPanelHeight);
			ViewRects.ColumnPanel = new Rectangle(ViewRects.BandPanel.X, ViewRects.BandPanel.Bottom, ViewRects.BandPanel.Width, height);
			columnBounds.Clear();
			int range = view.CalcHScrollRange(), x = ViewRects.ColumnPanel.X - view.LeftCoord, used = 0;
			foreach(GridColumn column in view.GetVisibleColumns()) {
				int width = column.Width;
				if(view.OptionsView.ColumnAutoWidth && range > 0) {
					used += column.Width;
					width = used * ViewRects.ColumnPanel.Width / range - (x - ViewRects.ColumnPanel.X);
				}
				columnBounds[column] = new Rectangle(x, ViewRects.ColumnPanel.Y, width, height);
				x += width;
			}
		}
		public override Rectangle GetColumnBounds(GridColumn column) {
			Rectangle r;
			return columnBounds.TryGetValue(column, out r) ? r : Rectangle.Empty;
		}
		public virtual GridHitInfo CalcHitInfo(Point pt) {
			GridHitInfo hit = new GridHitInfo();
			hit.HitPoint = pt;
			// Only column headers are hit-tested in this stub, so a point over the band panel or
			// the rows gives None; DevExpress also reports bands, rows and cells there.
			if(!ViewRects.ColumnPanel.Contains(pt)) return hit;
			foreach(KeyValuePair<GridColumn, Rectangle> pair in columnBounds) {
				if(!pair.Value.Contains(pt)) continue;
				hit.Column = pair.Key;
				hit.HitTest = pt.X >= pair.Value.Right - ColumnEdgeWidth ? GridHitTest.ColumnEdge : GridHitTest.Column;
			}
			return hit;
		}
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo {
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;

	/// <summary>
	/// Adds the band header panel above the column headers.
	/// </summary>
	public class BandedGridViewInfo : GridViewInfo {
		public BandedGridViewInfo(BandedGridView view) : base(view) { }
		public new BandedGridView View { get { return (BandedGridView)base.View; } }
		protected override int BandPanelHeight { get { return View.OptionsView.ShowBands ? 20 : 0; } }
	}
	public class AdvBandedGridViewInfo : BandedGridViewInfo {
		public AdvBandedGridViewInfo(AdvBandedGridView view) : base(view) { }
	}
}
