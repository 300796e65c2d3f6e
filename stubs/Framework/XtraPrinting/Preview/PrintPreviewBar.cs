// Stand-in for the printing engine: the preview toolbar, bound to a document.
using System.Windows.Forms;

namespace DevExpress.XtraPrinting.Preview {
	public class PrintPreviewBar : ToolBar {
		public PrintingSystem PrintingSystem { get; set; }
	}
}
