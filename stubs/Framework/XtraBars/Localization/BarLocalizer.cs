// Stand-in for the bar component's localization: the texts it shows, looked up through the active
// localizer, whose default answers English.
using DevExpress.XtraBars.Customization;

namespace DevExpress.XtraBars.Localization {
	public enum BarString {
		CustomizationFormHint, CustomizationMenu, CustomizationToolbarsTab, CustomizationCommandsTab,
		CustomizationOptionsTab, CustomizationClose, BarResetUsageDataLongTextFormat, BarResetUsageDataCaption,
		BarResetUsageData, ItemCustomizeMenu, Skins, LookAndFeelNoAnimation, LookAndFeelFadeAnimation,
		LookAndFeelSlideAnimation, LookAndFeelUnfoldAnimation, LookAndFeelRandomAnimation, FloatFormCaption, FloatFormName
	}

	public class BarLocalizer {
		static BarLocalizer active = new BarLocalizer();
		/// <summary>The localizer the bar component asks; null restores the English default.</summary>
		public static BarLocalizer Active {
			get { return active; }
			set { active = value ?? new BarLocalizer(); }
		}
		public virtual string GetLocalizedString(BarString id) {
			switch(id) {
				case BarString.CustomizationFormHint: return "Add or Remove &Buttons";
				case BarString.CustomizationMenu: return "&Customize...";
				case BarString.CustomizationToolbarsTab: return "&Toolbars";
				case BarString.CustomizationCommandsTab: return "&Commands";
				case BarString.CustomizationOptionsTab: return "&Options";
				case BarString.CustomizationClose: return "Close";
				case BarString.BarResetUsageDataLongTextFormat: return "Are you sure you want to reset the changes made to the '{0}' toolbar?";
				case BarString.BarResetUsageDataCaption: return "Reset Toolbar";
				case BarString.BarResetUsageData: return "&Reset Toolbar";
				case BarString.ItemCustomizeMenu: return "&Reset$&Delete$!N&ame$!&Default Style$&Text Only (Always)$Text &Only (in Menus)$Image &and Text$!Begin a &Group$Visible";
				case BarString.Skins: return "Skins";
				case BarString.LookAndFeelNoAnimation: return "None";
				case BarString.LookAndFeelFadeAnimation: return "Fade";
				case BarString.LookAndFeelSlideAnimation: return "Slide";
				case BarString.LookAndFeelUnfoldAnimation: return "Unfold";
				case BarString.LookAndFeelRandomAnimation: return "Random";
				case BarString.FloatFormCaption: return "Custom Toolbar";
				case BarString.FloatFormName: return "Toolbar Name";
			}
			return "";
		}
		protected virtual CustomizationControl CreateCustomizationControl() { return new CustomizationControl(); }
		/// <summary>The control the bar component shows in its customization window.</summary>
		public CustomizationControl GetCustomizationControl() { return CreateCustomizationControl(); }
	}
}
