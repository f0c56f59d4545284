using System;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// 3D bar chart: the boxes of the 3D column chart laid on their side, values along x and columns up.
	/// </summary>
	public class Bar3DLayer : Column3DLayer
	{
		public Bar3DLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
			horizontal = true;
		}

		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.BAR_CHART);
		}

		public override string GetDataInvalidMessage()
		{
			return Stacked ? String.Format(SR.GetString("SR_30"), "Bar") : SR.GetString("SR_8");
		}
	}
}
