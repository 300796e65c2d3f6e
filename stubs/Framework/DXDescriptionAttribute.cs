// Stand-in for the component framework: the description attribute that options and components
// carry for the designer.
using System;

namespace DevExpress {
	[AttributeUsage(AttributeTargets.All)]
	public class DXDescriptionAttribute : System.ComponentModel.DescriptionAttribute {
		public DXDescriptionAttribute(string description) : base(description) {
		}
	}
}
