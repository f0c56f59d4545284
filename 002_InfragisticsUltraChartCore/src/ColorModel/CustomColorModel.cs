using System;
using System.Drawing;

namespace Infragistics.UltraChart.Core.ColorModel
{
	/// <summary>
	/// Colour model from a given palette: its colours in order, or picked at random from a fixed seed.
	/// </summary>
	public class CustomColorModel : RandomColorModel
	{
		private bool random;

		public CustomColorModel(Color[] palette, bool random, byte alpha) : base(alpha)
		{
			this.random = random;
			if (palette != null && palette.Length > 0)
			{
				this.palette = palette;
			}
		}

		protected override Color GetColor(int index)
		{
			return random ? base.GetColor(index) : palette[index % palette.Length];
		}

		protected override Color NextColor(Random random)
		{
			return palette[random.Next(palette.Length)];
		}
	}
}
