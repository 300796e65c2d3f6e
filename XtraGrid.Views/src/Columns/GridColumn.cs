/*
 * Defines a grid column, its immutable filter description and its per-column filter options.
 * GridColumn keeps its field name, caption, width, visibility, editor and filter. Changes to
 * Width, Visible or FilterInfo call the owning ColumnView's LayoutChanged, but only once SetView
 * has attached a view. OptionsColumnFilter reports AutoFilterCondition changes through
 * BaseOptions.OnChanged, passing both the old and the new value.
 */
namespace DevExpress.XtraGrid.Columns {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using DevExpress.Utils.Controls;
	using DevExpress.Utils.Serializing;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid.Views.Base;

	public enum AutoFilterCondition { Default, Like, Equals }
	public enum ColumnFilterMode { Value, DisplayText }
	public enum ColumnFilterType { None, Custom, AutoFilter }

	/// <summary>
	/// A column's filter: the stored criteria text, the caption shown for it, the value it came
	/// from and how it was made. Empty means no filter.
	/// </summary>
	public class ColumnFilterInfo {
		/// <summary>
		/// A single shared instance. FilterInfo falls back to it when given null. The class has no
		/// equality override, so comparisons against it are by reference.
		/// </summary>
		public static readonly ColumnFilterInfo Empty = new ColumnFilterInfo(string.Empty, string.Empty, null, ColumnFilterType.None);
		string filterString, displayText;
		object value;
		ColumnFilterType type;
		public ColumnFilterInfo(string filterString, string displayText, object value, ColumnFilterType type) {
			this.filterString = filterString;
			this.displayText = displayText;
			this.value = value;
			this.type = type;
		}
		public string FilterString { get { return filterString; } }
		public string DisplayText { get { return displayText; } }
		public object Value { get { return value; } }
		public ColumnFilterType Type { get { return type; } }
	}

	/// <summary>
	/// Sort order of groups by their summary values.
	/// </summary>
	public class GroupSummarySortInfoCollection : CollectionBase {
	}

	public class OptionsColumnFilter : BaseOptions {
		AutoFilterCondition autoFilterCondition;
		public OptionsColumnFilter() {
			autoFilterCondition = AutoFilterCondition.Default;
		}
		[DefaultValue(AutoFilterCondition.Default), XtraSerializableProperty()]
		public virtual AutoFilterCondition AutoFilterCondition {
			get { return autoFilterCondition; }
			set {
				// The early return means assigning the current value raises no change event.
				if(AutoFilterCondition == value) return;
				AutoFilterCondition oldvalue = AutoFilterCondition;
				autoFilterCondition = value;
				// The old value is captured before the field is written, so the event carries both
				// values, for example Default then Like.
				OnChanged(new BaseOptionChangedEventArgs("AutoFilterCondition", oldvalue, AutoFilterCondition));
			}
		}
	}

	/// <summary>
	/// A view column bound to a data field. Visible columns are laid out in collection order.
	/// </summary>
	public class GridColumn : Component {
		ColumnView view;
		/// <summary>
		/// Both fields start empty rather than null, and their setters keep them that way, so
		/// Caption's Length check never sees null.
		/// </summary>
		string fieldName = string.Empty, caption = string.Empty;
		int width = 75;
		bool visible = true;
		RepositoryItem columnEdit;
		ColumnFilterMode filterMode = ColumnFilterMode.Value;
		ColumnFilterInfo filterInfo = ColumnFilterInfo.Empty;
		readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();

		public GridColumn() { }
		[Browsable(false)]
		public ColumnView View { get { return view; } }
		internal void SetView(ColumnView view) { this.view = view; }
		[DefaultValue("")]
		public string FieldName {
			get { return fieldName; }
			set { fieldName = value == null ? string.Empty : value; }
		}
		/// <summary>
		/// An empty caption shows the field name.
		/// </summary>
		[DefaultValue("")]
		public string Caption {
			// With caption unset and FieldName "Price", both Caption and ToString return "Price".
			get { return caption.Length == 0 ? FieldName : caption; }
			set { caption = value == null ? string.Empty : value; }
		}
		[DefaultValue(75)]
		public int Width {
			get { return width; }
			set {
				// Widths below 10 are raised to 10 before the no-change check. Setting 3 on a
				// column that is already 10 wide therefore returns without calling Changed.
				if(value < 10) value = 10;
				if(Width == value) return;
				width = value;
				Changed();
			}
		}
		[DefaultValue(true)]
		public bool Visible {
			get { return visible; }
			set {
				if(Visible == value) return;
				visible = value;
				Changed();
			}
		}
		/// <summary>
		/// Unlike Width, Visible and FilterInfo, these setters store the value without notifying
		/// the view.
		/// </summary>
		[DefaultValue(null)]
		public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; } }
		[DefaultValue(ColumnFilterMode.Value)]
		public ColumnFilterMode FilterMode { get { return filterMode; } set { filterMode = value; } }
		public OptionsColumnFilter OptionsFilter { get { return optionsFilter; } }
		public ColumnFilterMode GetFilterMode() { return FilterMode; }
		/// <summary>
		/// The column's filter; null clears it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ColumnFilterInfo FilterInfo {
			get { return filterInfo; }
			set {
				if(value == null) value = ColumnFilterInfo.Empty;
				// This is a reference comparison. A new ColumnFilterInfo with the same text as the
				// current one still counts as a change and triggers a relayout.
				if(FilterInfo == value) return;
				filterInfo = value;
				Changed();
			}
		}
		/// <summary>
		/// Before SetView attaches a view, property changes are only stored, and no layout update
		/// happens.
		/// </summary>
		void Changed() {
			if(View != null) View.LayoutChanged();
		}
		public override string ToString() { return Caption; }
	}
}
