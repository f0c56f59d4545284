namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Gradient fill options, from PaintElement.Fill to PaintElement.FillStopColor.
	/// </summary>
	public enum GradientStyle
	{
		None,
		Horizontal,
		Vertical,
		DiagonalLeft2
	}
}
