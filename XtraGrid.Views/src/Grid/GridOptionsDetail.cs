/*
 * Holds the grid view's master-detail switch as a change-notifying option object. The setter
 * raises OnChanged with the old and new value. Assign copies from another options object inside a
 * BeginUpdate/EndUpdate pair, and ConvertFromFlags maps a BehaviorOptionsFlags word onto the
 * property.
 */
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
namespace DevExpress.XtraGrid.Views.Grid {
	/// <summary>
	/// Master-detail settings. Detail buttons need EnableMasterViewMode.
	/// </summary>
	public class GridOptionsDetail : ViewBaseOptions {
		bool enableMasterViewMode;
		public GridOptionsDetail() {
			enableMasterViewMode = true;
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsDetail,EnableMasterViewMode")]
		public virtual bool EnableMasterViewMode {
			get { return enableMasterViewMode; }
			set {
				// Setting the current value returns early, so no change notice is raised for a
				// no-op.
				if(EnableMasterViewMode == value) return;
				bool oldvalue = EnableMasterViewMode;
				enableMasterViewMode = value;
				OnChanged(new BaseOptionChangedEventArgs("EnableMasterViewMode", oldvalue, EnableMasterViewMode));
			}
		}
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				GridOptionsDetail opt = options as GridOptionsDetail;
				// A source of another options type still gets the base copy, and only this class's
				// field is skipped; the finally block still runs EndUpdate.
				if(opt == null) return;
				// The field is written directly rather than through the property, so this copy
				// raises no per-property change event.
				enableMasterViewMode = opt.EnableMasterViewMode;
			}
			finally {
				EndUpdate();
			}
		}
		internal void ConvertFromFlags(BehaviorOptionsFlags flags) {
			EnableMasterViewMode = (flags & BehaviorOptionsFlags.EnableMasterViewMode) != 0;
		}
	}
}
