namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Line cap style options.
	/// </summary>
	public enum LineCapStyle
	{
		/// <summary>
		/// NoAnchor is zero, so an unset cap field holds NoAnchor.
		/// </summary>
		NoAnchor,
		ArrowAnchor,
		DiamondAnchor,
		Flat,
		Round,
		RoundAnchor,
		Square,
		SquareAnchor,
		Triangle
	}
}
