/*
 * Supplies German text for bar captions, hints and menu entries by overriding the base localizer's
 * string lookup, and swaps in LocalizaitonManagerGerman as the customization control. Any string
 * identifier without a German entry falls back to the base localizer.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Localization; 

namespace DevExpress.XtraBars.Demos.Tutorial.LocalizationGerman {
    public class BarGermanLocalizer : global::DevExpress.XtraBars.Localization.BarLocalizer {
        /// <summary>
        /// Each call returns a fresh LocalizaitonManagerGerman instance.
        /// </summary>
        protected override DevExpress.XtraBars.Customization.CustomizationControl CreateCustomizationControl() {
            return new LocalizaitonManagerGerman();
        }
        public override string GetLocalizedString(DevExpress.XtraBars.Localization.BarString str) {
            // Matching identifiers return a fixed German string at once; all other identifiers
            // leave the switch and reach the base call.
            switch (str) {
                case DevExpress.XtraBars.Localization.BarString.CustomizationFormHint: return "Schalt&flächen hinzufügen oder entfernen";
                case DevExpress.XtraBars.Localization.BarString.CustomizationMenu: return "&Anpassen ...";
                // The {0} placeholder must stay in the translation so the formatted argument still
                // appears.
                case DevExpress.XtraBars.Localization.BarString.BarResetUsageDataLongTextFormat: return "Sind Sie sicher, daß Sie die Änderungen an der Symbolleiste '{0}' zurücksetzen möchten?";
                case DevExpress.XtraBars.Localization.BarString.BarResetUsageDataCaption: return "Symbolleiste zurücksetzen";
                case DevExpress.XtraBars.Localization.BarString.BarResetUsageData: return "&Symbolleiste zurücksetzen";
                // Nine $-separated entries; each & marks the next letter as an access key, and the
                // leading ! on three entries is kept as is.
                case DevExpress.XtraBars.Localization.BarString.ItemCustomizeMenu: return "Z&urücksetzen$&Löschen$!N&ame$!Sta&ndard$Nur &Text (immer)$Nur Te&xt (in Menus)$Schalt&flächensymbol und Text$!&Gruppierung beginnen$Sichtbar";
                case DevExpress.XtraBars.Localization.BarString.Skins: return "System standards";
                case DevExpress.XtraBars.Localization.BarString.LookAndFeelNoAnimation: return "Nichts";
                case DevExpress.XtraBars.Localization.BarString.LookAndFeelFadeAnimation: return "Verblassen";
                case DevExpress.XtraBars.Localization.BarString.LookAndFeelSlideAnimation: return "Gleiten";
                case DevExpress.XtraBars.Localization.BarString.LookAndFeelUnfoldAnimation: return "Entfalten";
                case DevExpress.XtraBars.Localization.BarString.LookAndFeelRandomAnimation: return "Zufall";
                case DevExpress.XtraBars.Localization.BarString.FloatFormCaption: return "Neues Toolbar!";
                case DevExpress.XtraBars.Localization.BarString.FloatFormName: return "Benennen Toolbar!";

            }
            // Unlisted identifiers get the base localizer's text.
            return base.GetLocalizedString(str);
        }
    }
}
