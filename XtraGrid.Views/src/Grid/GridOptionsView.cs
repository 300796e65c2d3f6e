/*
 * Stores the main grid view's display switches, each with a default, change notification and
 * layout-serialization attributes. Every setter ignores a value equal to the current one;
 * otherwise it stores the new value and calls OnChanged with the property name, old value and new
 * value. Assign copies all fields from another GridOptionsView inside a BeginUpdate/EndUpdate
 * pair, and ConvertFromFlags maps a ViewOptionsFlags bit set onto the same properties through
 * their setters. Derived option classes override single properties to lock them or change their
 * defaults.
 */
namespace DevExpress.XtraGrid.Views.Grid {
	using System;
	using System.ComponentModel;

	using DevExpress.Utils.Serializing;
	using DevExpress.Utils.Controls;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Repository;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
	using DevExpress.Data;
	using DevExpress.Utils.Menu;
	public class GridOptionsView : ColumnViewOptionsView {
		bool autoCalcPreviewLineCount;
		bool allowCellMerge;
		bool columnAutoWidth, rowAutoHeight,
			showChildrenInGroupPanel, showColumnHeaders, showDetailButtons, showFooter, showGroupedColumns, showGroupPanel,
			showHorzLines, showIndicator, showPreview, showVertLines;
		bool showAutoFilterRow;
		bool enableAppearanceEvenRow, enableAppearanceOddRow;
		NewItemRowPosition newItemRowPosition;
		GroupDrawMode groupDrawMode;

		/// <summary>
		/// These values agree with each property's DefaultValue attribute, which designers use to
		/// decide whether a value must be written out; changing one without the other makes that
		/// property persist wrongly. Column auto-width, headers, detail buttons, group panel, grid
		/// lines and indicator start on; everything else starts off, with no new-item row.
		/// </summary>
		public GridOptionsView() : base() {
			enableAppearanceEvenRow = enableAppearanceOddRow = false;
			this.allowCellMerge = false;
			this.autoCalcPreviewLineCount = false;
			this.columnAutoWidth = true;
			this.rowAutoHeight = this.showChildrenInGroupPanel = this.showFooter = this.showGroupedColumns = this.showPreview = false;
			this.showAutoFilterRow = false;
			this.groupDrawMode = GroupDrawMode.Default;
			this.newItemRowPosition = NewItemRowPosition.None;
			this.showColumnHeaders = this.showDetailButtons = this.showGroupPanel = this.showHorzLines = this.showIndicator = this.showVertLines = true;
		}

		[DefaultValue(GroupDrawMode.Default), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,GroupDrawMode")]
		public virtual GroupDrawMode GroupDrawMode {
			get { return groupDrawMode; }
			set {
				// The equality check stops repeated assignments of the same value from raising
				// OnChanged; prev is read before the store so the event carries the true old
				// value. Every setter below uses this same sequence.
				if(GroupDrawMode == value) return;
				GroupDrawMode prev = GroupDrawMode;
				this.groupDrawMode = value;
				OnChanged(new BaseOptionChangedEventArgs("GroupDrawMode",
					prev, GroupDrawMode));
			}
		}
		[DefaultValue(NewItemRowPosition.None), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,NewItemRowPosition")]
		public virtual NewItemRowPosition NewItemRowPosition {
			get { return newItemRowPosition; }
			set {
				if(NewItemRowPosition == value) return;
				NewItemRowPosition prev = NewItemRowPosition;
				this.newItemRowPosition = value;
				OnChanged(new BaseOptionChangedEventArgs("NewItemRowPosition",
					prev, NewItemRowPosition));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,AutoCalcPreviewLineCount")]
		public virtual bool AutoCalcPreviewLineCount {
			get { return autoCalcPreviewLineCount; }
			set {
				if(AutoCalcPreviewLineCount == value) return;
				bool prev = AutoCalcPreviewLineCount;
				this.autoCalcPreviewLineCount = value;
				OnChanged(new BaseOptionChangedEventArgs("AutoCalcPreviewLineCount",
					prev, AutoCalcPreviewLineCount));
			}
		}
		/// <summary>
		/// AdvBandedGridOptionsView overrides this only to give it a false default.
		/// </summary>
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ColumnAutoWidth")]
		public virtual bool ColumnAutoWidth {
			get { return columnAutoWidth; }
			set {
				if(ColumnAutoWidth == value) return;
				bool prev = ColumnAutoWidth;
				this.columnAutoWidth = value;
				OnChanged(new BaseOptionChangedEventArgs("ColumnAutoWidth",
					prev, ColumnAutoWidth));
			}
		}
		/// <summary>
		/// AdvBandedGridOptionsView overrides this to return false whatever is stored in the field.
		/// </summary>
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,AllowCellMerge")]
		public virtual bool AllowCellMerge {
			get { return allowCellMerge; }
			set {
				if (AllowCellMerge == value) return;
				bool prev = AllowCellMerge;
				this.allowCellMerge = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowCellMerge",
					prev, AllowCellMerge));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,RowAutoHeight")]
		public virtual bool RowAutoHeight {
			get { return rowAutoHeight; }
			set {
				if(RowAutoHeight == value) return;
				bool prev = RowAutoHeight;
				this.rowAutoHeight = value;
				OnChanged(new BaseOptionChangedEventArgs("RowAutoHeight",
					prev, RowAutoHeight));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowChildrenInGroupPanel")]
		public virtual bool ShowChildrenInGroupPanel {
			get { return showChildrenInGroupPanel; }
			set {
				if(ShowChildrenInGroupPanel == value) return;
				bool prev = ShowChildrenInGroupPanel;
				this.showChildrenInGroupPanel = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowChildrenInGroupPanel",
					prev, ShowChildrenInGroupPanel));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowColumnHeaders")]
		public virtual bool ShowColumnHeaders {
			get { return showColumnHeaders; }
			set {
				if(ShowColumnHeaders == value) return;
				bool prev = ShowColumnHeaders;
				this.showColumnHeaders = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowColumnHeaders",
					prev, ShowColumnHeaders));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowAutoFilterRow")]
		public virtual bool ShowAutoFilterRow {
			get { return showAutoFilterRow; }
			set {
				if(ShowAutoFilterRow == value) return;
				bool prev = ShowAutoFilterRow;
				this.showAutoFilterRow = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowAutoFilterRow",
					prev, ShowAutoFilterRow));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowDetailButtons")]
		public virtual bool ShowDetailButtons {
			get { return showDetailButtons; }
			set {
				if (ShowDetailButtons == value) return;
				bool prev = ShowDetailButtons;
				this.showDetailButtons = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowDetailButtons",
					prev, ShowDetailButtons));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowFooter")]
		public virtual bool ShowFooter {
			get { return showFooter; }
			set {
				if (ShowFooter == value) return;
				bool prev = ShowFooter;
				this.showFooter = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowFooter", prev, ShowFooter));
			}
		}
		/// <summary>
		/// BandedGridOptionsView overrides this to always report true, which also affects what
		/// Assign copies from such a source.
		/// </summary>
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowGroupedColumns")]
		public virtual bool ShowGroupedColumns {
			get { return showGroupedColumns; }
			set {
				if (ShowGroupedColumns == value) return;
				bool prev = ShowGroupedColumns;
				this.showGroupedColumns = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowGroupedColumns", prev, ShowGroupedColumns));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowGroupPanel")]
		public virtual bool ShowGroupPanel {
			get { return showGroupPanel; }
			set {
				if (ShowGroupPanel == value) return;
				bool prev = ShowGroupPanel;
				this.showGroupPanel = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowGroupPanel", prev, ShowGroupPanel));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowHorzLines")]
		public virtual bool ShowHorzLines {
			get { return showHorzLines; }
			set {
				if (ShowHorzLines == value) return;
				bool prev = ShowHorzLines;
				this.showHorzLines = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowHorzLines", prev, ShowHorzLines));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowIndicator")]
		public virtual bool ShowIndicator {
			get { return showIndicator; }
			set {
				if (ShowIndicator == value) return;
				bool prev = ShowIndicator;
				this.showIndicator = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowIndicator", prev, ShowIndicator));
			}
		}
		[Obsolete("Use the NewItemRowPosition property of the view's OptionsView object instead."),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowNewItemRow {
			// Any position other than None reads as true; for example Bottom gives true.
			get { return NewItemRowPosition != NewItemRowPosition.None; }
			// True always selects Bottom, even if another non-None position was set, and false
			// selects None; the NewItemRowPosition setter raises the notification and does nothing
			// when the position already equals the target.
			set { NewItemRowPosition = value ? NewItemRowPosition.Bottom : NewItemRowPosition.None; }
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowPreview")]
		public virtual bool ShowPreview {
			get { return showPreview; }
			set {
				if (ShowPreview == value) return;
				bool prev = ShowPreview;
				this.showPreview = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowPreview", prev, ShowPreview));
			}
		}
		[DefaultValue(true), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,ShowVertLines")]
		public virtual bool ShowVertLines {
			get { return showVertLines; }
			set {
				if (ShowVertLines == value) return;
				bool prev = ShowVertLines;
				this.showVertLines = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowVertLines", prev, ShowVertLines));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,EnableAppearanceOddRow")]
		public virtual bool EnableAppearanceOddRow {
			get { return enableAppearanceOddRow; }
			set {
				if(EnableAppearanceOddRow == value) return;
				bool prev = EnableAppearanceOddRow;
				this.enableAppearanceOddRow = value;
				OnChanged(new BaseOptionChangedEventArgs("EnableAppearanceOddRow",
					prev, EnableAppearanceOddRow));
			}
		}
		[DefaultValue(false), XtraSerializableProperty(), DXDescription("DevExpress.XtraGrid.Views.Grid.GridOptionsView,EnableAppearanceEvenRow")]
		public virtual bool EnableAppearanceEvenRow {
			get { return enableAppearanceEvenRow; }
			set {
				if(EnableAppearanceEvenRow == value) return;
				bool prev = EnableAppearanceEvenRow;
				this.enableAppearanceEvenRow = value;
				OnChanged(new BaseOptionChangedEventArgs("EnableAppearanceEvenRow",
					prev, EnableAppearanceEvenRow));
			}
		}

		/// <summary>
		/// Fields are written directly instead of through setters, so no per-property OnChanged
		/// fires during the copy; base.Assign runs inside the same BeginUpdate/EndUpdate bracket,
		/// so the inherited ShowFilterPanel copy falls within this update too.
		/// </summary>
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				GridOptionsView opt = options as GridOptionsView;
				// A source of another BaseOptions type stops after base.Assign and leaves the grid
				// fields unchanged; finally still runs EndUpdate.
				if(opt == null) return;

				// Values are read through the source's getters, so overrides in the source decide
				// what is copied: a BandedGridOptionsView source stores true in showGroupedColumns
				// even if its own field holds false, and an AdvBandedGridOptionsView source stores
				// false for allowCellMerge and rowAutoHeight.
				enableAppearanceEvenRow = opt.EnableAppearanceEvenRow;
				enableAppearanceOddRow = opt.EnableAppearanceOddRow;
				allowCellMerge = opt.AllowCellMerge;
				
				showAutoFilterRow = opt.ShowAutoFilterRow;
				autoCalcPreviewLineCount = opt.AutoCalcPreviewLineCount;
				columnAutoWidth = opt.ColumnAutoWidth;
				rowAutoHeight = opt.RowAutoHeight;
				showChildrenInGroupPanel = opt.ShowChildrenInGroupPanel;
				showColumnHeaders = opt.ShowColumnHeaders;
				showDetailButtons = opt.ShowDetailButtons;
				showFooter = opt.ShowFooter;
				showGroupedColumns = opt.ShowGroupedColumns;
				showGroupPanel = opt.ShowGroupPanel;
				showHorzLines = opt.ShowHorzLines;
				showIndicator = opt.ShowIndicator;
				showPreview = opt.ShowPreview;
				showVertLines = opt.ShowVertLines;

				newItemRowPosition = opt.NewItemRowPosition;
				groupDrawMode = opt.GroupDrawMode;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Each option goes through its public setter with no BeginUpdate around it, so every
		/// property whose value changes raises its own OnChanged in the order listed, and unchanged
		/// ones stay silent. A missing bit switches its option off. Options with no bit here,
		/// namely cell merging, row auto height, the auto filter row, odd and even row appearance
		/// and the group drawing mode, keep their current values.
		/// </summary>
		internal void ConvertFromFlags(ViewOptionsFlags flags) {
			// For example, flags holding only ShowFooter and ShowIndicator leave those two true
			// and every other option set here false, with NewItemRowPosition at None.
			AutoCalcPreviewLineCount = (flags & ViewOptionsFlags.AutoCalcPreviewLineCount) != 0;
			ColumnAutoWidth = (flags & ViewOptionsFlags.AutoWidth) != 0;
			ShowChildrenInGroupPanel = (flags & ViewOptionsFlags.ShowChildrenInGroupPanel) != 0;
			ShowColumnHeaders = (flags & ViewOptionsFlags.ShowColumns) != 0;
			ShowDetailButtons = (flags & ViewOptionsFlags.ShowDetailButtons) != 0;
			// This is the inherited ColumnViewOptionsView property, so the flags also control the
			// filter panel.
			ShowFilterPanel = (flags & ViewOptionsFlags.ShowFilterPanel) != 0;
			ShowFooter = (flags & ViewOptionsFlags.ShowFooter) != 0;
			ShowGroupedColumns = (flags & ViewOptionsFlags.ShowGroupedColumns) != 0;
			ShowGroupPanel = (flags & ViewOptionsFlags.ShowGroupPanel) != 0;
			ShowHorzLines = (flags & ViewOptionsFlags.ShowHorzLines) != 0;
			ShowIndicator = (flags & ViewOptionsFlags.ShowIndicator) != 0;
			// The single ShowNewItemRow bit can only express Bottom or None, the same mapping as
			// the obsolete ShowNewItemRow property.
			NewItemRowPosition = (flags & ViewOptionsFlags.ShowNewItemRow) != 0 ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
			ShowPreview = (flags & ViewOptionsFlags.ShowPreview) != 0;
			ShowVertLines = (flags & ViewOptionsFlags.ShowVertLines) != 0;
		}

	}
}
