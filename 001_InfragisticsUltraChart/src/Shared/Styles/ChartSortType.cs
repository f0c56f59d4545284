namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Sort column type options.
	/// </summary>
	public enum ChartSortType
	{
		None,
		Ascending,
		Descending,
		/// <summary>
		/// These names alias the three above, so a switch cannot list both names of a pair.
		/// </summary>
		NotSorted = None,
		SortAscending = Ascending,
		SortDescending = Descending
	}
}
