// Stand-in for the reporting engine: a report over a DataSet (or DataTable) laid out band by band
// into the printing engine's pages: headers, groups, detail rows with even/odd styles, nested
// detail reports over relations, and sums.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraReports.UI {
	public partial class XtraReport : Component {
		readonly BandCollection bands = new BandCollection();
		readonly XRControlStyleSheet styleSheet = new XRControlStyleSheet();
		readonly PrintingSystem ps = new PrintingSystem();
		readonly Dictionary<string, DataRow> current = new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase);
		readonly Font font = new Font("Tahoma", 9);
		float y;
		public object DataSource { get; set; }
		public string DataMember { get; set; }
		public BandCollection Bands { get { return bands; } }
		public XRControlStyleSheet StyleSheet { get { return styleSheet; } }
		public PrintingSystem PrintingSystem { get { return ps; } }

		public static void About() {
			using(Utils.About.frmAbout form = new Utils.About.frmAbout("Reporting engine stand-in: reports laid out into printable pages.", 0))
				form.ShowDialog();
		}
		public void ExportToHtml(string path) { ps.ExportToHtml(path); }
		public void ExportToText(string path) { ps.ExportToText(path); }

		public void CreateDocument() {
			ps.Begin();
			current.Clear();
			y = 0;
			ps.Graph.Modifier = BrickModifier.HeadBand;
			PrintLevel(bands, DataMember, Rows(DataSource, DataMember));
			ps.End();
		}

		IList<DataRow> Rows(object source, string member) {
			DataTable table = source as DataTable;
			DataSet ds = source as DataSet;
			if(table == null && ds != null && !string.IsNullOrEmpty(member)) {
				int dot = member.LastIndexOf('.');
				if(dot < 0) table = ds.Tables[member];
				else {
					DataRow parent;
					if(!current.TryGetValue(member.Substring(0, dot), out parent)) return new DataRow[0];
					return parent.GetChildRows(member.Substring(dot + 1));
				}
			}
			return table == null ? (IList<DataRow>)new DataRow[] { null } : table.Rows.Cast<DataRow>().ToList();
		}

		void PrintLevel(BandCollection set, string member, IList<DataRow> rows) {
			member = member ?? "";
			GroupHeaderBand groupHeader = set.Get<GroupHeaderBand>();
			List<string> fields = groupHeader == null ? new List<string>() : groupHeader.GroupFields.Select(f => f.FieldName).ToList();
			if(fields.Count > 0) {
				Comparer<object> cmp = Comparer<object>.Create((a, b) => a is DBNull ? (b is DBNull ? 0 : -1) : b is DBNull ? 1 : System.Collections.Comparer.Default.Compare(a, b));
				IOrderedEnumerable<DataRow> sorted = rows.OrderBy(r => r[fields[0]], cmp);
				foreach(string f in fields.Skip(1)) sorted = sorted.ThenBy(r => r[f], cmp);
				rows = sorted.ToList();
			}
			ReportHeaderBand header = set.Get<ReportHeaderBand>();
			if(header != null) {
				if(rows.Count > 0) current[member] = rows[0];
				PrintBand(header, -1, rows);
			}
			List<DataRow> group = new List<DataRow>();
			string groupKey = null;
			for(int i = 0; i < rows.Count; i++) {
				DataRow row = rows[i];
				string key = row == null ? "" : string.Join("\u0001", fields.Select(f => Convert.ToString(row[f])));
				if(groupHeader != null && key != groupKey) {
					if(groupKey != null) PrintBand(set.Get<GroupFooterBand>(), -1, group);
					group = new List<DataRow>();
					groupKey = key;
					current[member] = row;
					PrintBand(groupHeader, -1, rows.Where(r => fields.All(f => Equals(r[f], row[f]))).ToList());
				}
				group.Add(row);
				current[member] = row;
				PrintBand(set.Get<DetailBand>(), i, null);
				foreach(DetailReportBand detail in set.OfType<DetailReportBand>().OrderBy(d => d.Level)) {
					IList<DataRow> childRows = Rows(DataSource, detail.DataMember);
					if(childRows.Count > 0) PrintLevel(detail.Bands, detail.DataMember, childRows);
				}
			}
			if(groupKey != null) PrintBand(set.Get<GroupFooterBand>(), -1, group);
		}

		// Draws a band at the current position; rowIndex picks the even/odd style of detail rows,
		// summaryRows are the rows its summaries run over.
		void PrintBand(Band band, int rowIndex, IList<DataRow> summaryRows) {
			if(band == null) return;
			BeginBand(band, rowIndex);
			float height = band.Height;
			ps.Graph.BlockTop = y;
			foreach(XRControl c in Arrange(band.Controls)) {
				XRControlStyle style = styleSheet[rowIndex < 0 ? null : rowIndex % 2 == 0 ? c.EvenStyleName : c.OddStyleName];
				object value;
				string text = GetText(c, summaryRows, out value);
				BrickGraphics g = ps.Graph;
				g.BackColor = style != null && !style.BackColor.IsEmpty ? style.BackColor : c.BackColor.IsEmpty ? Color.Transparent : c.BackColor;
				g.Font = c.Font ?? font;
				g.StringFormat = new BrickStringFormat(c.TextAlignment, StringAlignment.Center);
				Color fore = c.ForeColor;
				RectangleF r = new RectangleF(c.Location.X, y + c.Location.Y, c.Size.Width, c.Size.Height);
				r = Print(c, text, value, fore, r);
				height = Math.Max(height, r.Bottom - y);
			}
			ps.Graph.BlockTop = null;
			y += height;
			EndBand();
		}

		string GetText(XRControl c, IList<DataRow> summaryRows, out object value) {
			value = null;
			XRBinding binding = c.DataBindings["Text"];
			if(binding == null) return c.Text;
			string member = binding.DataMember ?? "";
			int dot = member.LastIndexOf('.');
			string path = dot < 0 ? "" : member.Substring(0, dot), column = member.Substring(dot + 1);
			XRSummary summary = c is XRLabel ? ((XRLabel)c).Summary : null;
			if(summary != null && summary.Running != SummaryRunning.None && summaryRows != null) {
				List<double> values = summaryRows.Where(r => r != null && r[column] != DBNull.Value).Select(r => Convert.ToDouble(r[column])).ToList();
				value = values.Sum();
				return string.Format(binding.FormatString ?? "{0}", value);
			}
			DataRow row;
			if(!current.TryGetValue(path, out row) || row == null || !row.Table.Columns.Contains(column)) return c.Text;
			value = row[column];
			return string.Format(binding.FormatString ?? "{0}", value);
		}
	}
}
