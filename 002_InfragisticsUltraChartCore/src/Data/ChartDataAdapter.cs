using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Chart data read from a data source: a DataTable, DataView, DataSet, two-dimensional array or list.
	/// </summary>
	public class ChartDataAdapter : IChartData
	{
		/// <summary>
		/// The cells, [row, column]; null for an empty cell.
		/// </summary>
		protected object[,] values = new object[0, 0];

		/// <summary>
		/// The column labels; a null entry gets a numbered label.
		/// </summary>
		protected string[] columnLabels = new string[0];

		/// <summary>
		/// The column types; a null entry lets the values decide.
		/// </summary>
		protected Type[] columnTypes = new Type[0];

		/// <summary>
		/// The row labels, or null to take them from the first text column.
		/// </summary>
		protected string[] rowLabels;

		private int labelColumn = -2;

		/// <summary>
		/// Creates empty data, to be filled by a derived class.
		/// </summary>
		protected ChartDataAdapter()
		{
		}

		/// <summary>
		/// Reads a data source. With a CurrencyManager, its list is read; from a DataSet, the table named by
		/// dataMember (or the child table of the relation relationName, or the first table).
		/// </summary>
		public static IChartData CreateAdapter(object dataSource, string dataMember, object cm, string relationName)
		{
			ChartDataAdapter adapter = new ChartDataAdapter();
			CurrencyManager manager = cm as CurrencyManager;
			object source = manager != null ? manager.List : dataSource;
			DataSet dataSet = source as DataSet;
			if (dataSet != null)
			{
				if (relationName != null && dataSet.Relations.Contains(relationName))
					source = dataSet.Relations[relationName].ChildTable;
				else if (dataMember != null && dataSet.Tables.Contains(dataMember))
					source = dataSet.Tables[dataMember];
				else
					source = dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
			}
			if (source is DataTable)
				source = ((DataTable)source).DefaultView;
			else if (source is IListSource)
				source = ((IListSource)source).GetList();

			Array array = source as Array;
			if (source is DataView)
				adapter.ReadView((DataView)source);
			else if (array != null && array.Rank == 2)
				adapter.ReadArray(array);
			else if (source is IList)
				adapter.ReadList((IList)source);
			else
				throw new ArgumentException(DataConstString.DataExcpText);
			return adapter;
		}

		/// <summary>
		/// Makes an empty table of the given size.
		/// </summary>
		protected void SetSize(int rows, int columns)
		{
			values = new object[rows, columns];
			columnLabels = new string[columns];
			columnTypes = new Type[columns];
			rowLabels = null;
			labelColumn = -2;
		}

		/// <summary>
		/// Reads a two-dimensional array.
		/// </summary>
		protected void ReadArray(Array array)
		{
			SetSize(array.GetLength(0), array.GetLength(1));
			for (int r = 0; r < array.GetLength(0); r++)
				for (int c = 0; c < array.GetLength(1); c++)
					SetValue(r, c, array.GetValue(r + array.GetLowerBound(0), c + array.GetLowerBound(1)));
		}

		private void ReadView(DataView view)
		{
			DataColumnCollection columns = view.Table.Columns;
			SetSize(view.Count, columns.Count);
			for (int c = 0; c < columns.Count; c++)
			{
				columnLabels[c] = columns[c].ColumnName;
				columnTypes[c] = columns[c].DataType == typeof(object) ? null : columns[c].DataType;
				for (int r = 0; r < view.Count; r++)
					SetValue(r, c, view[r][c]);
			}
		}

		// A list of rows (arrays or lists), or else one row of values.
		private void ReadList(IList list)
		{
			int columns = 0;
			bool ofRows = list.Count > 0;
			foreach (object item in list)
			{
				IList row = item as IList;
				if (row == null)
				{
					ofRows = false;
					break;
				}
				columns = Math.Max(columns, row.Count);
			}
			if (!ofRows)
			{
				SetSize(1, list.Count);
				for (int c = 0; c < list.Count; c++)
					SetValue(0, c, list[c]);
				return;
			}
			SetSize(list.Count, columns);
			for (int r = 0; r < list.Count; r++)
			{
				IList row = (IList)list[r];
				for (int c = 0; c < row.Count; c++)
					SetValue(r, c, row[c]);
			}
		}

		private void SetValue(int row, int column, object value)
		{
			values[row, column] = value == DBNull.Value ? null : value;
		}

		internal static bool IsNumber(object value)
		{
			IConvertible convertible = value as IConvertible;
			return convertible != null && IsNumberCode(convertible.GetTypeCode());
		}

		private static bool IsNumberCode(TypeCode code)
		{
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}

		/// <summary>
		/// Number of rows.
		/// </summary>
		public int GetRowCount()
		{
			return values.GetLength(0);
		}

		/// <summary>
		/// Number of columns.
		/// </summary>
		public int GetColumnCount()
		{
			return values.GetLength(1);
		}

		/// <summary>
		/// The value of a cell as a double: 0 for an empty or non-numeric cell.
		/// </summary>
		public double GetValue(int row, int column)
		{
			object value = values[row, column];
			return IsNumber(value) ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : 0.0;
		}

		/// <summary>
		/// The value of a cell: null for an empty cell.
		/// </summary>
		public object GetObjectValue(int row, int column)
		{
			return values[row, column];
		}

		/// <summary>
		/// The value of a cell as text.
		/// </summary>
		public object GetStringValue(int row, int column)
		{
			object value = values[row, column];
			return value == null ? string.Empty : value.ToString();
		}

		/// <summary>
		/// The label of a row: the given one, else the row's value in the first text column, else a numbered label.
		/// </summary>
		public string GetRowLabel(int row)
		{
			if (rowLabels != null && row >= 0 && row < rowLabels.Length)
				return rowLabels[row];
			if (labelColumn == -2)
			{
				labelColumn = -1;
				for (int c = 0; c < GetColumnCount() && labelColumn < 0; c++)
					if (IsColumnString(c))
						labelColumn = c;
			}
			if (labelColumn >= 0 && row >= 0 && row < GetRowCount())
				return (string)GetStringValue(row, labelColumn);
			return DataConstString.DemoRowLabel + " " + (row + 1);
		}

		/// <summary>
		/// The label of a column: its name, else a numbered label.
		/// </summary>
		public string GetColumnLabel(int column)
		{
			if (column >= 0 && column < columnLabels.Length && columnLabels[column] != null)
				return columnLabels[column];
			return DataConstString.DemoColLabel + " " + (column + 1);
		}

		/// <summary>
		/// The smallest numeric value, 0 if there is none.
		/// </summary>
		public double GetDataMin()
		{
			return Extreme(this, -1, false, false);
		}

		/// <summary>
		/// The largest numeric value, 0 if there is none.
		/// </summary>
		public double GetDataMax()
		{
			return Extreme(this, -1, true, false);
		}

		/// <summary>
		/// The smallest numeric value of a column, 0 if there is none.
		/// </summary>
		public double GetDataMinColumn(int column)
		{
			return Extreme(this, column, false, false);
		}

		/// <summary>
		/// The largest numeric value of a column, 0 if there is none.
		/// </summary>
		public double GetDataMaxColumn(int column)
		{
			return Extreme(this, column, true, false);
		}

		// The extreme numeric value of a column of the data, or of all columns for -1; found: 0 already counts as a value.
		internal static double Extreme(IChartData data, int column, bool max, bool found)
		{
			double result = 0.0;
			for (int c = 0; c < data.GetColumnCount(); c++)
			{
				if (column >= 0 && c != column)
					continue;
				for (int r = 0; r < data.GetRowCount(); r++)
				{
					if (!IsNumber(data.GetObjectValue(r, c)))
						continue;
					double value = data.GetValue(r, c);
					if (!double.IsNaN(value) && (!found || (max ? value > result : value < result)))
					{
						result = value;
						found = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Whether a column holds numbers: by its type, else by its values.
		/// </summary>
		public bool IsColumnNumeric(int column)
		{
			if (columnTypes[column] != null)
				return IsNumberCode(Type.GetTypeCode(columnTypes[column]));
			for (int r = 0; r < GetRowCount(); r++)
				if (values[r, column] != null && !IsNumber(values[r, column]))
					return false;
			return true;
		}

		/// <summary>
		/// Whether a cell holds a number (an empty cell: whether its column does).
		/// </summary>
		public bool IsColumnNumeric(int row, int column)
		{
			object value = values[row, column];
			return value == null ? IsColumnNumeric(column) : IsNumber(value);
		}

		/// <summary>
		/// Whether a column holds values shown as text: neither numbers nor dates.
		/// </summary>
		public bool IsColumnString(int column)
		{
			return !IsColumnNumeric(column) && !IsColumnDateTime(column);
		}

		/// <summary>
		/// Whether a column holds dates: by its type, else by its values.
		/// </summary>
		public bool IsColumnDateTime(int column)
		{
			if (columnTypes[column] != null)
				return columnTypes[column] == typeof(DateTime);
			bool found = false;
			for (int r = 0; r < GetRowCount(); r++)
			{
				if (values[r, column] == null)
					continue;
				if (!(values[r, column] is DateTime))
					return false;
				found = true;
			}
			return found;
		}

		/// <summary>
		/// Raw data takes no row labels from a column.
		/// </summary>
		public bool GetUseRowLabels()
		{
			return false;
		}

		/// <summary>
		/// Raw data takes no row labels from a column: -1.
		/// </summary>
		public int GetRowLabelsColumn()
		{
			return -1;
		}
	}
}
