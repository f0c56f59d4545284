namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Summary description for XYChartLayer.
	/// </summary>
	public class XYChartLayer : ChartLayer
	{
		/// <summary>
		/// Adds nothing to ChartLayer; the constructor only passes its arguments on.
		/// </summary>
		public XYChartLayer( Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core )
			: base( component, core )
		{
		}
	}
}
