namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The orientation of the tab captions: fixed, or relative to the default orientation of the tab location.
	/// </summary>
	public enum CaptionOrientation
	{
		/// <summary>The default of the tab location (horizontal on top and bottom, rotated on left and right).</summary>
		Default = 0,
		/// <summary>Horizontal text.</summary>
		Horizontal,
		/// <summary>Text rotated 90 degrees.</summary>
		HorizontalPlus90,
		/// <summary>Text rotated 180 degrees.</summary>
		HorizontalPlus180,
		/// <summary>Text rotated 270 degrees.</summary>
		HorizontalPlus270,
		/// <summary>The default of the tab location plus 90 degrees.</summary>
		DefaultPlus90,
		/// <summary>The default of the tab location plus 180 degrees.</summary>
		DefaultPlus180,
		/// <summary>The default of the tab location plus 270 degrees.</summary>
		DefaultPlus270
	}
}
