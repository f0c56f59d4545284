using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Spline chart: a line chart whose lines are drawn as curves.
	/// </summary>
	public class SplineLayer : LineLayer
	{
		public SplineLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
			splineTension = 0.5f;
		}

		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Line);
		}
	}
}
