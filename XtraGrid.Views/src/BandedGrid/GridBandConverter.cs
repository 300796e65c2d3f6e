/*
 * Adjusts the designer property list of a band component by passing the descriptors from
 * ComponentConverter through ConvertDescriptors, together with a style converter built around the
 * instance being edited.
 */
namespace DevExpress.XtraGrid.Views.BandedGrid {
	using System;
	using DevExpress.XtraEditors.ViewInfo;
	using DevExpress.Utils;
	using DevExpress.XtraEditors.Repository;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;

	public class GridBandConverter : ComponentConverter {
		public GridBandConverter(Type type) : base(type) { }
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object _value, Attribute[] attributes) {
			PropertyDescriptorCollection col = base.GetProperties(context, _value, attributes); 
			// The base collection is not returned as it is; the caller gets whatever
			// ConvertDescriptors produces from it.
			return DevExpress.Utils.Design.BaseStylesViewStylePropertyDescriptor.ConvertDescriptors(col, new DevExpress.XtraGrid.Design.GridStylesViewStyleConverter(context.Instance));
		}
	}
}
