namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Chart data seen through a filter over raw data: hidden columns, swapped rows and columns, zero alignment.
	/// </summary>
	public interface IChartDataFilter : IChartData
	{
		/// <summary>
		/// The data under the filter.
		/// </summary>
		IChartData GetRawData();

		/// <summary>
		/// The raw row or column shown at a filtered row.
		/// </summary>
		int GetRealRowNumber(int row);

		/// <summary>
		/// The raw column or row shown at a filtered column.
		/// </summary>
		int GetRealColumnNumber(int column);

		/// <summary>
		/// The filtered column showing a raw column, or -1 if it is hidden.
		/// </summary>
		int GetFilteredColumnNumber(int column);

		/// <summary>
		/// Whether rows and columns are swapped.
		/// </summary>
		bool GetSwapRowsAndColumns();

		/// <summary>
		/// Whether the data range includes zero.
		/// </summary>
		bool GetZeroAlignment();

		/// <summary>
		/// Shows or hides a raw column.
		/// </summary>
		void IncludeColumn(int column, bool include);
	}
}
