using System;
using System.Windows.Forms;

using Infragistics.UltraChart.Shared.Styles;

namespace ChartExample
{
	/// <summary>
	/// Starts the chart example. The first argument names the ChartType (default Column).
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			ChartType chartType = ChartType.Column;
			if (args.Length > 0)
			{
				chartType = (ChartType)Enum.Parse(typeof(ChartType), args[0], true);
			}

			Application.EnableVisualStyles();
			Application.Run(new ChartForm(chartType));
		}
	}
}
