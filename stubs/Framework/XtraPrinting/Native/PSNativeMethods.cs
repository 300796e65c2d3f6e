// Stand-in for the printing engine: small helpers.
namespace DevExpress.XtraPrinting.Native {
	public static class PSNativeMethods {
		public static int LengthOf(string s) { return s == null ? 0 : s.Length; }
	}
}
