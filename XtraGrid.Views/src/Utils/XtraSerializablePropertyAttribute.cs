/*
 * Defines the attributes that the layout serializer reads from option properties: how a property
 * is serialized, an optional flags word, and a numeric property id. The parameterless constructor
 * is the form used on the grid option properties, and it chains to Visible with no flags.
 */
namespace DevExpress.Utils.Serializing {
	using System;

	public enum XtraSerializationVisibility { Hidden, Visible, Content }
	[Flags]
	public enum XtraSerializationFlags { None = 0, DefaultValue = 1 }

	/// <summary>
	/// Marks a property that the layout serializer saves and restores.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class XtraSerializablePropertyAttribute : Attribute {
		XtraSerializationVisibility visibility;
		XtraSerializationFlags flags;
		public XtraSerializablePropertyAttribute() : this(XtraSerializationVisibility.Visible) { }
		public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility) : this(visibility, XtraSerializationFlags.None) { }
		/// <summary>
		/// Both values are fixed at construction and exposed read-only, so an applied attribute
		/// never changes.
		/// </summary>
		public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, XtraSerializationFlags flags) {
			this.visibility = visibility;
			this.flags = flags;
		}
		public XtraSerializationVisibility Visibility { get { return visibility; } }
		public XtraSerializationFlags Flags { get { return flags; } }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class XtraSerializablePropertyIdAttribute : Attribute {
		int id;
		public XtraSerializablePropertyIdAttribute(int id) { this.id = id; }
		public int Id { get { return id; } }
	}
}
