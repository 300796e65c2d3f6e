/*
 * Exposes a grid view's option groups for serialization, layout properties that clamp their input,
 * customization form bounds, focus and scroll state, and auto filter row criteria. Most setters
 * normalize the value first, return early when nothing changed and only then call LayoutChanged,
 * so redundant assignments cost no relayout. The obsolete flag properties read back as None and
 * forward their bits to the Options objects only while IsLoading is true. Editor-sensitive setters
 * such as FocusedColumn and LeftCoord call CloseEditor before changing state. CreateFilterRowInfo
 * turns a value typed in the auto filter row into a criteria string plus a caption-based display
 * text.
 */
using System;
using DevExpress.Accessibility;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Summary;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Printing;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;	
using DevExpress.XtraGrid.Views.Filter;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.Customization;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid {
	public partial class GridView : ColumnView, IGridDesignTime, IDataControllerRelationSupport, IDataControllerValidationSupport, DevExpress.Accessibility.IAccessibleGrid {
		#region Serialization Support
		/// <summary>
		/// Found by the ShouldSerialize&lt;PropertyName&gt; naming convention of
		/// System.ComponentModel. The decision is delegated to the options object, which gets this
		/// view as context; the other ShouldSerializeOptions* methods below work the same way.
		/// </summary>
		internal bool ShouldSerializeOptionsBehavior() {
			return OptionsBehavior.ShouldSerializeCore(this);
		}
		[DevExpress.Utils.Serializing.XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue), 
		Category("Options"),
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,OptionsBehavior"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new GridOptionsBehavior OptionsBehavior {
			// Hides the base property with the grid-specific type. Because of the "as" cast, it
			// yields null if the base holds an options object of another type.
			get { return base.OptionsBehavior as GridOptionsBehavior; }
		}
		private bool ShouldSerializeOptionsHint() {
			return OptionsHint.ShouldSerializeCore(this);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Options"),
		DevExpress.Utils.Serializing.XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,OptionsHint")]
		public GridOptionsHint OptionsHint { get { return _optionsHint; } }
		private bool ShouldSerializeOptionsDetail() {
			return OptionsDetail.ShouldSerializeCore(this);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Options"),
		DevExpress.Utils.Serializing.XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,OptionsDetail")]
		public GridOptionsDetail OptionsDetail { get { return _optionsDetail; } }
		private bool ShouldSerializeOptionsCustomization() {
			return OptionsCustomization.ShouldSerializeCore(this);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Options"),
		DevExpress.Utils.Serializing.XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,OptionsCustomization")]
		public GridOptionsCustomization OptionsCustomization { get { return _optionsCustomization; } }
		private bool ShouldSerializeOptionsNavigation() {
			return OptionsNavigation.ShouldSerializeCore(this);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Options"),
		DevExpress.Utils.Serializing.XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,OptionsNavigation")]
		public GridOptionsNavigation OptionsNavigation { get { return _optionsNavigation; } }
		private bool ShouldSerializeOptionsSelection() {
			return OptionsSelection.ShouldSerializeCore(this);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Options"),
		DevExpress.Utils.Serializing.XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,OptionsSelection")]
		public new GridOptionsSelection OptionsSelection { get { return base.OptionsSelection as GridOptionsSelection; } }
		private bool ShouldSerializeOptionsView() {
			return OptionsView.ShouldSerializeCore(this);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Options"),
		DevExpress.Utils.Serializing.XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DevExpress.Utils.Serializing.XtraSerializablePropertyId(4),
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,OptionsView")]
		public new GridOptionsView OptionsView { get { return base.OptionsView as GridOptionsView; } }
		private bool ShouldSerializeOptionsMenu() {
			return OptionsMenu.ShouldSerializeCore(this);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Options"),
		DevExpress.Utils.Serializing.XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,OptionsMenu")]
		public GridOptionsMenu OptionsMenu { get { return _optionsMenu; } }
		private bool ShouldSerializeOptionsPrint() {
			return OptionsPrint.ShouldSerializeCore(this);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Options"),
		DevExpress.Utils.Serializing.XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,OptionsPrint")]
		public GridOptionsPrint OptionsPrint { get { return _optionsPrint; } }
		#endregion
		#region Appearance
		[Category("Appearance"), DefaultValue(2),  XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,FixedLineWidth")]
		public virtual int FixedLineWidth {
			get { return fixedLineWidth; }
			// Clamps to the range 1..12 before comparing, so 0 is stored as 1 and 20 as 12.
			// Assigning the current width returns before LayoutChanged.
			set {
				if(value < 1) value = 1;
				if(value > 12) value = 12;
				if(FixedLineWidth == value) return;
				fixedLineWidth = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(-1),  XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,IndicatorWidth")]
		public virtual int IndicatorWidth {
			get { return indicatorWidth; }
			set {
				// Any value below 4 collapses to the default -1, so 3 becomes -1 while 4 and 10
				// are kept as given.
				if(value < 4) value = -1;
				if(IndicatorWidth == value) return;
				indicatorWidth = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(-1),  XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,ColumnPanelRowHeight")]
		public virtual int ColumnPanelRowHeight {
			get { return columnPanelRowHeight; }
			set {
				// Values below -1 are raised to -1; 0 and positive heights are stored unchanged.
				if(value < -1) value = -1;
				if(ColumnPanelRowHeight == value) return;
				columnPanelRowHeight = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(0),  XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,RowSeparatorHeight")]
		public virtual int RowSeparatorHeight {
			get { return rowSeparatorHeight; }
			set {
				// Clamped to 0..100, so -5 becomes 0 and 150 becomes 100.
				if(value < 0) value = 0;
				if(value > 100) value = 100;
				if(RowSeparatorHeight == value) return;
				rowSeparatorHeight = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(-1),  XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,FooterPanelHeight")]
		public virtual int FooterPanelHeight {
			get { return footerPanelHeight; }
			set {
				// Like ColumnPanelRowHeight, only values below -1 are coerced, to -1.
				if(value < -1) value = -1;
				if(FooterPanelHeight == value) return;
				footerPanelHeight = value;
				LayoutChanged();
			}
		}
		[Category("Behavior"), DefaultValue(DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto),  XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,HorzScrollVisibility")]
		public DevExpress.XtraGrid.Views.Base.ScrollVisibility HorzScrollVisibility {
			get { return horzScrollVisibility; }
			set {
				// Only a real change triggers LayoutChanged; the same holds for
				// VertScrollVisibility below.
				if(HorzScrollVisibility == value) return;
				horzScrollVisibility = value;
				LayoutChanged();
			}
		}
		[Category("Behavior"), DefaultValue(DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto), XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,VertScrollVisibility")]
		public DevExpress.XtraGrid.Views.Base.ScrollVisibility VertScrollVisibility {
			get { return vertScrollVisibility; }
			set {
				if(VertScrollVisibility == value) return;
				vertScrollVisibility = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(-1),  XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,RowHeight")]
		public int RowHeight {
			get { return rowHeight; }
			set {
				// Every negative value maps to -1 while 0 is kept, so -7 and -1 both store -1.
				if(value < 0) value = -1;
				if(RowHeight == value) return;
				rowHeight = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(-1),  XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,GroupRowHeight")]
		public int GroupRowHeight {
			get { return groupRowHeight; }
			set {
				// Negative values become -1, values above 100 become 100, and 0 passes through
				// unchanged.
				if(value < 0) value = -1;
				if(value > 100) value = 100;
				if(GroupRowHeight == value) return;
				groupRowHeight = value;
				LayoutChanged();
			}
		}
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable(EditorBrowsableState.Never), Obsolete("The Customization form can be resized at runtime. Use the CustomizationFormBounds property to specify the size of the form, in pixels.")]
		public int CustomizationRowCount {
			// Kept only so old code still compiles. It always reads 7 and the setter ignores its
			// value.
			get { return 7; }
			set { }
		}
		[Category("Appearance"), DefaultValue("{0}: [#image]{1} {2}"), XtraSerializableProperty
		, DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,GroupFormat"), Localizable(true)]
		public string GroupFormat {
			get { return groupFormat; }
			// No null check, unlike the field-name properties, so null is stored as given and
			// passed on to LayoutChanged.
			set {
				if(GroupFormat == value) return;
				groupFormat = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(""),  XtraSerializableProperty, Localizable(true),
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,ChildGridLevelName")]
		public string ChildGridLevelName {
			get { return childGridLevelName; }
			set {
				if(ChildGridLevelName == value) return;
				childGridLevelName = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(""), Localizable(true), XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,VertScrollTipFieldName"),
		TypeConverter("DevExpress.XtraGrid.TypeConverters.FieldNameTypeConverter, DevExpress.XtraGrid3.Design")]
		public string VertScrollTipFieldName { 
			get { return vertScrollTipFieldName; }
			set {
				// Null is normalized to "", which keeps the DefaultValue("") comparison
				// meaningful. Unlike its neighbours, this setter does not call LayoutChanged.
				if(value == null) value = "";
				if(VertScrollTipFieldName == value) return;
				vertScrollTipFieldName = value;
			}
		}
		[Category("Appearance"), DefaultValue(""), Localizable(true), 
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,PreviewFieldName"),
		XtraSerializableProperty, TypeConverter("DevExpress.XtraGrid.TypeConverters.FieldNameTypeConverter, DevExpress.XtraGrid3.Design")]
		public string PreviewFieldName { 
			get { return previewFieldName; }
			set {
				// Null is treated as "", the same as VertScrollTipFieldName.
				if(value == null) value = "";
				if(PreviewFieldName == value) return;
				previewFieldName = value;
				// The field handle is reset to -1 whenever the name changes, so no handle obtained
				// for the previous name survives.
				previewFieldHandle = -1;
				LayoutChanged();
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DevExpress.XtraGrid.Columns.GroupSummarySortInfoCollection GroupSummarySortInfo {
			get { return groupSummarySortInfo; } 
		}
		[Category("Appearance"), DefaultValue(""), Localizable(true), XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,GroupPanelText")]
		public string GroupPanelText {
			get { return groupPanelText; }
			set {
				if(GroupPanelText == value) return;
				groupPanelText = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(""), Localizable(true), XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,NewItemRowText")]
		public string NewItemRowText {
			get { return newItemRowText; }
			set {
				if(NewItemRowText == value) return;
				newItemRowText = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(GroupFooterShowMode.VisibleIfExpanded), XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,GroupFooterShowMode")]
		public GroupFooterShowMode GroupFooterShowMode {
			get { return groupFooterShowMode; } 
			set {
				if(value == GroupFooterShowMode) return;
				groupFooterShowMode = value;
				LayoutChanged();
			}
		}
		[Category("Appearance"), DefaultValue(-1),  XtraSerializableProperty,
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,PreviewLineCount")]
		public int PreviewLineCount {
			get { return previewLineCount; }
			set {
				// Any count below 1, including 0, becomes -1. The comparison uses the field
				// directly, with the same effect as the property-based checks elsewhere.
				if(value < 1) value = -1;
				if(previewLineCount != value) {
					previewLineCount = value;
					LayoutChanged();
				}
			}
		}
		#endregion
		#region Behavior
		/// <summary>
		/// The bounds are written only when they are non-empty, which matches the setter's use of
		/// Rectangle.Empty as "no stored bounds".
		/// </summary>
		bool ShouldSerializeCustomizationFormBounds() { return !CustomizationFormBounds.IsEmpty; }
		[Browsable(false), XtraSerializableProperty]
		public Rectangle CustomizationFormBounds {
			get { return customizationFormBounds; }
			set {
				// A non-empty rectangle is normalized first. A width under 200 or a height under
				// 100 is stored as 0, and the location is adjusted for a minimum size of at least
				// 200x100. For example, (50,50,150,80) becomes width 0 and height 0, with minSize
				// 200x100 passed to CalcLocation.
				if(value != Rectangle.Empty) {
					Size minSize = value.Size;
					if(value.Width < 200) value.Width = 0;
					if(value.Height < 100) value.Height = 0;
					minSize.Width = Math.Max(200, value.Width);
					minSize.Height = Math.Max(100, value.Height);
					value.Location = ControlUtils.CalcLocation(value.Location, value.Location, minSize);
				}
				// The comparison is made after normalization, so two inputs that normalize to the
				// same rectangle do not reapply bounds to the form.
				if(CustomizationFormBounds == value) return;
				customizationFormBounds = value;
				// Applied only to a form that exists now. Zero dimensions are filled from the
				// form's current size on this local copy only, so the stored field keeps its
				// zeros.
				if(CustomizationForm != null && !value.IsEmpty) {
					if(value.Width == 0) value.Width = CustomizationForm.Bounds.Width;
					if(value.Height == 0) value.Height = CustomizationForm.Bounds.Height;
					CustomizationForm.Bounds = value;
				}
			}
		}
		[Browsable(false)]
		public CustomizationForm CustomizationForm { get { return customizationForm; } }
		[DefaultValue(0), 
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,DefaultRelationIndex"),
		Category("Behavior")]
		public virtual int DefaultRelationIndex {
			get { return defaultRelationIndex; }
			set {
				// Negative indexes are raised to 0, which is also the default.
				if(value < 0) value = 0;
				if(DefaultRelationIndex == value) return;
				defaultRelationIndex = value;
				LayoutChanged();
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object EditingValue {
			get {
				// Returns null unless the view is in the Editing state and an editor is active.
				// The setter forwards to the base without that check.
				if(!IsEditing || ActiveEditor == null) return null;
				return base.EditingValue;
			}
			set {
				base.EditingValue = value;
			} 
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override GridColumn FocusedColumn { 
			get { return fFocusedColumn; } 
			set {
				// The order matters. The editor is closed while fFocusedColumn still names the old
				// column, and only then is the field switched. Both cells are updated, and the
				// change event comes last with the old and new columns.
				if(FocusedColumn == value) return;
				GridColumn old = fFocusedColumn;
				CloseEditor();
				fFocusedColumn = value;
				if(value != null) MakeColumnVisible(value);
				// The old column's cell is refreshed only if that column still belongs to a view,
				// so a column removed from the view is skipped.
				if(old != null && old.View != null)
					UpdateCellViewInfo(FocusedRowHandle, old, BaseViewInfo.EmptyPoint);
				UpdateCellViewInfo(FocusedRowHandle, fFocusedColumn, BaseViewInfo.EmptyPoint);
				DoFocusedColumnChanged(old, FocusedColumn);
			}   
		}
		[Browsable(false)]
		public bool IsShowDetailButtons { get { return OptionsDetail.EnableMasterViewMode && OptionsView.ShowDetailButtons && GetDetailInfo(InvalidRowHandle, true) != null; } }
		#endregion
		#region Designer Support
		[Browsable(false)]
		public virtual int LevelIndent { 
			get {
				// Without ViewInfo a fixed 14 is used. Otherwise the indent is the plus/minus
				// button width plus 8, so a 9-pixel button gives 17.
				if(ViewInfo == null) return 14;
				return ViewInfo.PlusMinusButtonSize.Width + 8;
			}
		}
		[Browsable(false)]
		public virtual int PreviewIndent { get { return 20; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Obsolete("You must use the OptionsBehavior, OptionsNavigation, OptionsDetail, OptionsSelection, OptionsCustomization properties instead")]
		public BehaviorOptionsFlags BehaviorOptions {
			get { return BehaviorOptionsFlags.None; }
			set {
				// The getter always reports None. Assignments take effect only during loading,
				// where one flag set is split across several options objects; RowAutoHeight and
				// MultiSelect are read directly from their bits. Outside loading the value is
				// discarded.
				if(IsLoading) {
					OptionsBehavior.ConvertFromFlags(value);
					OptionsView.RowAutoHeight = (value & DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.RowAutoHeight) != 0;
					OptionsSelection.MultiSelect = (value & DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.MultiSelect) != 0;
					OptionsDetail.ConvertFromFlags(value);  
					OptionsNavigation.ConvertFromFlags(value);
					OptionsCustomization.ConvertFromFlags(value);
				}
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), 
		Obsolete("You must use the OptionsPrint property instead")]
		public PrintOptionsFlags PrintOptions {
			get { return PrintOptionsFlags.None; }
			// Same load-only conversion as BehaviorOptions; the obsolete ViewOptions and
			// MenuOptions below work the same way.
			set { if(IsLoading) OptionsPrint.ConvertFromFlags(value); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false), Obsolete("You must use the OptionsView property instead")]
		public ViewOptionsFlags ViewOptions {
			get { return ViewOptionsFlags.None; }
			set { if(IsLoading) OptionsView.ConvertFromFlags(value); }
		}
		[Browsable(false), Obsolete("You must use the OptionsMenu property instead")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MenuOptionsFlags MenuOptions {
			get { return MenuOptionsFlags.None; }
			set { if(IsLoading) OptionsMenu.ConvertFromFlags(value); }
		}
		[Category("Appearance"), Editor("DevExpress.XtraGrid.Utils.GridStylesEditor, DevExpress.XtraGrid3.Design", typeof(UITypeEditor)), Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public override ViewStyles ViewStyles { get { return viewStyles; } }
		#endregion
		#region BestFit
		[DefaultValue(-1), XtraSerializableProperty, Category("Behavior"), 
		DXDescription("DevExpress.XtraGrid.Views.Grid.GridView,BestFitMaxRowCount")]
		public int BestFitMaxRowCount {
			get { return bestFitMaxRowCount; }
			set {
				// Negatives become -1. There is no equality check or LayoutChanged call, so a
				// change has no immediate layout effect here.
				if(value < 0) value = -1;
				bestFitMaxRowCount = value;
			}
		}
		#endregion
		#region State
		[Browsable(false)]
		public override bool IsDefaultState { get { return State == GridState.Normal; } }
		[Browsable(false)]
		public override bool IsDraggingState {
			get { 
				// Only ColumnDragging counts as dragging for this view.
				if(State == GridState.ColumnDragging) return true;
				return false;
			}
		}
		[Browsable(false)]
		public override bool IsSizingState {
			// Column, row-detail and row sizing are the three states reported as sizing.
			get { return State == GridState.ColumnSizing || State == GridState.RowDetailSizing || State == GridState.RowSizing; }
		}
		[Browsable(false)]
		public override bool IsEditing {
			get { return State == GridState.Editing; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int LeftCoord { 
			get { 
				// With ColumnAutoWidth on, columns never scroll horizontally, so the getter
				// reports 0 whatever the field holds.
				if(OptionsView.ColumnAutoWidth) return 0;
				return leftCoord;
			}
			set {
				// The upper limit is the horizontal scroll range minus the column panel width.
				// With a range of 1000 and a panel of 600, 500 is cut to 400. If the range is
				// smaller than the panel, the limit is negative and the next line then sets 0.
				// This step dereferences ViewInfo, so ViewInfo must exist whenever LeftCoord is
				// assigned.
				if(value > CalcHScrollRange() - this.ViewInfo.ViewRects.ColumnPanelWidth)
					value = CalcHScrollRange() - this.ViewInfo.ViewRects.ColumnPanelWidth;
				if(value < 0 || OptionsView.ColumnAutoWidth) value = 0;
				if(LeftCoord != value) {
					// The editor is closed before the offset moves; DoLeftCoordChanged then runs
					// with the new value already stored.
					CloseEditor();
					leftCoord = value;
					DoLeftCoordChanged();
				}
			}
		}
		[Browsable(false)]
		public DevExpress.XtraGrid.Columns.GridColumn PressedColumn {
			get { 
				// A pressed column exists only in the ColumnDown state. It is taken from the hit
				// info the handler recorded at mouse-down.
				if(State == GridState.ColumnDown) 
					return ((GridHandler)Handler).DownPointHitInfo.Column;
				return null;
			}
		}
		#endregion
		#region protected
		private DevExpress.XtraGrid.Columns.ColumnFilterInfo CreateFilterRowInfo(GridColumn column, object _value) {
			string sValue = (_value == null) ? null : _value.ToString();
			// A null value or one whose text is empty returns ColumnFilterInfo.Empty, so an empty
			// cell produces no criteria.
			if(_value == null || sValue == String.Empty) return DevExpress.XtraGrid.Columns.ColumnFilterInfo.Empty;
			// The editor configured for the auto filter row cell of this column decides the
			// comparison kind below.
			RepositoryItem editor = GetRowCellRepositoryItem(GridControl.AutoFilterRowHandle, column);
			DevExpress.XtraGrid.Columns.AutoFilterCondition condition = column.OptionsFilter.AutoFilterCondition;
			// The Default condition resolves to Like, which is prefix matching on the text.
			if(condition == DevExpress.XtraGrid.Columns.AutoFilterCondition.Default) condition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
			// Values from check, date, lookup and image combo editors are compared with Equals,
			// since partial matching of their text form does not apply.
			if(editor is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit || 
				editor is DevExpress.XtraEditors.Repository.RepositoryItemDateEdit ||
				editor is DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ||
				editor is DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox)
				condition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Equals;
			// The DisplayText filter mode wins over everything above, including the editor-based
			// Equals, and forces Like.
			if(column.GetFilterMode() == ColumnFilterMode.DisplayText) {
				condition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
			}
			CriteriaOperator op;
			// Equals compares the field with the original object. Like compares the text plus a
			// trailing % wildcard, so "Sm" becomes "Sm%" and matches values starting with Sm.
			if(condition == DevExpress.XtraGrid.Columns.AutoFilterCondition.Equals)
				op = new BinaryOperator(column.FieldName, _value, BinaryOperatorType.Equal);
			else
				op = new BinaryOperator(column.FieldName, sValue + "%", BinaryOperatorType.Like);
			// The criteria travels as its string form; the raw value is also kept in the
			// ColumnFilterInfo below.
			string filterString = op.ToString();
			return new DevExpress.XtraGrid.Columns.ColumnFilterInfo(filterString, GetAutoFilterDisplayText(column, _value, condition), _value,
				ColumnFilterType.AutoFilter);
		}
		string GetAutoFilterDisplayText(GridColumn column, object _value, DevExpress.XtraGrid.Columns.AutoFilterCondition condition) {
			// The value is shown using the column's filter display text, and the condition as "="
			// or "~". For a column captioned Name whose display text is Sm, Like yields "[Name] ~
			// 'Sm'" and Equals yields "[Name] = 'Sm'".
			string val = GetFilterDisplayTextByColumn(column, _value);
			string text = String.Format("{0} '{1}'", condition == DevExpress.XtraGrid.Columns.AutoFilterCondition.Equals ? "=" : "~", val);
			return String.Format("[{0}] {1}", column.Caption, text);
		}
		#endregion
	}
}
