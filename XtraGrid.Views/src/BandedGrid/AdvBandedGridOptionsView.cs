/*
 * Adapts the banded view options for the advanced banded view: column auto-width starts off, and
 * cell merging and automatic row height are locked at false and hidden from designers and layout
 * serialization.
 */
using System.ComponentModel;

using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid {
	public class AdvBandedGridOptionsView : BandedGridOptionsView {
		public AdvBandedGridOptionsView() : base() {
			this.ColumnAutoWidth = false;
		}
		/// <summary>
		/// Both getters here return false and both setters discard the value, so no assignment,
		/// including Assign, can enable these features.
		/// </summary>
		[XtraSerializableProperty(XtraSerializationVisibility.Hidden),
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AllowCellMerge { get { return false; } set {} }
		[XtraSerializableProperty(XtraSerializationVisibility.Hidden),
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool RowAutoHeight { get { return false; } set {} }
		/// <summary>
		/// Overridden only to declare a false default that matches the constructor; storage and
		/// change notification stay in the base property.
		/// </summary>
		[DefaultValue(false), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridOptionsView,ColumnAutoWidth")]
		public override bool ColumnAutoWidth { get { return base.ColumnAutoWidth; } set { base.ColumnAutoWidth = value; } }
	}
}
