// Stand-in for the component framework: the application-wide look-and-feel setting.
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel {
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

	/// <summary>
	/// UserLookAndFeel here has no SkinName, unlike the real class, so the Skin style names no
	/// particular skin.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UserLookAndFeel {
		LookAndFeelStyle style;
		public event EventHandler StyleChanged;
		public LookAndFeelStyle Style { get { return style; } set { style = value; if(StyleChanged != null) StyleChanged(this, EventArgs.Empty); } }
		public bool UseWindowsXPTheme { get; set; }
	}

	public class DefaultLookAndFeel : Component {
		readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
		public DefaultLookAndFeel() { }
		public DefaultLookAndFeel(IContainer container) { if(container != null) container.Add(this); }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
	}
}
