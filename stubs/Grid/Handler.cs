// Stand-in for the grid engine: the handlers that turn mouse and keys into view actions, the row
// navigators that move the focus, and the drag managers that move column headers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Dragging;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DevExpress.XtraGrid.Views.Grid.Handler {
	public class GridHandler : BaseViewHandler {
		GridRowNavigator rowNavigator;
		GridDragManager dragManager;
		GridHitInfo downPointHitInfo = new GridHitInfo();
		public GridHandler(GridView gridView) : base(gridView) { }
		public new GridView View { get { return (GridView)base.View; } }
		public GridViewInfo ViewInfo { get { return View.ViewInfo; } }
		public GridHitInfo DownPointHitInfo { get { return downPointHitInfo; } }
		public GridRowNavigator RowNavigator {
			get {
				if(rowNavigator == null) rowNavigator = CreateRowNavigator();
				return rowNavigator;
			}
		}
		public GridDragManager DragManager {
			get {
				if(dragManager == null) dragManager = CreateDragManager();
				return dragManager;
			}
		}
		protected virtual GridRowNavigator CreateRowNavigator() { return new GridRowNavigator(this); }
		protected virtual GridDragManager CreateDragManager() { return new GridDragManager(View); }
		/// <summary>
		/// A press on a header's right edge starts sizing (if allowed), elsewhere on it holds the
		/// header down.
		/// </summary>
		public override void OnMouseDown(MouseEventArgs e) {
			if(e.Button != MouseButtons.Left || !View.IsDefaultState) return;
			downPointHitInfo = ViewInfo.CalcHitInfo(e.Location);
			if(DownPointHitInfo.HitTest == GridHitTest.ColumnEdge && View.OptionsCustomization.AllowColumnResizing)
				View.SetState(GridState.ColumnSizing);
			else if(DownPointHitInfo.Column != null)
				View.SetState(GridState.ColumnDown);
		}
		public override void OnMouseMove(MouseEventArgs e) {
			GridColumn column = DownPointHitInfo.Column;
			if(View.State == GridState.ColumnSizing)
				column.Width = e.X - ViewInfo.GetColumnBounds(column).Left;
			if(View.State == GridState.ColumnDown && Math.Abs(e.X - DownPointHitInfo.HitPoint.X) > SystemInformation.DragSize.Width)
				DragManager.StartDrag(column);
		}
		/// <summary>
		/// Ends a drag or a sizing; a header pressed and released in place takes the focus.
		/// </summary>
		public override void OnMouseUp(MouseEventArgs e) {
			GridState state = View.State;
			if(state == GridState.ColumnDragging) DragManager.EndDrag(e.Location);
			if(state == GridState.ColumnDown || state == GridState.ColumnSizing) View.SetState(GridState.Normal);
			if(state == GridState.ColumnDown) View.FocusedColumn = DownPointHitInfo.Column;
		}
		public override bool OnKeyDown(KeyEventArgs e) { return RowNavigator.OnKeyDown(e); }
	}

	/// <summary>
	/// Moves the focus: Left/Right across columns, Up/Down across rows, Tab across columns when
	/// UseTabKey is on (on to the next row with AutoMoveRowFocus).
	/// </summary>
	public class GridRowNavigator {
		readonly GridHandler handler;
		public GridRowNavigator(GridHandler handler) { this.handler = handler; }
		public GridHandler Handler { get { return handler; } }
		public GridView View { get { return Handler.View; } }
		public virtual bool OnKeyDown(KeyEventArgs e) {
			switch(e.KeyCode) {
				case Keys.Left: return MoveColumn(-1);
				case Keys.Right: return MoveColumn(1);
				case Keys.Up: return MoveRow(-1);
				case Keys.Down: return MoveRow(1);
				case Keys.Tab:
					if(!View.OptionsNavigation.UseTabKey) return false;
					int delta = e.Shift ? -1 : 1;
					if(MoveColumn(delta)) return true;
					if(!View.OptionsNavigation.AutoMoveRowFocus || !MoveRow(delta)) return false;
					List<GridColumn> columns = View.GetVisibleColumns();
					View.FocusedColumn = columns[delta > 0 ? 0 : columns.Count - 1];
					return true;
			}
			return false;
		}
		protected bool MoveColumn(int delta) {
			List<GridColumn> columns = View.GetVisibleColumns();
			int index = columns.IndexOf(View.FocusedColumn) + delta;
			if(index < 0 || index >= columns.Count) return false;
			View.FocusedColumn = columns[index];
			return true;
		}
		protected bool MoveRow(int delta) {
			int row = View.FocusedRowHandle < 0 ? 0 : View.FocusedRowHandle + delta;
			if(row < 0 || row >= View.RowCount || row == View.FocusedRowHandle) return false;
			View.FocusedRowHandle = row;
			return true;
		}
	}
}

namespace DevExpress.XtraGrid.Dragging {
	public class GridDragManager {
		readonly GridView view;
		GridColumn dragColumn;
		public GridDragManager(GridView view) { this.view = view; }
		public GridView View { get { return view; } }
		public GridColumn DragColumn { get { return dragColumn; } }
		public virtual void StartDrag(GridColumn column) {
			if(!View.OptionsCustomization.AllowColumnMoving) return;
			dragColumn = column;
			View.SetState(GridState.ColumnDragging);
		}
		/// <summary>
		/// Drops the dragged column at the place of the column under the point.
		/// </summary>
		public virtual void EndDrag(Point pt) {
			GridColumn column = DragColumn, target = View.ViewInfo.CalcHitInfo(pt).Column;
			CancelDrag();
			if(target != null && target != column) DoDrop(column, target);
		}
		public void CancelDrag() {
			dragColumn = null;
			View.SetState(GridState.Normal);
		}
		protected virtual void DoDrop(GridColumn column, GridColumn target) {
			View.Columns.Move(column, View.Columns.IndexOf(target));
		}
	}

	/// <summary>
	/// Moves a column inside the band layout; into another band only when the view's
	/// AllowChangeColumnParent is on.
	/// </summary>
	public class AdvBandedGridDragManager : GridDragManager {
		public AdvBandedGridDragManager(AdvBandedGridView view) : base(view) { }
		public new AdvBandedGridView View { get { return (AdvBandedGridView)base.View; } }
		protected override void DoDrop(GridColumn column, GridColumn target) {
			GridBand from = View.Bands.GetColumnBand(column), to = View.Bands.GetColumnBand(target);
			if(from != to && !View.OptionsCustomization.AllowChangeColumnParent) return;
			from.Columns.Remove(column);
			to.Columns.Insert(to.Columns.IndexOf(target), column);
			View.LayoutChanged();
		}
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid.Handler {
	using DevExpress.XtraGrid.Views.Grid.Handler;

	public class BandedGridHandler : GridHandler {
		public BandedGridHandler(BandedGridView gridView) : base(gridView) { }
	}

	/// <summary>
	/// Adds Ctrl+Left/Right: to the first visible column of the previous/next band.
	/// </summary>
	public class BandedGridRegularRowNavigator : GridRowNavigator {
		public BandedGridRegularRowNavigator(BandedGridHandler handler) : base(handler) { }
		public new BandedGridView View { get { return (BandedGridView)base.View; } }
		public override bool OnKeyDown(KeyEventArgs e) {
			if(!e.Control || (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)) return base.OnKeyDown(e);
			int delta = e.KeyCode == Keys.Left ? -1 : 1;
			GridBandCollection bands = View.Bands;
			for(int i = bands.IndexOf(bands.GetColumnBand(View.FocusedColumn)) + delta; i >= 0 && i < bands.Count; i += delta) {
				foreach(GridColumn column in bands[i].Columns) {
					if(!column.Visible) continue;
					View.FocusedColumn = column;
					return true;
				}
			}
			return false;
		}
	}
}
