// Stand-in for the grid engine: the base of the column views. It holds the columns, the focused
// cell and its in-place editor, the rows of the grid's data source, the layout (view info) and
// the input handler.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base {
	public enum ScrollVisibility { Never, Auto, Always }

	/// <summary>
	/// The named appearances of a view.
	/// </summary>
	public class ViewStyles : Dictionary<string, AppearanceObject> {
		public ViewStyles(params string[] names) {
			foreach(string name in names) Add(name, new AppearanceObject());
		}
	}

	public class FocusedColumnChangedEventArgs : EventArgs {
		public FocusedColumnChangedEventArgs(GridColumn prev, GridColumn focused) { PrevFocusedColumn = prev; FocusedColumn = focused; }
		public GridColumn PrevFocusedColumn { get; private set; }
		public GridColumn FocusedColumn { get; private set; }
	}

	/// <summary>
	/// Turns the grid control's mouse and key input into view actions.
	/// </summary>
	public abstract class BaseViewHandler {
		readonly ColumnView view;
		protected BaseViewHandler(ColumnView view) { this.view = view; }
		public ColumnView View { get { return view; } }
		public virtual void OnMouseDown(MouseEventArgs e) { }
		public virtual void OnMouseMove(MouseEventArgs e) { }
		public virtual void OnMouseUp(MouseEventArgs e) { }
		public virtual bool OnKeyDown(KeyEventArgs e) { return false; }
	}

	public abstract class ColumnView : Component, ISupportInitialize {
		public const int InvalidRowHandle = GridControl.InvalidRowHandle;
		readonly GridColumnCollection columns;
		readonly RepositoryItem defaultEditor = new RepositoryItem();
		readonly ViewBaseOptions optionsBehavior, optionsSelection;
		readonly ColumnViewOptionsView optionsView;
		GridControl gridControl;
		BaseViewInfo viewInfo;
		BaseViewHandler handler;
		BaseEdit activeEditor;
		int initCount, focusedRowHandle;

		protected ColumnView() {
			this.columns = new GridColumnCollection(this);
			this.optionsBehavior = CreateOptionsBehavior();
			this.optionsSelection = CreateOptionsSelection();
			this.optionsView = CreateOptionsView();
			ListenOptions(optionsBehavior, optionsSelection, optionsView);
		}
		protected abstract ViewBaseOptions CreateOptionsBehavior();
		protected abstract ViewBaseOptions CreateOptionsSelection();
		protected abstract ColumnViewOptionsView CreateOptionsView();
		protected abstract BaseViewInfo CreateViewInfo();
		protected abstract BaseViewHandler CreateHandler();
		/// <summary>
		/// Any change of these options redoes the layout.
		/// </summary>
		protected void ListenOptions(params ViewBaseOptions[] options) {
			foreach(ViewBaseOptions opt in options) opt.Changed += delegate { LayoutChanged(); };
		}

		public ViewBaseOptions OptionsBehavior { get { return optionsBehavior; } }
		public ViewBaseOptions OptionsSelection { get { return optionsSelection; } }
		public ColumnViewOptionsView OptionsView { get { return optionsView; } }
		public GridColumnCollection Columns { get { return columns; } }
		[Browsable(false)]
		public GridControl GridControl { get { return gridControl; } }
		/// <summary>
		/// The view info exists while the view is shown by a grid control.
		/// </summary>
		internal void SetGridControl(GridControl control) {
			this.gridControl = control;
			this.viewInfo = control == null ? null : CreateViewInfo();
			LayoutChanged();
		}
		[Browsable(false)]
		public BaseViewInfo ViewInfo { get { return viewInfo; } }
		protected internal BaseViewHandler Handler {
			get {
				if(handler == null) handler = CreateHandler();
				return handler;
			}
		}

		[Browsable(false)]
		public bool IsLoading { get { return initCount > 0; } }
		public void BeginInit() { initCount++; }
		public void EndInit() {
			if(--initCount == 0) LayoutChanged();
		}
		public virtual void LayoutChanged() {
			if(IsLoading || ViewInfo == null) return;
			ViewInfo.Calc();
			GridControl.Invalidate();
		}

		public abstract GridColumn FocusedColumn { get; set; }
		public abstract bool IsDefaultState { get; }
		public abstract bool IsDraggingState { get; }
		public abstract bool IsSizingState { get; }
		public abstract bool IsEditing { get; }
		public abstract ViewStyles ViewStyles { get; }
		protected internal abstract int HorzScrollOffset { get; set; }

		public event EventHandler<FocusedColumnChangedEventArgs> FocusedColumnChanged;
		public event EventHandler LeftCoordChanged;
		protected virtual void DoFocusedColumnChanged(GridColumn prev, GridColumn focused) {
			if(FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(prev, focused));
		}
		protected virtual void DoLeftCoordChanged() {
			LayoutChanged();
			if(LeftCoordChanged != null) LeftCoordChanged(this, EventArgs.Empty);
		}

		[Browsable(false)]
		public int FocusedRowHandle {
			get { return focusedRowHandle; }
			set {
				if(FocusedRowHandle == value) return;
				CloseEditor();
				focusedRowHandle = value;
				if(GridControl != null) GridControl.Invalidate();
			}
		}
		IList DataList {
			get {
				object ds = GridControl == null ? null : GridControl.DataSource;
				IListSource src = ds as IListSource;
				return src != null ? src.GetList() : ds as IList;
			}
		}
		[Browsable(false)]
		public int RowCount { get { return DataList == null ? 0 : DataList.Count; } }
		/// <summary>
		/// Row handles index the data list directly here, and RowCount is that list's length; the
		/// library maps handles through its data controller, whose order and count follow sorting,
		/// filtering and grouping.
		/// </summary>
		PropertyDescriptor GetCellDescriptor(int rowHandle, GridColumn column) {
			if(column == null || rowHandle < 0 || rowHandle >= RowCount) return null;
			return TypeDescriptor.GetProperties(DataList[rowHandle])[column.FieldName];
		}
		public virtual object GetRowCellValue(int rowHandle, GridColumn column) {
			PropertyDescriptor pd = GetCellDescriptor(rowHandle, column);
			return pd == null ? null : pd.GetValue(DataList[rowHandle]);
		}
		public virtual void SetRowCellValue(int rowHandle, GridColumn column, object value) {
			PropertyDescriptor pd = GetCellDescriptor(rowHandle, column);
			if(pd == null || pd.IsReadOnly) return;
			pd.SetValue(DataList[rowHandle], value);
			LayoutChanged();
		}
		/// <summary>
		/// The names of the data source's relations: the details a row can open; null when none.
		/// </summary>
		public virtual string[] GetDetailInfo(int rowHandle, bool onlyVisible) {
			System.Data.DataView dv = DataList as System.Data.DataView;
			if(dv == null || dv.Table.ChildRelations.Count == 0) return null;
			List<string> res = new List<string>();
			foreach(System.Data.DataRelation rel in dv.Table.ChildRelations) res.Add(rel.RelationName);
			return res.ToArray();
		}

		[Browsable(false)]
		public BaseEdit ActiveEditor { get { return activeEditor; } }
		[Browsable(false)]
		public virtual object EditingValue {
			get { return ActiveEditor == null ? null : ActiveEditor.EditValue; }
			set { if(ActiveEditor != null) ActiveEditor.EditValue = value; }
		}
		protected virtual bool CanShowEditor(int rowHandle, GridColumn column) { return column != null; }
		protected abstract void SetEditingState(bool editing);
		/// <summary>
		/// Opens an editor on the focused cell, holding the cell's value.
		/// </summary>
		public virtual void ShowEditor() {
			if(IsEditing || !CanShowEditor(FocusedRowHandle, FocusedColumn)) return;
			// Always a plain BaseEdit, whatever the column's repository item; the library creates
			// the editor from the item that GetRowCellRepositoryItem gives.
			activeEditor = new BaseEdit();
			activeEditor.EditValue = GetRowCellValue(FocusedRowHandle, FocusedColumn);
			SetEditingState(true);
		}
		public virtual void HideEditor() {
			if(activeEditor == null) return;
			activeEditor.Dispose();
			activeEditor = null;
			SetEditingState(false);
		}
		/// <summary>
		/// Posts the editor's value to the focused cell and closes the editor.
		/// </summary>
		public virtual void CloseEditor() {
			// Posts the value with no validation step; in the library, closing the editor first
			// raises ValidatingEditor, and an invalid value keeps the editor open.
			if(!IsEditing) return;
			object value = EditingValue;
			HideEditor();
			SetRowCellValue(FocusedRowHandle, FocusedColumn, value);
		}
		public virtual RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column) {
			// Columns without ColumnEdit get one shared plain RepositoryItem; the library picks a
			// default editor by the column's data type, such as a check editor for booleans.
			return column.ColumnEdit != null ? column.ColumnEdit : defaultEditor;
		}
		public virtual string GetFilterDisplayTextByColumn(GridColumn column, object value) {
			// Formats the bare value in the current culture; the library goes through the column's
			// display format and editor.
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The visible columns in the order they are laid out.
		/// </summary>
		protected internal virtual List<GridColumn> GetVisibleColumns() {
			List<GridColumn> res = new List<GridColumn>();
			foreach(GridColumn column in Columns) if(column.Visible) res.Add(column);
			return res;
		}
		protected internal virtual int CalcHScrollRange() {
			int width = 0;
			foreach(GridColumn column in GetVisibleColumns()) width += column.Width;
			return width;
		}
		/// <summary>
		/// Scrolls horizontally until the column's header lies inside the column panel.
		/// </summary>
		public virtual void MakeColumnVisible(GridColumn column) {
			if(ViewInfo == null || !column.Visible) return;
			Rectangle r = ViewInfo.GetColumnBounds(column), panel = ViewInfo.ColumnsArea;
			if(r.Left < panel.Left) HorzScrollOffset -= panel.Left - r.Left;
			else if(r.Right > panel.Right) HorzScrollOffset += Math.Min(r.Right - panel.Right, r.Left - panel.Left);
		}
		/// <summary>
		/// Repaints a cell whose state changed (its column's strip under the headers).
		/// </summary>
		protected internal virtual void UpdateCellViewInfo(int rowHandle, GridColumn column, Point hitPoint) {
			if(ViewInfo == null || column == null) return;
			Rectangle r = ViewInfo.GetColumnBounds(column);
			GridControl.Invalidate(new Rectangle(r.X, r.Y, r.Width, GridControl.ClientSize.Height - r.Y));
		}
	}
}

namespace DevExpress.XtraGrid.Columns {
	using DevExpress.XtraGrid.Views.Base;

	public class GridColumnCollection : CollectionBase {
		readonly ColumnView view;
		public GridColumnCollection(ColumnView view) { this.view = view; }
		public GridColumn this[int index] { get { return (GridColumn)List[index]; } }
		public GridColumn this[string fieldName] {
			get {
				foreach(GridColumn column in List) if(column.FieldName == fieldName) return column;
				return null;
			}
		}
		public GridColumn Add(GridColumn column) { List.Add(column); return column; }
		public GridColumn AddField(string fieldName) { return Add(new GridColumn() { FieldName = fieldName }); }
		public int IndexOf(GridColumn column) { return List.IndexOf(column); }
		public void Move(GridColumn column, int index) {
			InnerList.Remove(column);
			InnerList.Insert(System.Math.Min(index, Count), column);
			view.LayoutChanged();
		}
		protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).SetView(view); view.LayoutChanged(); }
		protected override void OnRemoveComplete(int index, object value) {
			((GridColumn)value).SetView(null);
			if(view.FocusedColumn == value) view.FocusedColumn = null;
			view.LayoutChanged();
		}
	}
}
