/*
 * Checks the German bar localizer. While it is active, translated strings come back in German, and
 * a string it doesn't translate falls back to the English default. Format strings and
 * '$'-separated menu texts keep the same shape as the English ones. The customization control is
 * also the German one.
 */
using DevExpress.XtraBars.Demos.Tutorial.LocalizationGerman;
using DevExpress.XtraBars.Localization;
using Xunit;

namespace Tests {
	public class Part013BarsTests {
		[Fact]
		public void GermanLocalizerGivesGermanTextsEnglishFallbackAndGermanCustomization() {
			// The default localizer is kept so that fallback strings and the shape of the English
			// texts can be compared with it.
			BarLocalizer english = BarLocalizer.Active;
			BarLocalizer.Active = new BarGermanLocalizer();
			try {
				Assert.Equal("Symbolleiste zurücksetzen", BarLocalizer.Active.GetLocalizedString(BarString.BarResetUsageDataCaption));
				Assert.Equal(english.GetLocalizedString(BarString.CustomizationClose), BarLocalizer.Active.GetLocalizedString(BarString.CustomizationClose));
				Assert.NotEqual("", BarLocalizer.Active.GetLocalizedString(BarString.CustomizationClose));
				// Formatted and multi-entry texts keep the shape of the English defaults.
				BarString format = BarString.BarResetUsageDataLongTextFormat, menu = BarString.ItemCustomizeMenu;
				// Formatted with "bar", the German text must show the name in single quotes, so
				// the placeholder and its quotes survived translation.
				Assert.Contains("'bar'", string.Format(BarLocalizer.Active.GetLocalizedString(format), "bar"));
				// Entries are separated by '$': an English text with three separators splits into
				// four parts, and the German text must split into as many.
				Assert.Equal(english.GetLocalizedString(menu).Split('$').Length, BarLocalizer.Active.GetLocalizedString(menu).Split('$').Length);
				using(var control = BarLocalizer.Active.GetCustomizationControl()) {
					Assert.IsType<LocalizaitonManagerGerman>(control);
					// The control's second child holds the translated close caption.
					Assert.Equal("Schließen", control.Controls[1].Text);
				}
			} finally {
				// Clearing Active in finally keeps the German localizer from staying active for
				// later tests in the same process, even when an assertion fails.
				BarLocalizer.Active = null;
			}
		}
	}
}
