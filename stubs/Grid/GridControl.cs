// Stand-in for the grid engine: the grid control that shows a view over a data source and passes
// the mouse and keys to the view's handler, and the screen helper the view uses.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid {
	public class GridControl : Control {
		public const int InvalidRowHandle = int.MinValue;
		public const int AutoFilterRowHandle = -999997;
		ColumnView mainView;
		object dataSource;

		public GridControl() {
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
		}
		public ColumnView MainView {
			get { return mainView; }
			set {
				if(MainView == value) return;
				if(mainView != null) mainView.SetGridControl(null);
				mainView = value;
				if(mainView != null) mainView.SetGridControl(this);
			}
		}
		public object DataSource {
			get { return dataSource; }
			set {
				dataSource = value;
				if(MainView != null) MainView.LayoutChanged();
			}
		}
		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			if(MainView != null) MainView.LayoutChanged();
		}
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			Focus();
			if(MainView != null) MainView.Handler.OnMouseDown(e);
		}
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if(MainView != null) MainView.Handler.OnMouseMove(e);
		}
		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			if(MainView != null) MainView.Handler.OnMouseUp(e);
		}
		protected override bool IsInputKey(Keys keyData) {
			return (keyData & ~Keys.Shift) == Keys.Tab || base.IsInputKey(keyData);
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if(MainView != null) e.Handled = MainView.Handler.OnKeyDown(e);
		}
		/// <summary>
		/// Draws the column headers, the focused one highlighted.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			e.Graphics.Clear(SystemColors.Window);
			if(MainView == null || MainView.ViewInfo == null) return;
			foreach(GridColumn column in MainView.GetVisibleColumns()) {
				Rectangle r = MainView.ViewInfo.GetColumnBounds(column);
				e.Graphics.FillRectangle(column == MainView.FocusedColumn ? SystemBrushes.Highlight : SystemBrushes.Control, r);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
				TextRenderer.DrawText(e.Graphics, column.Caption, Font, r, SystemColors.ControlText);
			}
		}
	}
}

namespace DevExpress.Utils {
	public static class ControlUtils {
		/// <summary>
		/// Moves a rectangle of the given size at the location so that it lies on the working area
		/// of the screen holding the point.
		/// </summary>
		public static Point CalcLocation(Point location, Point screenPoint, Size size) {
			Rectangle wa = Screen.GetWorkingArea(screenPoint);
			if(location.X + size.Width > wa.Right) location.X = wa.Right - size.Width;
			if(location.Y + size.Height > wa.Bottom) location.Y = wa.Bottom - size.Height;
			if(location.X < wa.Left) location.X = wa.Left;
			if(location.Y < wa.Top) location.Y = wa.Top;
			return location;
		}
	}
}
