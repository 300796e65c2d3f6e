// Stand-in for the component framework's design-time support: shows a component's style-name
// properties (string properties named "...StyleName") with a converter that lists the styles.
using System;
using System.ComponentModel;

namespace DevExpress.Utils.Design {
	public class BaseStylesViewStylePropertyDescriptor : PropertyDescriptor {
		readonly PropertyDescriptor source;
		readonly TypeConverter converter;
		public BaseStylesViewStylePropertyDescriptor(PropertyDescriptor source, TypeConverter converter) : base(source) {
			this.source = source;
			this.converter = converter;
		}
		/// <summary>
		/// Returns the collection with every style-name property wrapped to use the converter.
		/// </summary>
		public static PropertyDescriptorCollection ConvertDescriptors(PropertyDescriptorCollection source, TypeConverter converter) {
			PropertyDescriptor[] res = new PropertyDescriptor[source.Count];
			for(int i = 0; i < source.Count; i++) {
				PropertyDescriptor pd = source[i];
				bool isStyle = pd.PropertyType == typeof(string) && pd.Name.EndsWith("StyleName", StringComparison.Ordinal);
				res[i] = isStyle ? new BaseStylesViewStylePropertyDescriptor(pd, converter) : pd;
			}
			return new PropertyDescriptorCollection(res);
		}
		public override TypeConverter Converter { get { return converter; } }
		public override Type ComponentType { get { return source.ComponentType; } }
		public override bool IsReadOnly { get { return source.IsReadOnly; } }
		public override Type PropertyType { get { return source.PropertyType; } }
		public override bool CanResetValue(object component) { return source.CanResetValue(component); }
		public override object GetValue(object component) { return source.GetValue(component); }
		public override void ResetValue(object component) { source.ResetValue(component); }
		public override void SetValue(object component, object value) { source.SetValue(component, value); }
		public override bool ShouldSerializeValue(object component) { return source.ShouldSerializeValue(component); }
	}
}
