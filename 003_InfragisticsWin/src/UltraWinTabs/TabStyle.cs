namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The style of the tabs.
	/// </summary>
	public enum TabStyle
	{
		/// <summary>Use the default (VisualStudio).</summary>
		Default = 0,
		/// <summary>Visual Studio style tabs.</summary>
		VisualStudio
	}
}
