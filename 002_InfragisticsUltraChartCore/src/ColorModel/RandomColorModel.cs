using System;
using System.Collections;
using System.Drawing;

namespace Infragistics.UltraChart.Core.ColorModel
{
	/// <summary>
	/// Colour model of random colours between two colours. The random sequence starts from a fixed seed,
	/// so the same chart always gets the same colours.
	/// </summary>
	public class RandomColorModel : SimpleColorModel
	{
		private const int Seed = 1234;
		private Color begin = Color.FromArgb(40, 40, 40);
		private Color end = Color.FromArgb(250, 250, 250);
		private Random random;
		private ArrayList colors = new ArrayList();

		public RandomColorModel() : this(255)
		{
		}

		public RandomColorModel(byte alpha) : base(alpha)
		{
			ResetColorModel();
		}

		/// <summary>
		/// Random colours whose red, green and blue lie between those of begin and end.
		/// </summary>
		public RandomColorModel(Color begin, Color end, byte alpha) : base(alpha)
		{
			this.begin = begin;
			this.end = end;
			ResetColorModel();
		}

		protected override Color GetColor(int index)
		{
			while (colors.Count <= index)
			{
				colors.Add(NextColor(random));
			}
			return (Color)colors[index];
		}

		/// <summary>
		/// The next colour of the random sequence.
		/// </summary>
		protected virtual Color NextColor(Random random)
		{
			return Color.FromArgb(Between(random, begin.R, end.R), Between(random, begin.G, end.G), Between(random, begin.B, end.B));
		}

		private static int Between(Random random, int a, int b)
		{
			return random.Next(Math.Min(a, b), Math.Max(a, b) + 1);
		}

		/// <summary>
		/// Restarts the random sequence from its seed.
		/// </summary>
		public override void ResetColorModel()
		{
			random = new Random(Seed);
			colors.Clear();
		}
	}
}
