namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Null value handling options.
	/// </summary>
	public enum NullHandling
	{
		Zero,
		DontPlot,
		PlotAsZero = Zero,
		DoNotPlot = DontPlot,
		NotPlot = DontPlot
	}
}
