using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The layer between the border and the legend; no title appearance exists, so it keeps its whole bounds.
	/// </summary>
	public class TitleLayer : Layer
	{
		public TitleLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}
	}
}
