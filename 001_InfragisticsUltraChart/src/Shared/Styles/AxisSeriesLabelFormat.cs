namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Axis series label format options
	/// </summary>
	public enum AxisSeriesLabelFormat
	{
		/// <summary>
		/// None is zero, which is the value an uninitialized field of this type holds.
		/// </summary>
		None,
		SeriesLabel,
		Custom
	}
}
