/*
 * Holds two hint switches for a grid view, one for cells and one for column headers, both on by
 * default. Setters raise OnChanged only when the value differs. Assign copies both fields from
 * another GridOptionsHint after the base options, inside a BeginUpdate/EndUpdate pair.
 */
using DevExpress.XtraGrid.Design;
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
namespace DevExpress.XtraGrid.Views.Grid {
	public class GridOptionsHint : ViewBaseOptions {
		bool showCellHints, showColumnHeaderHints;
		public GridOptionsHint() {
			showCellHints = true;
			showColumnHeaderHints = true;
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsHint,ShowCellHints")]
		public virtual bool ShowCellHints {
			get { return showCellHints; }
			set {
				if(ShowCellHints == value) return;
				bool oldvalue = ShowCellHints;
				showCellHints = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowCellHints", oldvalue, ShowCellHints));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsHint,ShowColumnHeaderHints")]
		public virtual bool ShowColumnHeaderHints {
			get { return showColumnHeaderHints; }
			set {
				if(ShowColumnHeaderHints == value) return;
				bool oldvalue = ShowColumnHeaderHints;
				showColumnHeaderHints = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowColumnHeaderHints", oldvalue, ShowColumnHeaderHints));
			}
		}
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				GridOptionsHint opt = options as GridOptionsHint;
				// A source of another option type copies only the base options; this return still
				// reaches finally, so EndUpdate is not skipped.
				if(opt == null) return;
				showCellHints = opt.ShowCellHints;
				showColumnHeaderHints = opt.ShowColumnHeaderHints;
			}
			finally {
				EndUpdate();
			}
		}
	}
}
