using System;

using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Demo data of a candle chart: a date column and the open, high, low, close and volume columns.
	/// </summary>
	public class CandleChartDemoData : ChartDataAdapter
	{
		/// <summary>
		/// Makes twenty days of prices from the fixed seed DefaultConstants.D_RandomSeed.
		/// </summary>
		public CandleChartDemoData()
		{
			const int days = 20;
			Random random = new Random(DefaultConstants.D_RandomSeed);
			SetSize(days, 6);
			columnLabels = new string[] { "Date", "Open", "High", "Low", "Close", "Volume" };
			columnTypes = new Type[] { typeof(DateTime), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double) };
			rowLabels = new string[days];
			DateTime start = new DateTime(2005, 1, 3);
			double close = 50.0;
			for (int r = 0; r < days; r++)
			{
				double open = close;
				close = Math.Max(1.0, open + random.Next(-50, 51) / 10.0);
				values[r, 0] = start.AddDays(r);
				values[r, 1] = open;
				values[r, 2] = Math.Max(open, close) + random.Next(0, 30) / 10.0;
				values[r, 3] = Math.Max(0.5, Math.Min(open, close) - random.Next(0, 30) / 10.0);
				values[r, 4] = close;
				values[r, 5] = (double)random.Next(1000, 10000);
				rowLabels[r] = start.AddDays(r).ToShortDateString();
			}
		}
	}
}
