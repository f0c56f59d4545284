using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Spline area chart: an area chart whose top edges are drawn as curves over a flat bottom.
	/// </summary>
	public class SplineAreaLayer : AreaLayer
	{
		public SplineAreaLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
			splineTension = 0.5f;
			flatBottom = true;
		}
	}
}
