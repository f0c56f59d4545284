namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Pie label format options.
	/// </summary>
	public enum PieLabelFormat
	{
		/// <summary>
		/// ItemLabel is 3 here but 1 in AxisItemLabelFormat, so never cast between them.
		/// </summary>
		None,
		PercentValue,
		DataValue,
		ItemLabel,
		Label_and_Percent,
		Custom
	}
}
