namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// When the tab scroll buttons are displayed.
	/// </summary>
	public enum TabScrollButtons
	{
		/// <summary>Only when the tabs do not fit.</summary>
		Automatic = 0,
		/// <summary>Never.</summary>
		None
	}
}
