namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Enumeration for bubble shapes
	/// </summary>
	public enum BubbleShape
	{
		/// <summary>
		/// Triangle
		/// </summary>
		Triangle,
		/// <summary>
		/// Circle
		/// </summary>
		Circle,
		/// <summary>
		/// Square
		/// </summary>
		Square,
		/// <summary>
		/// InvertedTriangle
		/// </summary>
		InvertedTriangle,
		/// <summary>
		/// Custom
		/// </summary>
		Custom
	}
}
