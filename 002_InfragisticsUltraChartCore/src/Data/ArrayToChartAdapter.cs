namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Chart data over a two-dimensional array of values, [row, column].
	/// </summary>
	public class ArrayToChartAdapter : ChartDataAdapter
	{
		/// <summary>
		/// Reads the array.
		/// </summary>
		public ArrayToChartAdapter(double[,] data)
		{
			ReadArray(data);
		}
	}
}
