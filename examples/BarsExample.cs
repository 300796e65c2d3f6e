using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Customization;
using DevExpress.XtraBars.Demos.Tutorial.LocalizationGerman;
using DevExpress.XtraBars.Localization;

namespace Examples {
	// bars [key ...]: prints each bar text (all keys if none given) from the default localizer and
	// with BarGermanLocalizer active, then the captions of the customization control each one gives.
	static class BarsExample {
		public static int Run(string[] inputs) {
			string[] keys = inputs.Length > 0 ? inputs : Enum.GetNames(typeof(BarString));
			BarLocalizer english = BarLocalizer.Active, german = new BarGermanLocalizer();
			foreach(string key in keys) {
				BarString id = (BarString)Enum.Parse(typeof(BarString), key);
				Console.WriteLine(key + ": " + english.GetLocalizedString(id) + " | " + german.GetLocalizedString(id));
			}
			PrintCustomization();
			BarLocalizer.Active = german;
			PrintCustomization();
			return 0;
		}
		static void PrintCustomization() {
			using(CustomizationControl c = BarLocalizer.Active.GetCustomizationControl()) {
				Console.WriteLine(BarLocalizer.Active.GetType().Name + " gives " + c.GetType().Name + ": " + Captions(c));
			}
		}
		static string Captions(Control c) {
			string s = c is TabPage || c is Button || c is Label ? "[" + c.Text + "] " : "";
			foreach(Control child in c.Controls) s += Captions(child);
			return s;
		}
	}
}
