' Empty report class deriving from XtraReport, named by the template's item-name substitution.
Imports DevExpress.XtraReports.UI

Public Class [!output SAFE_ITEM_NAME]
	Inherits XtraReport

End Class
