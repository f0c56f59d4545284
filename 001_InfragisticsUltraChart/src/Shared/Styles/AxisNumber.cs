namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Axis identifiers.
	/// </summary>
	public enum AxisNumber
	{
		X_Axis,
		Y_Axis,
		Z_Axis,
		X2_Axis,
		Y2_Axis
	}
}
