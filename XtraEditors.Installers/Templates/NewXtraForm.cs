/*
 * Declares an empty form class deriving from XtraForm.
 */
using System;
using DevExpress.XtraEditors;

namespace [!output SAFE_NAMESPACE_NAME] {
	public class [!output SAFE_ITEM_NAME] : XtraForm {
		public [!output SAFE_ITEM_NAME]() {
		}
	}
}
