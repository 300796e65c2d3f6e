// Stand-in for the component framework: the border styles of editors and panels.
namespace DevExpress.XtraEditors.Controls {
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D }
}
