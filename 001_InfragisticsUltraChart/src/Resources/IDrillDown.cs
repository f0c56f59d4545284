/*
 * Declares one drill call taking row, column, chart type and data source.
 */
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// IDrillDown.
	/// </summary>
	public interface IDrillDown
	{
		void Drill(int row,int column, ChartType chartType, object dataSource);		
	}
}
