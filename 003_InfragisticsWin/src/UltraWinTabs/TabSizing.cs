namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// How the tabs are sized.
	/// </summary>
	public enum TabSizing
	{
		/// <summary>Use the default (AutoSize).</summary>
		Default = 0,
		/// <summary>Each tab is sized to its caption and image.</summary>
		AutoSize,
		/// <summary>The tabs are stretched to fill the width of the tab area.</summary>
		Justified,
		/// <summary>The tabs are shrunk to fit the tab area; tabs are then selected when the mouse moves over them.</summary>
		Compressed
	}
}
