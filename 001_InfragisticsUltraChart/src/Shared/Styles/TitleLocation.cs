namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Title location options on the Chart.
	/// </summary>
	public enum TitleLocation
	{
		/// <summary>
		/// The member order is the same as LegendLocation, so cast explicitly when converting
		/// between them.
		/// </summary>
		Top,
		Left,
		Right,
		Bottom
	}
}
