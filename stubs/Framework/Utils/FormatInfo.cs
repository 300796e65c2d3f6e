// Stand-in for the component framework: a display format (format string and value kind).
using System;
using System.ComponentModel;

namespace DevExpress.Utils {
	public enum FormatType { None, Numeric, DateTime, Custom }

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FormatInfo {
		public string FormatString { get; set; } = "";
		public FormatType FormatType { get; set; }
		// The value's text under this format, or null when no format applies to it.
		public string GetDisplayText(object value) {
			IFormattable f = value as IFormattable;
			if(FormatType == FormatType.None || f == null || string.IsNullOrEmpty(FormatString)) return null;
			return f.ToString(FormatString, null);
		}
	}
}
