/*
 * Builds the grid view's option objects and styles through overridable factory methods and tracks
 * its interaction state. Cell reads and writes on the auto-filter row go to each column's filter
 * instead of the data. The constructor creates the option objects once into readonly fields, while
 * the behavior, selection and view options, the view info and the handler come from overrides of
 * base-class factories. SetState repaints the owning control on every change. ShowCustomization
 * creates the customization form and the form's own FormClosed handler clears it, so
 * CustomizationForm is non-null only while the form is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Customization;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid {
	/// <summary>
	/// The view's state, option objects and the fields behind its properties. Every field starts
	/// at the DefaultValue of its property.
	/// </summary>
	public partial class GridView {
		int fixedLineWidth = 2, indicatorWidth = -1, columnPanelRowHeight = -1, rowSeparatorHeight = 0,
			footerPanelHeight = -1, rowHeight = -1, groupRowHeight = -1, previewLineCount = -1, previewFieldHandle = -1,
			defaultRelationIndex = 0, bestFitMaxRowCount = -1, leftCoord = 0;
		ScrollVisibility horzScrollVisibility = ScrollVisibility.Auto, vertScrollVisibility = ScrollVisibility.Auto;
		string groupFormat = "{0}: [#image]{1} {2}", childGridLevelName = "", vertScrollTipFieldName = "",
			previewFieldName = "", groupPanelText = "", newItemRowText = "";
		GroupFooterShowMode groupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
		Rectangle customizationFormBounds = Rectangle.Empty;
		CustomizationForm customizationForm;
		GridColumn fFocusedColumn;
		GridState state = GridState.Normal;
		readonly GroupSummarySortInfoCollection groupSummarySortInfo = new GroupSummarySortInfoCollection();
		readonly ViewStyles viewStyles;
		readonly GridOptionsHint _optionsHint;
		readonly GridOptionsDetail _optionsDetail;
		readonly GridOptionsCustomization _optionsCustomization;
		readonly GridOptionsNavigation _optionsNavigation;
		readonly GridOptionsMenu _optionsMenu;
		readonly GridOptionsPrint _optionsPrint;

		/// <summary>
		/// Options whose type a subclass may change come from virtual Create methods, while detail,
		/// navigation and menu options are always these fixed types. Because the calls happen in
		/// this constructor, an override runs before the subclass's own constructor body.
		/// </summary>
		public GridView() {
			this._optionsHint = CreateOptionsHint();
			this._optionsDetail = new GridOptionsDetail();
			this._optionsCustomization = CreateOptionsCustomization();
			this._optionsNavigation = new GridOptionsNavigation();
			this._optionsMenu = new GridOptionsMenu();
			this._optionsPrint = CreateOptionsPrint();
			this.viewStyles = CreateViewStyles();
			ListenOptions(_optionsDetail, _optionsCustomization);
		}
		protected override ViewBaseOptions CreateOptionsBehavior() { return new GridOptionsBehavior(); }
		protected override ViewBaseOptions CreateOptionsSelection() { return new GridOptionsSelection(); }
		protected override ColumnViewOptionsView CreateOptionsView() { return new GridOptionsView(); }
		protected virtual GridOptionsHint CreateOptionsHint() { return new GridOptionsHint(); }
		protected virtual GridOptionsCustomization CreateOptionsCustomization() { return new GridOptionsCustomization(); }
		protected virtual GridOptionsPrint CreateOptionsPrint() { return new GridOptionsPrint(); }
		protected virtual ViewStyles CreateViewStyles() { return new ViewStyles("HeaderPanel", "Row", "FocusedCell", "GroupPanel", "FooterPanel"); }
		protected override BaseViewInfo CreateViewInfo() { return new GridViewInfo(this); }
		protected override BaseViewHandler CreateHandler() { return new GridHandler(this); }
		[Browsable(false)]
		public new GridViewInfo ViewInfo { get { return base.ViewInfo as GridViewInfo; } }

		[Browsable(false)]
		public GridState State { get { return state; } }
		/// <summary>
		/// An unchanged state returns early, so no repaint is requested. Without a GridControl the
		/// state still changes but nothing is invalidated.
		/// </summary>
		protected internal virtual void SetState(GridState value) {
			if(State == value) return;
			state = value;
			if(GridControl != null) GridControl.Invalidate();
		}
		/// <summary>
		/// Leaving the editor always sets Normal, even if the state was something else such as
		/// ColumnSizing.
		/// </summary>
		protected override void SetEditingState(bool editing) { SetState(editing ? GridState.Editing : GridState.Normal); }
		protected internal override int HorzScrollOffset { get { return LeftCoord; } set { LeftCoord = value; } }
		/// <summary>
		/// After the base layout pass, an open customization form reloads its column list so that
		/// the list follows the new layout.
		/// </summary>
		public override void LayoutChanged() {
			base.LayoutChanged();
			if(CustomizationForm != null) CustomizationForm.ReloadColumns();
		}

		/// <summary>
		/// The auto-filter row's cell is edited only while the row is shown; data cells while
		/// the view is editable.
		/// </summary>
		protected override bool CanShowEditor(int rowHandle, GridColumn column) {
			// A null column never opens an editor, on any row.
			if(column == null) return false;
			// The auto-filter row is checked before the range test, so it is editable whenever
			// ShowAutoFilterRow is on, whatever Editable says.
			if(rowHandle == GridControl.AutoFilterRowHandle) return OptionsView.ShowAutoFilterRow;
			// With RowCount 10, handles 0 to 9 can edit. Handle 10 and any negative handle other
			// than the auto-filter row cannot.
			return OptionsBehavior.Editable && rowHandle >= 0 && rowHandle < RowCount;
		}
		/// <summary>
		/// The auto-filter row holds each column's filter value; a value set there becomes the
		/// column's filter.
		/// </summary>
		public override object GetRowCellValue(int rowHandle, GridColumn column) {
			// The auto-filter row shows the column's current filter value, not a data value.
			if(rowHandle == GridControl.AutoFilterRowHandle) return column.FilterInfo.Value;
			return base.GetRowCellValue(rowHandle, column);
		}
		public override void SetRowCellValue(int rowHandle, GridColumn column, object _value) {
			if(rowHandle == GridControl.AutoFilterRowHandle) {
				// The value becomes a new filter info through CreateFilterRowInfo, and nothing is
				// written to the data source.
				column.FilterInfo = CreateFilterRowInfo(column, _value);
				return;
			}
			base.SetRowCellValue(rowHandle, column, _value);
		}

		/// <summary>
		/// Opens the customization form at CustomizationFormBounds (a zero size keeps the form's
		/// own); closing it stores its bounds there.
		/// </summary>
		public virtual void ShowCustomization() {
			// Only one form exists at a time, so a call while it is open does nothing.
			if(CustomizationForm != null) return;
			customizationForm = new CustomizationForm(this);
			Rectangle r = CustomizationFormBounds;
			// An all-zero rectangle keeps the form's default placement and size. A stored
			// rectangle of (100, 50, 0, 300) takes the form's own width with height 300.
			if(!r.IsEmpty) {
				if(r.Width == 0) r.Width = customizationForm.Width;
				if(r.Height == 0) r.Height = customizationForm.Height;
				customizationForm.Bounds = r;
			}
			// The handler reads the bounds before clearing the field, so the next
			// ShowCustomization reopens the form where it was closed. Clearing the field is what
			// lets a new form be created.
			customizationForm.FormClosed += delegate(object sender, FormClosedEventArgs e) {
				Rectangle bounds = customizationForm.Bounds;
				customizationForm = null;
				CustomizationFormBounds = bounds;
			};
			customizationForm.Show();
		}
		public virtual void HideCustomization() {
			// Closing runs the FormClosed handler in ShowCustomization, which clears the field and
			// saves the bounds.
			if(CustomizationForm != null) CustomizationForm.Close();
		}
	}
}
