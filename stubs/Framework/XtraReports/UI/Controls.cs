// Stand-in for the reporting engine: report controls (labels with data bindings and summaries)
// and the styles they take.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI {
	public class XRControlStyle {
		public string Name { get; set; }
		public Color BackColor { get; set; }
	}
	public class XRControlStyleSheet : List<XRControlStyle> {
		public XRControlStyle this[string name] {
			get { return string.IsNullOrEmpty(name) ? null : Find(s => s.Name == name); }
		}
	}

	public class XRBinding {
		public XRBinding(string propertyName, object dataSource, string dataMember, string formatString) {
			PropertyName = propertyName;
			DataMember = dataMember;
			FormatString = formatString;
		}
		public string PropertyName { get; private set; }
		public string DataMember { get; private set; }
		public string FormatString { get; private set; }
	}
	public class XRBindingCollection : List<XRBinding> {
		public XRBinding this[string propertyName] {
			get { return Find(b => b.PropertyName == propertyName); }
		}
		public void Add(string propertyName, object dataSource, string dataMember, string formatString) {
			Add(new XRBinding(propertyName, dataSource, dataMember, formatString));
		}
	}

	public enum SummaryFunc { Sum }
	public enum SummaryRunning { None, Group }
	public class XRSummary {
		public SummaryFunc Func { get; set; }
		public SummaryRunning Running { get; set; }
	}

	public partial class XRControl {
		readonly XRBindingCollection dataBindings = new XRBindingCollection();
		public XRControl() {
			ForeColor = Color.Black;
			TextAlignment = StringAlignment.Near;
		}
		public Point Location { get; set; }
		public Size Size { get; set; }
		public string Text { get; set; }
		public Font Font { get; set; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		public BorderSide Borders { get; set; }
		public StringAlignment TextAlignment { get; set; }
		public string EvenStyleName { get; set; }
		public string OddStyleName { get; set; }
		public XRBindingCollection DataBindings { get { return dataBindings; } }
	}
	public class XRLabel : XRControl {
		public XRSummary Summary { get; set; }
	}
}
