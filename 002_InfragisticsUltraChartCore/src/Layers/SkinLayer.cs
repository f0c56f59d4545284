using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The skin layer of 2D charts. The skin itself is drawn by the renderer: on the primitives marked PCaps.Skin
	/// and, through ScrollBar.sbskin (ChartCore.SkinImage), on the scroll bars; this layer adds no primitives.
	/// </summary>
	public class SkinLayer : Layer
	{
		public SkinLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}
	}
}
