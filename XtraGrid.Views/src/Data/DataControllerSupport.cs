namespace DevExpress.Data {
	/// <summary>
	/// Marks a view that resolves master-detail relations for its data controller.
	/// </summary>
	public interface IDataControllerRelationSupport {
	}
	/// <summary>
	/// Marks a view that validates rows posted through its data controller.
	/// </summary>
	public interface IDataControllerValidationSupport {
	}
}
namespace DevExpress.Accessibility {
	/// <summary>
	/// Marks a grid that exposes accessibility objects.
	/// </summary>
	public interface IAccessibleGrid {
	}
}
namespace DevExpress.XtraGrid.Views.Grid {
	/// <summary>
	/// Marks a view that the grid designer edits.
	/// </summary>
	public interface IGridDesignTime {
	}
}
