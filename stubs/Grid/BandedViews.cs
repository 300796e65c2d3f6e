// Stand-in for the grid engine: the banded views, whose columns are laid out band by band, and
// their bands.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid {
	/// <summary>
	/// A column added to one band stays in any other band that holds it, and GetColumnBand then
	/// returns the first; in DevExpress a banded column has a single owner band, and adding it to a
	/// band takes it out of its previous one.
	/// </summary>
	[TypeConverter(typeof(GridBandConverter))]
	public class GridBand : Component {
		readonly OptionsBand optionsBand = new OptionsBand();
		readonly GridBandColumnCollection columns;
		string caption = string.Empty, headerStyleName = string.Empty;
		BandedGridView view;
		public GridBand() {
			columns = new GridBandColumnCollection(this);
			optionsBand.Changed += delegate { Changed(); };
		}
		[DefaultValue("")]
		public string Caption { get { return caption; } set { caption = value; Changed(); } }
		/// <summary>
		/// The name of the view style the band header is drawn with.
		/// </summary>
		[DefaultValue("")]
		public string HeaderStyleName { get { return headerStyleName; } set { headerStyleName = value; Changed(); } }
		public OptionsBand OptionsBand { get { return optionsBand; } }
		[Browsable(false)]
		public GridBandColumnCollection Columns { get { return columns; } }
		[Browsable(false)]
		public BandedGridView View { get { return view; } }
		internal void SetView(BandedGridView view) { this.view = view; }
		/// <summary>
		/// The band settings in their old flag form.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BandOptions Options {
			get { return OptionsBand.ConvertToOptions(); }
			set { OptionsBand.FromOptions(value); }
		}
		/// <summary>
		/// Copies another band's settings; its options are copied without a change notification.
		/// </summary>
		public void Assign(GridBand band) {
			this.caption = band.Caption;
			this.headerStyleName = band.HeaderStyleName;
			OptionsBand.AssignInternal(band.OptionsBand);
			Changed();
		}
		internal void Changed() {
			if(View != null) View.LayoutChanged();
		}
	}

	public class GridBandColumnCollection : System.Collections.ObjectModel.Collection<GridColumn> {
		readonly GridBand band;
		public GridBandColumnCollection(GridBand band) { this.band = band; }
		protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); band.Changed(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); band.Changed(); }
	}

	public class GridBandCollection : CollectionBase {
		readonly BandedGridView view;
		public GridBandCollection(BandedGridView view) { this.view = view; }
		public GridBand this[int index] { get { return (GridBand)List[index]; } }
		public GridBand Add(GridBand band) { List.Add(band); return band; }
		public int IndexOf(GridBand band) { return List.IndexOf(band); }
		public GridBand GetColumnBand(GridColumn column) {
			foreach(GridBand band in List) if(band.Columns.Contains(column)) return band;
			return null;
		}
		protected override void OnInsertComplete(int index, object value) { ((GridBand)value).SetView(view); view.LayoutChanged(); }
		protected override void OnRemoveComplete(int index, object value) { ((GridBand)value).SetView(null); view.LayoutChanged(); }
	}

	public class BandedGridView : GridView {
		readonly GridBandCollection bands;
		public BandedGridView() {
			this.bands = new GridBandCollection(this);
		}
		public GridBandCollection Bands { get { return bands; } }
		public new BandedGridOptionsView OptionsView { get { return base.OptionsView as BandedGridOptionsView; } }
		public new BandedGridOptionsCustomization OptionsCustomization { get { return base.OptionsCustomization as BandedGridOptionsCustomization; } }
		protected override ColumnViewOptionsView CreateOptionsView() { return new BandedGridOptionsView(); }
		protected override GridOptionsCustomization CreateOptionsCustomization() { return new BandedGridOptionsCustomization(); }
		protected override GridOptionsHint CreateOptionsHint() { return new BandedGridOptionsHint(); }
		protected override GridOptionsPrint CreateOptionsPrint() { return new BandedGridOptionsPrint(); }
		protected override BaseViewInfo CreateViewInfo() { return new BandedGridViewInfo(this); }
		protected override BaseViewHandler CreateHandler() { return new BandedGridHandler(this); }
		protected override ViewStyles CreateViewStyles() {
			ViewStyles styles = base.CreateViewStyles();
			styles.Add("BandPanel", new AppearanceObject());
			return styles;
		}
		/// <summary>
		/// Band by band; a column in no band is not shown.
		/// </summary>
		protected internal override List<GridColumn> GetVisibleColumns() {
			List<GridColumn> res = new List<GridColumn>();
			if(Bands == null) return res;
			foreach(GridBand band in Bands)
				foreach(GridColumn column in band.Columns) if(column.Visible && Columns.IndexOf(column) >= 0) res.Add(column);
			return res;
		}
	}

	public class AdvBandedGridView : BandedGridView {
		public new AdvBandedGridOptionsView OptionsView { get { return base.OptionsView as AdvBandedGridOptionsView; } }
		protected override ColumnViewOptionsView CreateOptionsView() { return new AdvBandedGridOptionsView(); }
		protected override BaseViewInfo CreateViewInfo() { return new AdvBandedGridViewInfo(this); }
		protected override BaseViewHandler CreateHandler() { return new DevExpress.XtraGrid.Views.BandedGrid.Handler.AdvBandedGridHandler(this); }
	}
}
