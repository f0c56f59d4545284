using System.Drawing;

using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Holds the drill-down state: the data item last drilled into.
	/// </summary>
	public class DrillLayer : Layer
	{
		private ChartDataEventArgs drillItem = null;

		public DrillLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// Drills into the data item at the point; returns its row, column, value and labels, or null if there is none.
		/// </summary>
		public ChartDataEventArgs DrillDown(int x, int y)
		{
			drillItem = Core.GetChartInfoFromPrimitive(Core.GetChartPrimitiveFromPoint(new Point(x, y)));
			return drillItem;
		}

		/// <summary>
		/// The data item last drilled into, or null.
		/// </summary>
		public ChartDataEventArgs GetDrillItem()
		{
			return drillItem;
		}
	}
}
