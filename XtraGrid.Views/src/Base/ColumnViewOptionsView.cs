/*
 * Holds the filter-panel visibility option shared by column-based views and copies it between
 * option objects. The setter calls OnChanged with the old and new values only when the value
 * actually changes.
 */
namespace DevExpress.XtraGrid.Views.Base {
	using System.ComponentModel;

	using DevExpress.Utils.Serializing;
	using DevExpress.Utils.Controls;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Repository;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
	public class ColumnViewOptionsView : ViewBaseOptions {
		bool showFilterPanel;
		public ColumnViewOptionsView() : base() {
			this.showFilterPanel = true;
		}

		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				ColumnViewOptionsView opt = options as ColumnViewOptionsView;
				// A source that is not a ColumnViewOptionsView contributes only the base fields;
				// the return still passes through finally, so EndUpdate always balances
				// BeginUpdate.
				if(opt == null) return;
				this.showFilterPanel = opt.ShowFilterPanel;
			}
			finally {
				EndUpdate();
			}
		}

		[XtraSerializableProperty(), DefaultValue(true), DXDescription("DevExpress.XtraGrid.Views.Base.ColumnViewOptionsView,ShowFilterPanel")]
		public virtual bool ShowFilterPanel {
			get { return showFilterPanel; }
			set {
				if(ShowFilterPanel == value) return;
				bool prev = ShowFilterPanel;
				this.showFilterPanel = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowFilterPanel", prev, ShowFilterPanel));
			}
		}
	}
}
