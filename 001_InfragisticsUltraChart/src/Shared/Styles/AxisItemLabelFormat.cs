namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Axis item label format options.
	/// </summary>
	public enum AxisItemLabelFormat
	{
		/// <summary>
		/// Axis item label format {None}.
		/// </summary>
		None,
		/// <summary>
		/// Axis item label format {ItemLabel}.
		/// </summary>
		ItemLabel,
		/// <summary>
		/// Axis item label format {DataValue}.
		/// </summary>
		DataValue,
		/// <summary>
		/// Axis item label format {Label_and_Data}.
		/// </summary>
		Label_and_Data,
		/// <summary>
		/// Axis item label format {Custom}.
		/// </summary>
		Custom
	}
}
