namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Texts used by the data classes; the chart sets them from its string resources.
	/// </summary>
	public class DataConstString
	{
		/// <summary>
		/// Message of the exception thrown for a data source that can't be read.
		/// </summary>
		public static string DataExcpText = "The data source is not supported.";

		/// <summary>
		/// Word before the number of a column that has no label.
		/// </summary>
		public static string DemoColLabel = "Column";

		/// <summary>
		/// Word before the number of a row that has no label.
		/// </summary>
		public static string DemoRowLabel = "Row";
	}
}
