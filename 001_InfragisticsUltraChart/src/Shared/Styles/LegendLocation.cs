namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Location options for the legend form on the chart.
	/// </summary>
	public enum LegendLocation
	{
		/// <summary>
		/// Top is zero, and the order matches TitleLocation, but the types need an explicit cast.
		/// </summary>
		Top,
		Left,
		Right,
		Bottom
	}
}
