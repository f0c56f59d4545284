/*
 * Handler signature for data item over events, taking ChartDataEventArgs arguments.
 */
using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Shared.Events
{
	public delegate void DataItemOverEventHandler (object sender, ChartDataEventArgs e);
}
