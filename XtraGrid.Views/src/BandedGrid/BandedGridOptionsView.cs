/*
 * Adds a band-visibility switch to the grid display options and forces grouped columns to stay
 * visible. ShowBands follows the base pattern: compare, store, then report the old and new values
 * through OnChanged.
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
	public class BandedGridOptionsView : GridOptionsView {
		bool showBands;
		public BandedGridOptionsView() : base() {
			showBands = true;
		}
		[XtraSerializableProperty(XtraSerializationVisibility.Hidden), DefaultValue(true),
		DXDescription("DevExpress.XtraGrid.Views.BandedGrid.BandedGridOptionsView,ShowGroupedColumns"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool ShowGroupedColumns {
			// Always true whatever is assigned, so Assign and ConvertFromFlags cannot hide grouped
			// columns in banded views.
			get { return true; }
			set { }
		}
		[XtraSerializableProperty(), DefaultValue(true),
		DXDescription("DevExpress.XtraGrid.Views.BandedGrid.BandedGridOptionsView,ShowBands")]
		public virtual bool ShowBands {
			get { return showBands; }
			set {
				if(ShowBands == value) return;
				bool prev = ShowBands;
				this.showBands = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowBands", prev, ShowBands));
			}
		}
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				BandedGridOptionsView opt = options as BandedGridOptionsView;
				// The early return still runs the finally block, so EndUpdate balances BeginUpdate
				// even when the source is a plain grid options object and only base fields were
				// copied.
				if(opt == null) return;

				this.showBands = opt.ShowBands;
			}
			finally {
				EndUpdate();
			}
		}
	}
}
