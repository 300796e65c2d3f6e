' Empty form class deriving from XtraForm, named by the template's item-name substitution.
Imports DevExpress.XtraEditors

Public Class [!output SAFE_ITEM_NAME]
	Inherits XtraForm

End Class
