using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// What the chart engine, its layers and appearances need from the control that hosts the chart.
	/// </summary>
	public interface IChartComponent
	{
		/// <summary>
		/// The appearance object of the given kind.
		/// </summary>
		ChartAppearance GetChartAppearance(ChartAppearanceTypes type);

		/// <summary>
		/// Whether the host is in a designer.
		/// </summary>
		bool IsDesignMode();

		/// <summary>
		/// Tells the host whether the data can be drawn, and if not, why.
		/// </summary>
		void DataValidity(bool valid, string message);

		/// <summary>
		/// The keys, in drawing order, of the user layers in ChartCore.LayerHash; null for none.
		/// </summary>
		string[] UserLayerIndex { get; }

		/// <summary>
		/// Asks the host to redraw, dropping its cached results from the given level on.
		/// </summary>
		void Invalidate(CacheLevel level);
	}
}
