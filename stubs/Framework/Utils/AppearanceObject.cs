// Stand-in for the component framework: the appearance settings (colors, font, text options)
// that controls expose, each with a Use* flag telling whether it overrides the default.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils {
	public enum HorzAlignment { Default, Near, Center, Far }

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AppearanceOptions {
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseTextOptions { get; set; }
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TextOptions {
		HorzAlignment hAlignment;
		public event System.EventHandler Changed;
		public HorzAlignment HAlignment {
			get { return hAlignment; }
			set { hAlignment = value; if(Changed != null) Changed(this, System.EventArgs.Empty); }
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AppearanceObject {
		readonly AppearanceOptions options = new AppearanceOptions();
		readonly TextOptions textOptions = new TextOptions();
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Font Font { get; set; }
		public AppearanceOptions Options { get { return options; } }
		public TextOptions TextOptions { get { return textOptions; } }
	}
}
