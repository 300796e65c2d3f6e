/*
 * Holds the view's single selection switch, MultiSelect, which is off by default. Its setter
 * raises OnChanged only on a real change, and Assign copies it from another GridOptionsSelection
 * inside a BeginUpdate/EndUpdate pair.
 */
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
namespace DevExpress.XtraGrid.Views.Grid {
	/// <summary>
	/// Row selection settings.
	/// </summary>
	public class GridOptionsSelection : ViewBaseOptions {
		bool multiSelect;
		public GridOptionsSelection() {
			multiSelect = false;
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsSelection,MultiSelect")]
		public virtual bool MultiSelect {
			get { return multiSelect; }
			set {
				if(MultiSelect == value) return;
				bool oldvalue = MultiSelect;
				multiSelect = value;
				OnChanged(new BaseOptionChangedEventArgs("MultiSelect", oldvalue, MultiSelect));
			}
		}
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				GridOptionsSelection opt = options as GridOptionsSelection;
				if(opt == null) return;
				// This is a direct field write, so no per-property change event is raised; a
				// source of another type keeps the current value.
				multiSelect = opt.MultiSelect;
			}
			finally {
				EndUpdate();
			}
		}
	}
}
