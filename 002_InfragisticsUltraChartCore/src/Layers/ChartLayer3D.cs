using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Base of the 3D chart layers: they draw inside a box of size volume, projected by the renderer.
	/// </summary>
	public class ChartLayer3D : ChartLayer
	{
		/// <summary>
		/// Extent of the 3D box along x, y and z.
		/// </summary>
		public Vector3D volume = new Vector3D(100, 100, 100);

		public ChartLayer3D(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// Returns an axis that maps data from min..max to mapMin..mapMax.
		/// </summary>
		protected IAdvanceAxis InitAdvanceAxis(AxisNumber axis, double max, double min, int mapMax, int mapMin)
		{
			if (max == min)
			{
				max = min + 1;
			}
			NumericRuler ruler = new NumericRuler(min, max);
			ruler.MapMinimum = mapMin;
			ruler.MapMaximum = mapMax;
			return ruler;
		}
	}
}
