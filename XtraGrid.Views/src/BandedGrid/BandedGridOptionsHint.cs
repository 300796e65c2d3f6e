/*
 * Extends the grid hint options with one switch for hints on band headers, on by default; its
 * setter reports changes through OnChanged, and Assign copies it after the inherited hint
 * settings.
 */
using DevExpress.XtraGrid.Design;
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
namespace DevExpress.XtraGrid.Views.BandedGrid {
	public class BandedGridOptionsHint : GridOptionsHint {
		bool showBandHeaderHints;
		public BandedGridOptionsHint() {
			showBandHeaderHints = true;
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.BandedGridOptionsHint,ShowBandHeaderHints")]
		public virtual bool ShowBandHeaderHints {
			get { return showBandHeaderHints; }
			set {
				if(ShowBandHeaderHints == value) return;
				bool oldvalue = ShowBandHeaderHints;
				showBandHeaderHints = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowBandHeaderHints", oldvalue, ShowBandHeaderHints));
			}
		}
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				BandedGridOptionsHint opt = options as BandedGridOptionsHint;
				// A source that is only a GridOptionsHint leaves ShowBandHeaderHints as it was;
				// the field is written directly, so Assign raises no OnChanged for it.
				if(opt == null) return;
				showBandHeaderHints = opt.ShowBandHeaderHints;
			}
			finally {
				EndUpdate();
			}
		}
	}
}
