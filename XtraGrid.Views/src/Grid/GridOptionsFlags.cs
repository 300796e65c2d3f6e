/*
 * Declares the flag words used to turn stored settings into the option objects. It also declares
 * small enums for group drawing, new-item row placement, group footer visibility and the view's
 * interaction state. Each [Flags] member owns its own bit, so one word can carry several settings,
 * for example AllowSort | MultiSelect = 0x8 | 0x20 = 0x28. The ConvertFromFlags methods test each
 * setting with a mask.
 */
namespace DevExpress.XtraGrid.Views.Grid {
	using System;

	/// <summary>
	/// Old flag-style settings, read only while a stored layout loads.
	/// </summary>
	[Flags]
	public enum BehaviorOptionsFlags {
		None = 0, AllowFilter = 0x1, AllowGroup = 0x2, AllowRowSizing = 0x4, AllowSort = 0x8,
		RowAutoHeight = 0x10, MultiSelect = 0x20, Editable = 0x40, AutoExpandAllGroups = 0x80,
		EnableMasterViewMode = 0x100, AutoMoveRowFocus = 0x200, UseTabKey = 0x400
	}
	[Flags]
	public enum PrintOptionsFlags {
		None = 0, AutoWidth = 0x1, ExpandAllDetails = 0x2, ExpandAllGroups = 0x4, PrintDetails = 0x8,
		PrintFilterInfo = 0x10, PrintFooter = 0x20, PrintGroupFooter = 0x40, PrintHeader = 0x80,
		PrintHorzLines = 0x100, PrintPreview = 0x200, PrintVertLines = 0x400, UsePrintStyles = 0x800
	}
	[Flags]
	public enum ViewOptionsFlags {
		None = 0, AutoCalcPreviewLineCount = 0x1, AutoWidth = 0x2, ShowChildrenInGroupPanel = 0x4,
		ShowColumns = 0x8, ShowDetailButtons = 0x10, ShowFilterPanel = 0x20, ShowFooter = 0x40,
		ShowGroupedColumns = 0x80, ShowGroupPanel = 0x100, ShowHorzLines = 0x200, ShowIndicator = 0x400,
		ShowNewItemRow = 0x800, ShowPreview = 0x1000, ShowVertLines = 0x2000
	}
	[Flags]
	public enum MenuOptionsFlags { None = 0, EnableColumnMenu = 0x1, EnableFooterMenu = 0x2 }

	public enum GroupDrawMode { Default }
	public enum NewItemRowPosition { None, Top, Bottom }
	public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
	/// <summary>
	/// GridState is what GridView.SetState stores, and GridView's editing switch toggles only
	/// between Editing and Normal.
	/// </summary>
	public enum GridState { Normal, Editing, ColumnDown, ColumnDragging, ColumnSizing, RowSizing, RowDetailSizing }
}
