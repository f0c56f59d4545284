namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Numeric axis type options.
	/// </summary>
	public enum NumericAxisType
	{
		/// <summary>
		/// Linear is zero, so a field of this type stays Linear until it is set otherwise.
		/// </summary>
		Linear,
		Logarithmic
	}
}
