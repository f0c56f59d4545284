namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Tooltip style options.
	/// </summary>
	public enum TooltipStyle
	{
		/// <summary>
		/// None is zero, and Custom is 4, the last implicit value.
		/// </summary>
		None, 
		DataValue, 
		LabelPlusDataValue,
		RowColumnPlusDataValue,
		Custom
	}
}
