// The modules MainForm.FillModuleControls names beyond Master-Detail and Northwind Traders. Each
// shows an empty report until its own report is written.
namespace XtraReportsDemos.SimpleReport {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string c, int i, string g) : base(c, i, g) { }
	}
}
namespace XtraReportsDemos.SimpleBinding {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string c, int i, string g) : base(c, i, g) { }
	}
}
namespace XtraReportsDemos.ShrinkGrow {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string c, int i, string g) : base(c, i, g) { }
	}
}
namespace XtraReportsDemos.MultiColumn {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string c, int i, string g) : base(c, i, g) { }
	}
}
namespace XtraReportsDemos.CustomDraw {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string c, int i, string g) : base(c, i, g) { }
	}
}
namespace XtraReportsDemos.UsingBarCode {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string c, int i, string g) : base(c, i, g) { }
	}
}
namespace XtraReportsDemos.UsingRichTextBox {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string c, int i, string g) : base(c, i, g) { }
	}
}
namespace XtraReportsDemos.UsingSubReport {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string c, int i, string g) : base(c, i, g) { }
	}
}
namespace XtraReportsDemos.UsingTables {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string c, int i, string g) : base(c, i, g) { }
	}
}
namespace XtraReportsDemos.UsingTreeView {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string c, int i, string g) : base(c, i, g) { }
	}
}
