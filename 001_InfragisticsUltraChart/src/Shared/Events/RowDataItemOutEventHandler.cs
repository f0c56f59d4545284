/*
 * Handler signature for data item out events, taking ChartDataEventArgs arguments.
 */
using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Shared.Events
{
	public delegate void DataItemOutEventHandler (object sender, ChartDataEventArgs e);
}
