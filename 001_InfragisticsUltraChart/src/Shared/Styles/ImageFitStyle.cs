namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Background image fill style options.
	/// </summary>
	public enum ImageFitStyle
	{
		/// <summary>
		/// Tiled is zero and is therefore the default for an unassigned field.
		/// </summary>
		Tiled,
		StretchedFit,
		Centered
	}
}
