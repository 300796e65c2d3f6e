/*
 * Holds the grid's keyboard-navigation switches: AutoMoveRowFocus, off by default, and UseTabKey,
 * on by default. Both setters skip equal values and otherwise raise OnChanged with the old and new
 * value. Assign copies both from another GridOptionsNavigation within a BeginUpdate/EndUpdate
 * pair.
 */
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
namespace DevExpress.XtraGrid.Views.Grid {
	/// <summary>
	/// Keyboard navigation: UseTabKey lets Tab move between cells.
	/// </summary>
	public class GridOptionsNavigation : ViewBaseOptions {
		bool autoMoveRowFocus, useTabKey;
		public GridOptionsNavigation() {
			autoMoveRowFocus = false;
			useTabKey = true;
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsNavigation,AutoMoveRowFocus")]
		public virtual bool AutoMoveRowFocus {
			get { return autoMoveRowFocus; }
			set {
				if(AutoMoveRowFocus == value) return;
				bool oldvalue = AutoMoveRowFocus;
				autoMoveRowFocus = value;
				OnChanged(new BaseOptionChangedEventArgs("AutoMoveRowFocus", oldvalue, AutoMoveRowFocus));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsNavigation,UseTabKey")]
		public virtual bool UseTabKey {
			get { return useTabKey; }
			set {
				if(UseTabKey == value) return;
				bool oldvalue = UseTabKey;
				useTabKey = value;
				OnChanged(new BaseOptionChangedEventArgs("UseTabKey", oldvalue, UseTabKey));
			}
		}
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				GridOptionsNavigation opt = options as GridOptionsNavigation;
				if(opt == null) return;
				// These are direct field writes, so this copy raises no per-property change
				// events; a source of another type leaves both fields as they were.
				autoMoveRowFocus = opt.AutoMoveRowFocus;
				useTabKey = opt.UseTabKey;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Reads only two bits of the behavior word, and the other bits feed other option objects.
		/// A word without the UseTabKey bit turns UseTabKey off, even though its default is true.
		/// </summary>
		internal void ConvertFromFlags(BehaviorOptionsFlags flags) {
			AutoMoveRowFocus = (flags & BehaviorOptionsFlags.AutoMoveRowFocus) != 0;
			UseTabKey = (flags & BehaviorOptionsFlags.UseTabKey) != 0;
		}
	}
}
