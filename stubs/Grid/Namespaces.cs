// Stand-in for the grid engine: namespaces of the engine that the part's files name in using
// directives but take no type from. An empty declaration makes each one exist.
namespace DevExpress.Data.Summary { }
namespace DevExpress.Utils.Drawing { }
namespace DevExpress.Utils.Menu { }
namespace DevExpress.XtraEditors.ViewInfo { }
namespace DevExpress.XtraGrid.Controls { }
namespace DevExpress.XtraGrid.Drawing { }
namespace DevExpress.XtraGrid.Localization { }
namespace DevExpress.XtraGrid.Menu { }
namespace DevExpress.XtraGrid.Printing { }
namespace DevExpress.XtraGrid.Registrator { }
namespace DevExpress.XtraGrid.Repository { }
namespace DevExpress.XtraGrid.Views.Filter { }
namespace DevExpress.XtraGrid.Views.Grid.Drawing { }
namespace DevExpress.XtraGrid.Views.Printing { }
