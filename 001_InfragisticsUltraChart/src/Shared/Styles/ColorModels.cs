namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Colour model options.
	/// </summary>
	public enum ColorModels
	{
		LinearRange,
		RandomRange,
		Random,
		SimpleColors,
		CustomLinear,
		CustomRandom
	}
}
