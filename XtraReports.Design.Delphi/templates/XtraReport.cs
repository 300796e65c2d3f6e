/*
 * Template for a new report class whose [!...] markers are filled in when the item is added. The
 * report owns a component container and disposes it with itself.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraReports.UI;

namespace [!output SAFE_NAMESPACE_NAME]
{
	public class [!UserControlName] : DevExpress.XtraReports.UI.XtraReport
	{
		private Container components = null;

		public [!UserControlName]()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
