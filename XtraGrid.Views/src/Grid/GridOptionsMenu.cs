/*
 * Holds two switches for the view's column-header and footer context menus, and each raises
 * OnChanged with old and new values only when it actually changes. Assign copies both from another
 * GridOptionsMenu inside one BeginUpdate/EndUpdate pair. ConvertFromFlags reads both from a
 * MenuOptionsFlags word.
 */
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
namespace DevExpress.XtraGrid.Views.Grid {
	/// <summary>
	/// Which context menus the view shows.
	/// </summary>
	public class GridOptionsMenu : ViewBaseOptions {
		bool enableColumnMenu, enableFooterMenu;
		public GridOptionsMenu() {
			enableColumnMenu = true;
			enableFooterMenu = true;
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsMenu,EnableColumnMenu")]
		public virtual bool EnableColumnMenu {
			get { return enableColumnMenu; }
			set {
				if(EnableColumnMenu == value) return;
				bool oldvalue = EnableColumnMenu;
				enableColumnMenu = value;
				OnChanged(new BaseOptionChangedEventArgs("EnableColumnMenu", oldvalue, EnableColumnMenu));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsMenu,EnableFooterMenu")]
		public virtual bool EnableFooterMenu {
			get { return enableFooterMenu; }
			set {
				if(EnableFooterMenu == value) return;
				bool oldvalue = EnableFooterMenu;
				enableFooterMenu = value;
				OnChanged(new BaseOptionChangedEventArgs("EnableFooterMenu", oldvalue, EnableFooterMenu));
			}
		}
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				GridOptionsMenu opt = options as GridOptionsMenu;
				// For a source that is not a GridOptionsMenu, only the base copy happens and both
				// fields keep their values.
				if(opt == null) return;
				// The fields are assigned directly, so this copy raises no per-property change
				// events.
				enableColumnMenu = opt.EnableColumnMenu;
				enableFooterMenu = opt.EnableFooterMenu;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Each bit goes through its property setter, so a changed value raises a change event. A
		/// word of EnableFooterMenu alone gives column menu false and footer menu true, and None
		/// turns both off.
		/// </summary>
		internal void ConvertFromFlags(MenuOptionsFlags flags) {
			EnableColumnMenu = (flags & MenuOptionsFlags.EnableColumnMenu) != 0;
			EnableFooterMenu = (flags & MenuOptionsFlags.EnableFooterMenu) != 0;
		}
	}
}
