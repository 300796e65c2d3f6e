/*
 * Holds a grid view's editing and grouping switches. Each setter raises OnChanged with the old and
 * new value. Assign copies another instance's values, and ConvertFromFlags maps
 * BehaviorOptionsFlags bits onto the properties.
 */
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
namespace DevExpress.XtraGrid.Views.Grid {
	/// <summary>
	/// Editing and grouping behavior. Setters notify only on an actual change.
	/// </summary>
	public class GridOptionsBehavior : ViewBaseOptions {
		bool editable, autoExpandAllGroups;
		public GridOptionsBehavior() {
			editable = true;
			autoExpandAllGroups = false;
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsBehavior,Editable")]
		public virtual bool Editable {
			get { return editable; }
			set {
				if(Editable == value) return;
				bool oldvalue = Editable;
				editable = value;
				OnChanged(new BaseOptionChangedEventArgs("Editable", oldvalue, Editable));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsBehavior,AutoExpandAllGroups")]
		public virtual bool AutoExpandAllGroups {
			get { return autoExpandAllGroups; }
			set {
				if(AutoExpandAllGroups == value) return;
				bool oldvalue = AutoExpandAllGroups;
				autoExpandAllGroups = value;
				OnChanged(new BaseOptionChangedEventArgs("AutoExpandAllGroups", oldvalue, AutoExpandAllGroups));
			}
		}
		/// <summary>
		/// Fields are written directly, bypassing the setters, so no per-property OnChanged fires.
		/// Options of another type get only the base assignment, and the finally block still runs
		/// EndUpdate after that early return.
		/// </summary>
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				GridOptionsBehavior opt = options as GridOptionsBehavior;
				if(opt == null) return;
				editable = opt.Editable;
				autoExpandAllGroups = opt.AutoExpandAllGroups;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// A property is true only when its bit is set. These writes go through the setters, so
		/// each property that actually changes raises its own notification.
		/// </summary>
		internal void ConvertFromFlags(BehaviorOptionsFlags flags) {
			Editable = (flags & BehaviorOptionsFlags.Editable) != 0;
			AutoExpandAllGroups = (flags & BehaviorOptionsFlags.AutoExpandAllGroups) != 0;
		}
	}
}
