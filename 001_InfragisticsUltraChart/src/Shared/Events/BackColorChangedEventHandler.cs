/*
 * Handler signature taking a sender and chart back color change arguments.
 */
using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Shared.Events
{
	public delegate void BackColorChangedEventHandler (object sender, ChartBackColorChangedEventArgs e);
}
