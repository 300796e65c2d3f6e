/*
 * Adds a band-header print switch, on by default, to the grid print options; the setter reports
 * real changes through OnChanged, and Assign copies it only from another BandedGridOptionsPrint.
 */
using DevExpress.XtraGrid.Design;
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
namespace DevExpress.XtraGrid.Views.BandedGrid {
	public class BandedGridOptionsPrint : GridOptionsPrint {
		bool printBandHeader;
		public BandedGridOptionsPrint() {
			printBandHeader = true;
		}
		[XtraSerializableProperty(), DefaultValue(true), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.BandedGridOptionsPrint,PrintBandHeader")]
		public virtual bool PrintBandHeader {
			get { return printBandHeader; }
			set {
				if(PrintBandHeader == value) return;
				bool oldvalue = PrintBandHeader;
				printBandHeader = value;
				OnChanged(new BaseOptionChangedEventArgs("PrintBandHeader", oldvalue, PrintBandHeader));
			}
		}
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				// The base copy runs first, inside the same BeginUpdate/EndUpdate bracket, so
				// inherited print options are taken even when the source is not banded.
				base.Assign(options);
				BandedGridOptionsPrint opt = options as BandedGridOptionsPrint;
				if(opt == null) return;
				printBandHeader = opt.PrintBandHeader;
			}
			finally {
				EndUpdate();
			}
		}
	}
}
