using System;
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Colour and sorting helpers.
	/// </summary>
	public sealed class MiscFunctions
	{
		private MiscFunctions()
		{
		}

		/// <summary>
		/// Adds amount to each of the red, green and blue components (negative darkens), keeping alpha.
		/// </summary>
		public static Color BrightenColor(Color c, int amount)
		{
			return Color.FromArgb(c.A, Clamp(c.R + amount), Clamp(c.G + amount), Clamp(c.B + amount));
		}

		/// <summary>
		/// Darkens a colour by a fraction (0 to 1) of each component, keeping alpha.
		/// </summary>
		public static Color DarkenColor(Color c, double fraction)
		{
			double f = 1.0 - fraction;
			return Color.FromArgb(c.A, Clamp((int)(c.R * f)), Clamp((int)(c.G * f)), Clamp((int)(c.B * f)));
		}

		/// <summary>
		/// Returns the indices of the values in ascending order of value (equal values keep their order).
		/// </summary>
		public static int[] GetSortedOrderDouble(double[] values)
		{
			int[] order = new int[values.Length];
			for (int i = 0; i < order.Length; i++)
				order[i] = i;
			// insertion sort: stable
			for (int i = 1; i < order.Length; i++)
			{
				int k = order[i];
				int j = i - 1;
				while (j >= 0 && values[order[j]] > values[k])
				{
					order[j + 1] = order[j];
					j--;
				}
				order[j + 1] = k;
			}
			return order;
		}

		private static int Clamp(int v)
		{
			return Math.Max(0, Math.Min(255, v));
		}
	}
}
