using System.Collections;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Shows raw chart data as the chart draws it: only the numeric columns (and those included by IncludeColumn),
	/// without the row labels column, rows and columns swapped if asked, the range widened to zero if asked,
	/// and row and column labels replaced where given.
	/// </summary>
	public class ChartDataFilter : IChartDataFilter
	{
		private IChartData data;
		private int[] columns = new int[0];		// the raw column of each shown column, before swapping
		private Hashtable included = new Hashtable();	// raw column -> bool, set by IncludeColumn
		private bool swap = false;
		private bool zeroAlignment = false;
		private bool useRowLabels = false;
		private int rowLabelsColumn = -1;
		private string[] rowLabels;
		private string[] columnLabels;

		/// <summary>
		/// Wraps raw data.
		/// </summary>
		public ChartDataFilter(IChartData data)
		{
			this.data = data;
			SetupColumns();
		}

		private void SetupColumns()
		{
			ArrayList list = new ArrayList();
			for (int c = 0; c < data.GetColumnCount(); c++)
			{
				object include = included[c];
				if (include != null ? (bool)include : data.IsColumnNumeric(c) && !(GetUseRowLabels() && c == rowLabelsColumn))
					list.Add(c);
			}
			columns = (int[])list.ToArray(typeof(int));
		}

		/// <summary>
		/// Swaps rows and columns.
		/// </summary>
		public void SetSwapRowsAndColumns(bool b)
		{
			swap = b;
		}

		/// <summary>
		/// Whether rows and columns are swapped.
		/// </summary>
		public bool GetSwapRowsAndColumns()
		{
			return swap;
		}

		/// <summary>
		/// Whether the data range (GetDataMin/Max and their column forms) includes zero.
		/// </summary>
		public void SetZeroAlignment(bool b)
		{
			zeroAlignment = b;
		}

		/// <summary>
		/// Whether the data range includes zero.
		/// </summary>
		public bool GetZeroAlignment()
		{
			return zeroAlignment;
		}

		/// <summary>
		/// Whether the row labels are taken from the row labels column, which then is no data column.
		/// </summary>
		public void SetUseRowLabels(bool b)
		{
			useRowLabels = b;
			SetupColumns();
		}

		/// <summary>
		/// The raw column the row labels are taken from.
		/// </summary>
		public void SetRowLabelsColumn(int c)
		{
			rowLabelsColumn = c;
			SetupColumns();
		}

		/// <summary>
		/// Whether the row labels are taken from a column of the raw data.
		/// </summary>
		public bool GetUseRowLabels()
		{
			return useRowLabels && rowLabelsColumn >= 0 && rowLabelsColumn < data.GetColumnCount();
		}

		/// <summary>
		/// The raw column the row labels are taken from.
		/// </summary>
		public int GetRowLabelsColumn()
		{
			return rowLabelsColumn;
		}

		/// <summary>
		/// Labels of the data's rows (before swapping), replacing theirs; null or empty for none.
		/// </summary>
		public void SetRowLabels(string[] l)
		{
			rowLabels = l;
		}

		/// <summary>
		/// Labels of the shown columns (before swapping), replacing theirs; null or empty for none.
		/// </summary>
		public void SetColumnLabels(string[] l)
		{
			columnLabels = l;
		}

		/// <summary>
		/// Shows or hides a raw column, whatever its type.
		/// </summary>
		public void IncludeColumn(int column, bool include)
		{
			included[column] = include;
			SetupColumns();
		}

		/// <summary>
		/// The data under the filter.
		/// </summary>
		public IChartData GetRawData()
		{
			return data;
		}

		/// <summary>
		/// The raw row shown at a row (the raw column when swapped).
		/// </summary>
		public int GetRealRowNumber(int row)
		{
			return swap ? RawColumn(row) : row;
		}

		/// <summary>
		/// The raw column shown at a column (the raw row when swapped).
		/// </summary>
		public int GetRealColumnNumber(int column)
		{
			return swap ? column : RawColumn(column);
		}

		/// <summary>
		/// The column showing a raw column (a raw row when swapped), or -1 if none does.
		/// </summary>
		public int GetFilteredColumnNumber(int column)
		{
			if (swap)
				return column >= 0 && column < data.GetRowCount() ? column : -1;
			return System.Array.IndexOf(columns, column);
		}

		private int RawColumn(int column)
		{
			return column >= 0 && column < columns.Length ? columns[column] : column;
		}

		private int RawRow(int row, int column)
		{
			return swap ? column : row;
		}

		private int RawColumn(int row, int column)
		{
			return columns[swap ? row : column];
		}

		/// <summary>
		/// Number of rows shown.
		/// </summary>
		public int GetRowCount()
		{
			return swap ? columns.Length : data.GetRowCount();
		}

		/// <summary>
		/// Number of columns shown.
		/// </summary>
		public int GetColumnCount()
		{
			return swap ? data.GetRowCount() : columns.Length;
		}

		/// <summary>
		/// The value of a cell as a double: 0 for an empty or non-numeric cell.
		/// </summary>
		public double GetValue(int row, int column)
		{
			return data.GetValue(RawRow(row, column), RawColumn(row, column));
		}

		/// <summary>
		/// The value of a cell: null for an empty cell.
		/// </summary>
		public object GetObjectValue(int row, int column)
		{
			return data.GetObjectValue(RawRow(row, column), RawColumn(row, column));
		}

		/// <summary>
		/// The value of a cell as text.
		/// </summary>
		public object GetStringValue(int row, int column)
		{
			return data.GetStringValue(RawRow(row, column), RawColumn(row, column));
		}

		/// <summary>
		/// Whether a cell holds a number.
		/// </summary>
		public bool IsColumnNumeric(int row, int column)
		{
			return data.IsColumnNumeric(RawRow(row, column), RawColumn(row, column));
		}

		/// <summary>
		/// Whether a column holds numbers.
		/// </summary>
		public bool IsColumnNumeric(int column)
		{
			if (!swap)
				return data.IsColumnNumeric(columns[column]);
			for (int r = 0; r < GetRowCount(); r++)
				if (!IsColumnNumeric(r, column))
					return false;
			return true;
		}

		/// <summary>
		/// Whether a column holds values shown as text.
		/// </summary>
		public bool IsColumnString(int column)
		{
			return swap ? !IsColumnNumeric(column) : data.IsColumnString(columns[column]);
		}

		/// <summary>
		/// Whether a column holds dates.
		/// </summary>
		public bool IsColumnDateTime(int column)
		{
			return !swap && data.IsColumnDateTime(columns[column]);
		}

		/// <summary>
		/// The label of a row.
		/// </summary>
		public string GetRowLabel(int row)
		{
			return swap ? ColumnLabel(row) : RowLabel(row);
		}

		/// <summary>
		/// The label of a column.
		/// </summary>
		public string GetColumnLabel(int column)
		{
			return swap ? RowLabel(column) : ColumnLabel(column);
		}

		private string RowLabel(int row)
		{
			if (rowLabels != null && row >= 0 && row < rowLabels.Length && rowLabels[row] != null)
				return rowLabels[row];
			if (GetUseRowLabels() && row >= 0 && row < data.GetRowCount())
				return data.GetStringValue(row, rowLabelsColumn).ToString();
			return data.GetRowLabel(row);
		}

		private string ColumnLabel(int column)
		{
			if (columnLabels != null && column >= 0 && column < columnLabels.Length && columnLabels[column] != null)
				return columnLabels[column];
			return data.GetColumnLabel(RawColumn(column));
		}

		/// <summary>
		/// The smallest numeric value shown (at most 0 with zero alignment).
		/// </summary>
		public double GetDataMin()
		{
			return ChartDataAdapter.Extreme(this, -1, false, zeroAlignment);
		}

		/// <summary>
		/// The largest numeric value shown (at least 0 with zero alignment).
		/// </summary>
		public double GetDataMax()
		{
			return ChartDataAdapter.Extreme(this, -1, true, zeroAlignment);
		}

		/// <summary>
		/// The smallest numeric value of a column (at most 0 with zero alignment).
		/// </summary>
		public double GetDataMinColumn(int column)
		{
			return ChartDataAdapter.Extreme(this, column, false, zeroAlignment);
		}

		/// <summary>
		/// The largest numeric value of a column (at least 0 with zero alignment).
		/// </summary>
		public double GetDataMaxColumn(int column)
		{
			return ChartDataAdapter.Extreme(this, column, true, zeroAlignment);
		}
	}
}
