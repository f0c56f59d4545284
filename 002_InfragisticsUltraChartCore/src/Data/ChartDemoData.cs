using System;

using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Random whole numbers shown while the chart has no data source, with numbered row and column labels.
	/// </summary>
	public class ChartDemoData : ChartDataAdapter
	{
		/// <summary>
		/// Makes rows x columns values from minValue to maxValue; unless timeSeeded, from the fixed seed
		/// DefaultConstants.D_RandomSeed, so the same demo chart is drawn each time.
		/// </summary>
		public ChartDemoData(int rows, int columns, int minValue, int maxValue, bool timeSeeded)
		{
			Random random = timeSeeded ? new Random() : new Random(DefaultConstants.D_RandomSeed);
			SetSize(rows, columns);
			for (int r = 0; r < rows; r++)
				for (int c = 0; c < columns; c++)
					values[r, c] = (double)random.Next(minValue, maxValue + 1);
		}
	}
}
