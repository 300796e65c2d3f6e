/*
 * Demo page that shows a master-detail report inside the shared preview control. The
 * three-argument constructor passes caption, image index and group to the base class, then sets
 * the description text. The designer setup resizes the settings panel and moves the edit and
 * export combo boxes. CreateReport supplies the report object.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using XtraReportsDemos;
using DevExpress.XtraReports.Wizards;

namespace XtraReportsDemos.MasterDetail {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Unlike the parameterless constructor, this one also assigns fDescription after layout
		/// setup.
		/// </summary>
		public PreviewControl(string caption,int fImageIndex,string fGroup):base(caption,fImageIndex,fGroup) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			fDescription="This example demonstrates a quick and easy way of creating a master-detail report without using subreports. Instead, it uses DetailReportBand objects. \r\nThe outputted report built from the Northwind database consists of three levels of information on products and their suppliers with the product orders grouped by their prices. This information is perfectly presented using special even and odd styles.";
		}		
		public PreviewControl() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		 /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Owned components are released only when disposing is true, but base.Dispose runs in
			// both cases.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		protected override XtraReport CreateReport(){
			// Each call builds a new Report, so no report state carries over between calls.
			return new Report();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.pnlSettings.SuspendLayout();
			this.cmbExport.Properties.BeginInit();
			this.cmbEdit.Properties.BeginInit();
			this.SuspendLayout();
			// 
			// pnlSettings
			// 
			this.pnlSettings.Size = new System.Drawing.Size(700, 36);
			// 
			// cmbExport
			// 
			this.cmbExport.Location = new System.Drawing.Point(596, 8);
			// 
			// cmbEdit
			// 
			this.cmbEdit.Location = new System.Drawing.Point(516, 8);
			// 
			// MasterDetailControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlSettings});
			this.Name = "MasterDetailControl";
			this.pnlSettings.ResumeLayout(false);
			this.cmbExport.Properties.EndInit();
			this.cmbEdit.Properties.EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
