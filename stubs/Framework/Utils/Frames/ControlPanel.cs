// Stand-in for the component framework: a panel of a demo window that holds one showcase.
using System.Windows.Forms;

namespace DevExpress.Utils.Frames {
	public class ControlPanel : Panel { }
}
