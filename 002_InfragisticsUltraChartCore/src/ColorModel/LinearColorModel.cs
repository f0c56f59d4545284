using System;
using System.Drawing;

namespace Infragistics.UltraChart.Core.ColorModel
{
	/// <summary>
	/// Colour model that runs from one colour to another over the rows or columns of the data.
	/// </summary>
	public class LinearColorModel : SimpleColorModel
	{
		private Color begin;
		private Color end;

		public LinearColorModel(Color begin, Color end, byte alpha) : base(alpha)
		{
			this.begin = begin;
			this.end = end;
			palette = new Color[] { begin, end };
		}

		protected override Color GetColor(int index)
		{
			int count = ItemCount();
			double t = count > 1 ? Math.Min(1.0, (double)index / (count - 1)) : 0.0;
			return Color.FromArgb(
				(int)(begin.R + (end.R - begin.R) * t),
				(int)(begin.G + (end.G - begin.G) * t),
				(int)(begin.B + (end.B - begin.B) * t));
		}
	}
}
