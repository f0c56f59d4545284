namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// A table of chart data: rows, columns, their labels and values.
	/// </summary>
	public interface IChartData
	{
		/// <summary>
		/// Number of rows.
		/// </summary>
		int GetRowCount();

		/// <summary>
		/// Number of columns.
		/// </summary>
		int GetColumnCount();

		/// <summary>
		/// The value of a cell as a double: 0 for an empty or non-numeric cell.
		/// </summary>
		double GetValue(int row, int column);

		/// <summary>
		/// The value of a cell as it is held: null for an empty cell.
		/// </summary>
		object GetObjectValue(int row, int column);

		/// <summary>
		/// The value of a cell as text: an empty string for an empty cell.
		/// </summary>
		object GetStringValue(int row, int column);

		/// <summary>
		/// The label of a row.
		/// </summary>
		string GetRowLabel(int row);

		/// <summary>
		/// The label of a column.
		/// </summary>
		string GetColumnLabel(int column);

		/// <summary>
		/// The smallest numeric value.
		/// </summary>
		double GetDataMin();

		/// <summary>
		/// The largest numeric value.
		/// </summary>
		double GetDataMax();

		/// <summary>
		/// The smallest numeric value of a column.
		/// </summary>
		double GetDataMinColumn(int column);

		/// <summary>
		/// The largest numeric value of a column.
		/// </summary>
		double GetDataMaxColumn(int column);

		/// <summary>
		/// Whether a column holds numbers.
		/// </summary>
		bool IsColumnNumeric(int column);

		/// <summary>
		/// Whether a cell holds a number.
		/// </summary>
		bool IsColumnNumeric(int row, int column);

		/// <summary>
		/// Whether a column holds values shown as text (neither numbers nor dates).
		/// </summary>
		bool IsColumnString(int column);

		/// <summary>
		/// Whether a column holds dates.
		/// </summary>
		bool IsColumnDateTime(int column);

		/// <summary>
		/// Whether the row labels are taken from a column.
		/// </summary>
		bool GetUseRowLabels();

		/// <summary>
		/// The column the row labels are taken from, or -1.
		/// </summary>
		int GetRowLabelsColumn();
	}
}
