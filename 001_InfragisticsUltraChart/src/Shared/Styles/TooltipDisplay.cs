namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Tooltip ance rendering options.
	/// </summary>
	public enum TooltipDisplay
	{
		/// <summary>
		/// Never is zero, so an unset field holds Never.
		/// </summary>
		Never,
		MouseMove,
		MouseClick,
		PointOnMouseOver
	}
}
