/*
 * Stores the customization switches for a grid view: filtering, grouping, sorting, row sizing, and
 * column moving and resizing. Each setter compares with the current value, stores the new one and
 * reports it through OnChanged with old and new values. Assign copies all six fields from another
 * instance within one BeginUpdate/EndUpdate bracket. ConvertFromFlags maps a BehaviorOptionsFlags
 * value onto four of the switches through their setters.
 */
using DevExpress.XtraGrid.Design;
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
namespace DevExpress.XtraGrid.Views.Grid {
	public class GridOptionsCustomization : ViewBaseOptions {
		/// <summary>
		/// Row sizing is the only switch here that starts false; each initial value matches the
		/// DefaultValue attribute on its property, and the two must change together.
		/// </summary>
		bool allowFilter, allowGroup, allowRowSizing, allowSort;
		bool allowColumnMoving, allowColumnResizing;
		public GridOptionsCustomization() {
			allowFilter = true;
			allowGroup = true;
			allowRowSizing = false;
			allowSort = true;
			allowColumnMoving = true;
			allowColumnResizing = true;
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization,AllowFilter")]
		public virtual bool AllowFilter {
			get { return allowFilter; }
			set {
				if(AllowFilter == value) return;
				bool oldvalue = AllowFilter;
				allowFilter = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowFilter", oldvalue, AllowFilter));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization,AllowColumnResizing")]
		public virtual bool AllowColumnResizing {
			get { return allowColumnResizing; }
			set {
				if(AllowColumnResizing == value) return;
				bool oldvalue = AllowColumnResizing;
				allowColumnResizing = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowColumnResizing", oldvalue, AllowColumnResizing));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization,AllowColumnMoving")]
		public virtual bool AllowColumnMoving {
			get { return allowColumnMoving; }
			set {
				if(AllowColumnMoving == value) return;
				bool oldvalue = AllowColumnMoving;
				allowColumnMoving = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowColumnMoving", oldvalue, AllowColumnMoving));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization,AllowGroup")]
		public virtual bool AllowGroup {
			get { return allowGroup; }
			set {
				if(AllowGroup == value) return;
				bool oldvalue = AllowGroup;
				allowGroup = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowGroup", oldvalue, AllowGroup));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization,AllowRowSizing")]
		public virtual bool AllowRowSizing {
			get { return allowRowSizing; }
			set {
				if(AllowRowSizing == value) return;
				bool oldvalue = AllowRowSizing;
				allowRowSizing = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowRowSizing", oldvalue, AllowRowSizing));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization,AllowSort")]
		public virtual bool AllowSort {
			get { return allowSort; }
			set {
				if(AllowSort == value) return;
				bool oldvalue = AllowSort;
				allowSort = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowSort", oldvalue, AllowSort));
			}
		}
		/// <summary>
		/// BeginUpdate comes before base.Assign and EndUpdate sits in finally, so the bracket
		/// closes whether base.Assign throws or the type check returns early.
		/// </summary>
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				GridOptionsCustomization opt = options as GridOptionsCustomization;
				if(opt == null) return;
				// Fields are written directly rather than through the setters, so copying makes no
				// per-property OnChanged calls.
				allowColumnResizing = opt.AllowColumnResizing;
				allowFilter = opt.AllowFilter;
				allowGroup = opt.AllowGroup;
				allowRowSizing = opt.AllowRowSizing;
				allowSort = opt.AllowSort;
				allowColumnMoving = opt.AllowColumnMoving;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Only filter, group, row sizing and sort are derived from the flags; column moving and
		/// resizing keep their values. A clear bit sets its property to false, so flags holding
		/// only AllowSort give AllowFilter, AllowGroup and AllowRowSizing false and AllowSort true.
		/// </summary>
		internal void ConvertFromFlags(BehaviorOptionsFlags flags) {
			// Each assignment goes through the public setter, so every property whose value
			// actually changes raises its own OnChanged; no BeginUpdate bracket surrounds the four
			// calls.
			AllowFilter = (flags & BehaviorOptionsFlags.AllowFilter) != 0;
			AllowGroup = (flags & BehaviorOptionsFlags.AllowGroup) != 0;
			AllowRowSizing = (flags & BehaviorOptionsFlags.AllowRowSizing) != 0;
			AllowSort = (flags & BehaviorOptionsFlags.AllowSort) != 0;
		}
	}
}
