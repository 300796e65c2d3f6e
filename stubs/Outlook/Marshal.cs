// Stands in for the COM interop marshaller (System.Runtime.InteropServices.Marshal), which under
// Mono refuses plain objects and lacks GetActiveObject: COM objects go to the real one, plain
// objects hold no reference to release.
using System;
using Real = System.Runtime.InteropServices.Marshal;

namespace DevExpress.XtraScheduler.Outlook {
	internal static class Marshal {
		public static object GetActiveObject(string progID) {
			return Real.GetActiveObject(progID);
		}
		public static int ReleaseComObject(object o) {
			return Real.IsComObject(o) ? Real.ReleaseComObject(o) : 0;
		}
		public static IntPtr GetIUnknownForObject(object o) {
			return Real.IsComObject(o) ? Real.GetIUnknownForObject(o) : IntPtr.Zero;
		}
		public static int AddRef(IntPtr pUnk) {
			return pUnk == IntPtr.Zero ? 0 : Real.AddRef(pUnk);
		}
	}
}
