namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The base class of the appearances of the chart types.
	/// </summary>
	public class ChartTypeAppearance : ChartAppearance
	{
		/// <summary>
		/// A constructor
		/// </summary>
		public ChartTypeAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ChartTypeAppearance(IChartComponent component) : base(component) {}
	}
}
