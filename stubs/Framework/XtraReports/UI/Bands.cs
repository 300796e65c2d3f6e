// Stand-in for the reporting engine: the bands a report is made of.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraReports.UI {
	public class XRControlCollection : List<XRControl> { }
	public abstract class Band {
		readonly XRControlCollection controls = new XRControlCollection();
		public int Height { get; set; }
		public XRControlCollection Controls { get { return controls; } }
	}
	public class BandCollection : List<Band> {
		internal T Get<T>() where T : Band { return (T)Find(b => b is T); }
	}
	public class ReportHeaderBand : Band { }
	public partial class DetailBand : Band { }
	public class GroupField {
		public GroupField(string fieldName) { FieldName = fieldName; }
		public string FieldName { get; set; }
	}
	public class GroupHeaderBand : Band {
		readonly List<GroupField> groupFields = new List<GroupField>();
		public List<GroupField> GroupFields { get { return groupFields; } }
	}
	public class GroupFooterBand : Band { }
	// A nested report over the rows its DataMember (a relation path) gives for the current row.
	public class DetailReportBand : Band {
		readonly BandCollection bands = new BandCollection();
		public string DataMember { get; set; }
		public int Level { get; set; }
		public BandCollection Bands { get { return bands; } }
	}
}
