// Stand-in for the grid's design-time support: the converter of a style-name property. It offers
// the names of the styles that the edited object's view holds (its View.ViewStyles keys).
using System.Collections;
using System.ComponentModel;

namespace DevExpress.XtraGrid.Design {
	public class GridStylesViewStyleConverter : StringConverter {
		readonly object instance;
		public GridStylesViewStyleConverter(object instance) { this.instance = instance; }
		public object Instance { get { return instance; } }
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			ArrayList names = new ArrayList();
			object view = GetValue(Instance, "View");
			IDictionary styles = GetValue(view, "ViewStyles") as IDictionary;
			if(styles != null) names.AddRange(styles.Keys);
			names.Sort();
			return new StandardValuesCollection(names);
		}
		static object GetValue(object component, string name) {
			PropertyDescriptor pd = component == null ? null : TypeDescriptor.GetProperties(component)[name];
			return pd == null ? null : pd.GetValue(component);
		}
	}
}
