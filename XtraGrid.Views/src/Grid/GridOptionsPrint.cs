/*
 * Holds fourteen print switches for a grid view, covering which headers, footers, lines, details
 * and filter info are output and whether groups and details are expanded. Every property follows
 * one pattern: an assignment of the current value returns early; otherwise the field changes and
 * OnChanged receives the property name with old and new values. Assign copies all fourteen fields
 * from another GridOptionsPrint inside a single BeginUpdate/EndUpdate bracket. ConvertFromFlags
 * sets twelve of them one by one through the setters from a PrintOptionsFlags value.
 */
using DevExpress.XtraGrid.Design;
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
namespace DevExpress.XtraGrid.Views.Grid {
	public class GridOptionsPrint : ViewBaseOptions {
		/// <summary>
		/// The twelve fields below are the ones ConvertFromFlags can set from PrintOptionsFlags;
		/// each has a property of matching name.
		/// </summary>
		bool autoWidth;
		bool expandAllDetails;
		bool expandAllGroups;
		bool printDetails;
		bool printFilterInfo;
		bool printFooter;
		bool printGroupFooter;
		bool printHeader;
		bool printHorzLines;
		bool printPreview;
		bool printVertLines;
		bool usePrintStyles;
		/// <summary>
		/// The even and odd row appearance switches have no counterpart in PrintOptionsFlags, so
		/// within this class only their setters and Assign change them.
		/// </summary>
		bool enableAppearanceEvenRow, enableAppearanceOddRow;
		/// <summary>
		/// Headers, footers, group footers, both line kinds, auto width and group expansion start
		/// on. Details, detail expansion, filter info, preview, print styles and the even and odd
		/// appearances start off. Each value must match its property's DefaultValue attribute.
		/// </summary>
		public GridOptionsPrint() {
			enableAppearanceEvenRow = false;
			enableAppearanceOddRow = false;
			autoWidth = true;
			expandAllDetails = false;
			expandAllGroups = true;
			printDetails = false;
			printFilterInfo =false;
			printFooter = true;
			printGroupFooter = true;
			printHeader = true;
			printHorzLines = true;
			printPreview = false;
			printVertLines = true;
			usePrintStyles = false;
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,EnableAppearanceOddRow")]
		public virtual bool EnableAppearanceOddRow {
			get { return enableAppearanceOddRow; }
			set {
				// The early return keeps OnChanged from firing on an unchanged value; oldvalue is
				// read before the write so the event args can report the transition.
				if (EnableAppearanceOddRow == value) return;
				bool oldvalue = EnableAppearanceOddRow;
				enableAppearanceOddRow = value;
				OnChanged(new BaseOptionChangedEventArgs("EnableAppearanceOddRow", oldvalue, EnableAppearanceOddRow));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,EnableAppearanceEvenRow")]
		public virtual bool EnableAppearanceEvenRow {
			get { return enableAppearanceEvenRow; }
			set {
				if (EnableAppearanceEvenRow == value) return;
				bool oldvalue = EnableAppearanceEvenRow;
				enableAppearanceEvenRow = value;
				OnChanged(new BaseOptionChangedEventArgs("EnableAppearanceEvenRow", oldvalue, EnableAppearanceEvenRow));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,AutoWidth")]
		public virtual bool AutoWidth {
			get { return autoWidth; }
			set {
				if(AutoWidth == value) return;
				bool oldvalue = AutoWidth;
				autoWidth = value;
				OnChanged(new BaseOptionChangedEventArgs("AutoWidth", oldvalue, AutoWidth));
			}
		}
		/// <summary>
		/// ExpandAllDetails and PrintDetails are separate switches, both off by default; setting
		/// one does not change the other.
		/// </summary>
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,ExpandAllDetails")]
		public virtual bool ExpandAllDetails {
			get { return expandAllDetails; }
			set {
				if(ExpandAllDetails == value) return;
				bool oldvalue = ExpandAllDetails;
				expandAllDetails = value;
				OnChanged(new BaseOptionChangedEventArgs("ExpandAllDetails", oldvalue, ExpandAllDetails));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,ExpandAllGroups")]
		public virtual bool ExpandAllGroups {
			get { return expandAllGroups; }
			set {
				if(ExpandAllGroups == value) return;
				bool oldvalue = ExpandAllGroups;
				expandAllGroups = value;
				OnChanged(new BaseOptionChangedEventArgs("ExpandAllGroups", oldvalue, ExpandAllGroups));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,PrintDetails")]
		public virtual bool PrintDetails {
			get { return printDetails; }
			set {
				if(PrintDetails == value) return;
				bool oldvalue = PrintDetails;
				printDetails = value;
				OnChanged(new BaseOptionChangedEventArgs("PrintDetails", oldvalue, PrintDetails));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,PrintFilterInfo")]
		public virtual bool PrintFilterInfo {
			get { return printFilterInfo; }
			set {
				if(PrintFilterInfo == value) return;
				bool oldvalue = PrintFilterInfo;
				printFilterInfo = value;
				OnChanged(new BaseOptionChangedEventArgs("PrintFilterInfo", oldvalue, PrintFilterInfo));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,PrintFooter")]
		public virtual bool PrintFooter {
			get { return printFooter; }
			set {
				if(PrintFooter == value) return;
				bool oldvalue = PrintFooter;
				printFooter = value;
				OnChanged(new BaseOptionChangedEventArgs("PrintFooter", oldvalue, PrintFooter));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,PrintGroupFooter")]
		public virtual bool PrintGroupFooter {
			get { return printGroupFooter; }
			set {
				if(PrintGroupFooter == value) return;
				bool oldvalue = PrintGroupFooter;
				printGroupFooter = value;
				OnChanged(new BaseOptionChangedEventArgs("PrintGroupFooter", oldvalue, PrintGroupFooter));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,PrintHeader")]
		public virtual bool PrintHeader {
			get { return printHeader; }
			set {
				if(PrintHeader == value) return;
				bool oldvalue = PrintHeader;
				printHeader = value;
				OnChanged(new BaseOptionChangedEventArgs("PrintHeader", oldvalue, PrintHeader));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,PrintHorzLines")]
		public virtual bool PrintHorzLines {
			get { return printHorzLines; }
			set {
				if(PrintHorzLines == value) return;
				bool oldvalue = PrintHorzLines;
				printHorzLines = value;
				OnChanged(new BaseOptionChangedEventArgs("PrintHorzLines", oldvalue, PrintHorzLines));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,PrintPreview")]
		public virtual bool PrintPreview {
			get { return printPreview; }
			set {
				if(PrintPreview == value) return;
				bool oldvalue = PrintPreview;
				printPreview = value;
				OnChanged(new BaseOptionChangedEventArgs("PrintPreview", oldvalue, PrintPreview));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,PrintVertLines")]
		public virtual bool PrintVertLines {
			get { return printVertLines; }
			set {
				if(PrintVertLines == value) return;
				bool oldvalue = PrintVertLines;
				printVertLines = value;
				OnChanged(new BaseOptionChangedEventArgs("PrintVertLines", oldvalue, PrintVertLines));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsPrint,UsePrintStyles")]
		public virtual bool UsePrintStyles {
			get { return usePrintStyles; }
			set {
				if(UsePrintStyles == value) return;
				bool oldvalue = UsePrintStyles;
				usePrintStyles = value;
				OnChanged(new BaseOptionChangedEventArgs("UsePrintStyles", oldvalue, UsePrintStyles));
			}
		}
		/// <summary>
		/// One update bracket spans the whole copy. EndUpdate in finally closes it on every exit
		/// path, including the early return for a source of another type and an exception from
		/// base.Assign.
		/// </summary>
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				GridOptionsPrint opt = options as GridOptionsPrint;
				// If options is not a GridOptionsPrint, only what base.Assign handles is copied
				// and every print switch here keeps its current value.
				if(opt == null) return;
				// Writing the fields rather than the properties means no OnChanged call is made
				// for any copied switch, even one whose value differs from the source.
				enableAppearanceEvenRow = opt.EnableAppearanceEvenRow;
				enableAppearanceOddRow = opt.EnableAppearanceOddRow;
				autoWidth = opt.AutoWidth;
				expandAllDetails = opt.ExpandAllDetails;
				expandAllGroups = opt.ExpandAllGroups;
				printDetails = opt.PrintDetails;
				printFilterInfo = opt.PrintFilterInfo;
				printFooter = opt.PrintFooter;
				printGroupFooter = opt.PrintGroupFooter;
				printHeader = opt.PrintHeader;
				printHorzLines = opt.PrintHorzLines;
				printPreview = opt.PrintPreview;
				printVertLines = opt.PrintVertLines;
				usePrintStyles = opt.UsePrintStyles;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// All twelve flag-backed properties are overwritten: a set bit yields true and a clear bit
		/// yields false. For example, flags holding only PrintHeader and PrintFooter leave the
		/// other ten false. EnableAppearanceEvenRow and EnableAppearanceOddRow are not touched.
		/// </summary>
		internal void ConvertFromFlags(PrintOptionsFlags flags) {
			// The setters run in this order with no update bracket, so each property whose value
			// changes raises its own OnChanged before the next property is set.
			AutoWidth = (flags & PrintOptionsFlags.AutoWidth) != 0;
			ExpandAllDetails = (flags & PrintOptionsFlags.ExpandAllDetails) != 0;
			ExpandAllGroups = (flags & PrintOptionsFlags.ExpandAllGroups) != 0;
			PrintDetails = (flags & PrintOptionsFlags.PrintDetails) != 0;
			PrintFilterInfo = (flags & PrintOptionsFlags.PrintFilterInfo) != 0;
			PrintFooter = (flags & PrintOptionsFlags.PrintFooter) != 0;
			PrintGroupFooter = (flags & PrintOptionsFlags.PrintGroupFooter) != 0;
			PrintHeader = (flags & PrintOptionsFlags.PrintHeader) != 0;
			PrintHorzLines = (flags & PrintOptionsFlags.PrintHorzLines) != 0;
			PrintPreview = (flags & PrintOptionsFlags.PrintPreview) != 0;
			PrintVertLines = (flags & PrintOptionsFlags.PrintVertLines) != 0;
			UsePrintStyles = (flags & PrintOptionsFlags.UsePrintStyles) != 0;
		}
	}
}
