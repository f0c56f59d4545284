namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Axis tick mark spacing options.
	/// </summary>
	public enum AxisTickStyle
	{
		Percentage,
		DataInterval
	}
}
