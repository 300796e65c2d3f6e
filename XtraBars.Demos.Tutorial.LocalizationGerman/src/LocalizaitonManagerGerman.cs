using DevExpress.XtraBars.Customization;

namespace DevExpress.XtraBars.Demos.Tutorial.LocalizationGerman {
    /// <summary>
    /// The customization control with German captions, whichever localizer is active.
    /// </summary>
    public class LocalizaitonManagerGerman : CustomizationControl {
        public LocalizaitonManagerGerman() {
            tpToolbars.Text = "&Symbolleisten";
            tpCommands.Text = "&Befehle";
            tpOptions.Text = "&Optionen";
            lbHint.Text = "Schalt&flächen hinzufügen oder entfernen";
            btReset.Text = "&Symbolleiste zurücksetzen";
            btClose.Text = "Schließen";
        }
    }
}
