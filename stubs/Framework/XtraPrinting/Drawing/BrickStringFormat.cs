// Stand-in for the printing engine: the text alignment of a brick.
using System.Drawing;

namespace DevExpress.XtraPrinting.Drawing {
	public class BrickStringFormat {
		public BrickStringFormat(StringAlignment alignment, StringAlignment lineAlignment) {
			Value = new StringFormat();
			Value.Alignment = alignment;
			Value.LineAlignment = lineAlignment;
		}
		public StringFormat Value { get; private set; }
		public BrickStringFormat ChangeAlignment(StringAlignment alignment) {
			return new BrickStringFormat(alignment, Value.LineAlignment);
		}
	}
}
