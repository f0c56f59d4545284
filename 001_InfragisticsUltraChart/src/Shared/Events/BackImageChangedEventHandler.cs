/*
 * Handler signature taking a sender and chart background image change arguments.
 */
using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Shared.Events
{
	public delegate void ChartBackgroundImageChangedEventHandler (object sender, ChartBackgroundImageChangedEventArgs e);
}
