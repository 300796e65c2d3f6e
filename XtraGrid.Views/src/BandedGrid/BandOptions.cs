namespace DevExpress.XtraGrid.Views.BandedGrid {
	using System;

	/// <summary>
	/// Old flag-style band settings, mapped onto OptionsBand.
	/// </summary>
	[Flags]
	public enum BandOptions {
		None = 0, CanMoved = 0x1, CanResized = 0x2, CanPressed = 0x4, CanHotTracked = 0x8,
		FixedWidth = 0x10, ShowInCustomizationForm = 0x20
	}
}
