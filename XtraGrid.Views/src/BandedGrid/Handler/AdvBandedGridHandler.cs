/*
 * Supplies the advanced banded view's input handler, which plugs a banded row navigator and an
 * advanced banded drag manager into the base handler's factory methods.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Dragging;
using DevExpress.XtraGrid.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid.Handler {
	public class AdvBandedGridHandler : BandedGridHandler {
		public AdvBandedGridHandler(AdvBandedGridView gridView) : base(gridView) {}
		/// <summary>
		/// These new properties narrow the base View and ViewInfo with an as-cast, so each yields
		/// null if the underlying object is not of the advanced banded type.
		/// </summary>
		public new AdvBandedGridView View { get { return base.View as AdvBandedGridView; } }
		public new DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.AdvBandedGridViewInfo ViewInfo { get { return base.ViewInfo as DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.AdvBandedGridViewInfo; } }
		protected override GridRowNavigator CreateRowNavigator() {
			return new BandedGridRegularRowNavigator(this);
		}
		protected override DevExpress.XtraGrid.Dragging.GridDragManager CreateDragManager() {
			return new AdvBandedGridDragManager(View);
		}
	}
}
