using System;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// The data item an event is about: its row, column, value and labels, and the layer that drew it.
	/// </summary>
	public class ChartDataEventArgs : EventArgs
	{
		private int row;
		private int column;
		private double dataValue;
		private string layerId;
		private object rowLabel;
		private object columnLabel;

		/// <summary>
		/// Describes a data item.
		/// </summary>
		public ChartDataEventArgs(int row, int column, double dataValue, string layerId, object rowLabel, object columnLabel)
		{
			this.row = row;
			this.column = column;
			this.dataValue = dataValue;
			this.layerId = layerId;
			this.rowLabel = rowLabel;
			this.columnLabel = columnLabel;
		}

		/// <summary>
		/// The row of the item in the data.
		/// </summary>
		public int DataRow
		{
			get
			{
				return row;
			}
		}

		/// <summary>
		/// The column of the item in the data.
		/// </summary>
		public int DataColumn
		{
			get
			{
				return column;
			}
		}

		/// <summary>
		/// The value of the item.
		/// </summary>
		public double DataValue
		{
			get
			{
				return dataValue;
			}
		}

		/// <summary>
		/// The ID of the layer that drew the item.
		/// </summary>
		public string LayerID
		{
			get
			{
				return layerId;
			}
		}

		/// <summary>
		/// The label of the item's row.
		/// </summary>
		public object RowLabel
		{
			get
			{
				return rowLabel;
			}
		}

		/// <summary>
		/// The label of the item's column.
		/// </summary>
		public object ColumnLabel
		{
			get
			{
				return columnLabel;
			}
		}
	}
}
