namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// HeatMap Render options.
	/// </summary>
	public enum HeatMapRenderQuality
	{
		/// <summary>
		/// Numbering starts at 1, so a zero-valued field matches no named member.
		/// </summary>
		LowQuality = 1,
		MediumQuality = 2,
		HighQuality = 3,
		SuperQuality = 4
	}
}
