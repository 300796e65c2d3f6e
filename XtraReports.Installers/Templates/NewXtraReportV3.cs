/*
 * Template for an empty report class whose markers take the namespace and item name.
 */
using System;
using DevExpress.XtraReports.UI;

namespace [!output SAFE_NAMESPACE_NAME] {
	public class [!output SAFE_ITEM_NAME] : XtraReport {
		public [!output SAFE_ITEM_NAME]() {
		}
	}
}
