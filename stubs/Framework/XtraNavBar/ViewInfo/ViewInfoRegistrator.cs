// Stand-in for the nav bar's view registrators: a view is known by its name and brings the
// default styles (colors, font style) of the elements it paints.
using System.Drawing;

namespace DevExpress.XtraNavBar.ViewInfo {
	/// <summary>Default look of one painted element ("Background", "GroupHeader", ...).</summary>
	public class StyleDefaults {
		public StyleDefaults(string name, Color backColor, Color backColor2, Color foreColor, FontStyle fontStyle) {
			Name = name; BackColor = backColor; BackColor2 = backColor2; ForeColor = foreColor; FontStyle = fontStyle;
		}
		public string Name { get; private set; }
		public Color BackColor { get; private set; }
		public Color BackColor2 { get; private set; }
		public Color ForeColor { get; private set; }
		public FontStyle FontStyle { get; private set; }
	}

	public abstract class BaseViewInfoRegistrator {
		protected StyleDefaults[] baseDefaultStyles = new StyleDefaults[0];
		public abstract string ViewName { get; }
		public virtual StyleDefaults[] GetDefaultStyles() { return baseDefaultStyles; }
		public StyleDefaults GetStyle(string name) {
			foreach(StyleDefaults s in GetDefaultStyles())
				if(s.Name == name) return s;
			return null;
		}
	}

	public class ExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator {
		public const string ExplorerBarViewName = "ExplorerBarView";
		public ExplorerBarViewInfoRegistrator() {
			Color text = Color.FromArgb(33, 93, 198);
			baseDefaultStyles = new StyleDefaults[] {
				new StyleDefaults("Background", Color.FromArgb(123, 162, 231), Color.FromArgb(99, 117, 214), text, FontStyle.Regular),
				new StyleDefaults("GroupHeader", Color.White, Color.FromArgb(199, 211, 247), text, FontStyle.Bold),
				new StyleDefaults("GroupBackground", Color.FromArgb(214, 223, 247), Color.FromArgb(214, 223, 247), text, FontStyle.Regular),
				new StyleDefaults("Item", Color.Empty, Color.Empty, text, FontStyle.Regular),
				new StyleDefaults("ItemHotTracked", Color.Empty, Color.Empty, Color.FromArgb(66, 142, 255), FontStyle.Underline),
				new StyleDefaults("ItemPressed", Color.FromArgb(180, 200, 240), Color.FromArgb(180, 200, 240), text, FontStyle.Bold)
			};
		}
		public override string ViewName { get { return ExplorerBarViewName; } }
	}
}
