// Stand-in for the component framework: an editor's input mask settings.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Mask {
	/// <summary>
	/// The stub has fewer mask types than the library, which also has DateTimeAdvancingCaret.
	/// </summary>
	public enum MaskType { None, DateTime, Numeric, RegEx, Simple, Regular }
	public enum AutoCompleteType { Default, None, Strong, Optimistic }

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MaskProperties {
		public MaskType MaskType { get; set; }
		public string EditMask { get; set; } = "";
		public AutoCompleteType AutoComplete { get; set; }
		public bool IgnoreMaskBlank { get; set; } = true;
		public override string ToString() { return MaskType + ": " + EditMask; }
	}
}
