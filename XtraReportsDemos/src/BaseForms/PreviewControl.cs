/*
 * Shows one demo report in a print control under a settings panel docked at the top. The
 * overridable CreateReport makes the report only when the control loads. Its document is then
 * built and handed to the print control; until then Report is null and export does nothing.
 * Picking a format in cmbExport asks for a file, exports to it and clears the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos {
	// A module showing its report's preview under a settings panel; cmbExport saves the report.
	public class PreviewControl : ModuleControl {
		/// <summary>
		/// Index 0 exports HTML and index 1 text, so this order must match
		/// cmbExport_EditValueChanged.
		/// </summary>
		static readonly string[] formats = { "HTML", "Text" };
		protected Panel pnlSettings = new Panel();
		protected ComboBoxEdit cmbExport = new ComboBoxEdit();
		protected ComboBoxEdit cmbEdit = new ComboBoxEdit();
		protected PrintControl printControl = new PrintControl();
		XtraReport report;

		public PreviewControl() {
			Init();
		}
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			Init();
		}
		void Init() {
			pnlSettings.Dock = DockStyle.Top;
			pnlSettings.Height = 36;
			cmbExport.Size = cmbEdit.Size = new Size(76, 20);
			cmbEdit.Location = new Point(516, 8);
			cmbExport.Location = new Point(596, 8);
			cmbExport.Properties.Items.AddRange(formats);
			cmbExport.EditValueChanged += new EventHandler(cmbExport_EditValueChanged);
			Label label = new Label();
			label.Text = "Export the report with the right-hand box:";
			label.SetBounds(4, 10, 300, 16);
			pnlSettings.Controls.AddRange(new Control[] { label, cmbEdit, cmbExport });
			printControl.Dock = DockStyle.Fill;
			// The fill control goes in before the top panel, so the panel docks first and the
			// preview fills what is left.
			Controls.Add(printControl);
			Controls.Add(pnlSettings);
		}
		public XtraReport Report { get { return report; } }
		protected virtual XtraReport CreateReport() {
			return new XtraReport();
		}
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			report = CreateReport();
			report.CreateDocument();
			printControl.PrintingSystem = report.PrintingSystem;
		}
		void cmbExport_EditValueChanged(object sender, EventArgs e) {
			int index = cmbExport.SelectedIndex;
			if(index < 0 || report == null) return;
			using(SaveFileDialog dialog = new SaveFileDialog()) {
				dialog.Filter = index == 0 ? "HTML files (*.htm)|*.htm" : "Text files (*.txt)|*.txt";
				if(dialog.ShowDialog(this) == DialogResult.OK) {
					if(index == 0) report.ExportToHtml(dialog.FileName);
					else report.ExportToText(dialog.FileName);
				}
			}
			// Clearing lets the same format be picked again; the change event this raises finds
			// index -1 and returns.
			cmbExport.EditValue = null;
		}
	}
}
