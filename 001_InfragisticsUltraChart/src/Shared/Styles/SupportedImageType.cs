namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Image media format options supported by the chart control.
	/// </summary>
	public enum SupportedImageType
	{
		/// <summary>
		/// Jpeg is zero, so it is the default when nothing is set.
		/// </summary>
		Jpeg,
		Bmp,
		Png,
		Tiff
	}
}
