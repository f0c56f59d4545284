namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Data sets of a composite chart that a legend shows.
	/// </summary>
	public enum ChartTypeData
	{
		ColumnData,
		LineData,
		ScatterData,
		BothDataSets
	}
}
