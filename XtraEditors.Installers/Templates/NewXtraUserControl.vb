' Empty user control deriving from XtraUserControl, named by the template's item-name
' substitution.
Imports DevExpress.XtraEditors

Public Class [!output SAFE_ITEM_NAME]
	Inherits XtraUserControl

End Class
