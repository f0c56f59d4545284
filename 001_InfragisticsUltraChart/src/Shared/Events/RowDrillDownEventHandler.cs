/*
 * Handler signature for drill-down events, taking sender and ChartDataEventArgs arguments.
 */
using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Shared.Events
{
	public delegate void DrillDownEventHandler (object sender, ChartDataEventArgs e);
}
