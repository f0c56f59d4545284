using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace ChartExample
{
	/// <summary>
	/// A Form holding an UltraChart that fills it, bound to a small DataTable.
	/// </summary>
	public class ChartForm : Form
	{
		private UltraChart chart;

		public ChartForm(ChartType chartType)
		{
			this.Text = "Chart example - " + chartType;
			this.ClientSize = new Size(800, 560);

			this.chart = new UltraChart();
			this.chart.Dock = DockStyle.Fill;
			this.chart.ChartType = chartType;
			this.chart.Legend.Visible = true;
			this.chart.Data.DataSource = CreateData();
			this.chart.Data.UseRowLabelsColumn = true;
			this.chart.Data.RowLabelsColumn = 0;
			this.chart.Data.ZeroAligned = true;
			this.chart.DataBind();
			this.Controls.Add(this.chart);
		}

		/// <summary>
		/// Fruit sold per quarter: a label column and three value columns.
		/// </summary>
		private static DataTable CreateData()
		{
			DataTable table = new DataTable("Sales");
			table.Columns.Add("Quarter", typeof(string));
			table.Columns.Add("Apples", typeof(double));
			table.Columns.Add("Pears", typeof(double));
			table.Columns.Add("Plums", typeof(double));
			table.Rows.Add("Q1", 30, 20, 12);
			table.Rows.Add("Q2", 45, 25, 18);
			table.Rows.Add("Q3", 60, 35, 22);
			table.Rows.Add("Q4", 40, 30, 15);
			return table;
		}
	}
}
