namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Axis range type options
	/// </summary>

	public enum AxisRangeType
	{
		Automatic,
		Custom,
		/// <summary>
		/// Auto shares the value of Automatic, so ToString cannot tell which name was assigned.
		/// </summary>
		Auto = Automatic
	}
}
