namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Line draw style options.
	/// </summary>
	public enum LineDrawStyle
	{
		/// <summary>
		/// Solid is zero, so it is the default for unset fields.
		/// </summary>
		Solid,
		Dash,
		DashDot,
		DashDotDot,
		Dot
	}
}
