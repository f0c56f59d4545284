/*
 * Handler signature for chart data clicks, taking sender and ChartDataEventArgs.
 */
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Shared.Events
{
	public delegate void ChartDataClickedEventHandler(object sender, ChartDataEventArgs e);
}
