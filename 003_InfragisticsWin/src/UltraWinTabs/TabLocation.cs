namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The side of the tab control on which the tabs are displayed.
	/// </summary>
	public enum TabLocation
	{
		/// <summary>Above the pages.</summary>
		Top = 0,
		/// <summary>Below the pages.</summary>
		Bottom,
		/// <summary>Left of the pages.</summary>
		Left,
		/// <summary>Right of the pages.</summary>
		Right
	}
}
