using System;
using System.Drawing;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Text measurement in pixels, done with GDI+ as the renderer draws: Graphics.MeasureString(text, font).
	/// </summary>
	public sealed class Platform
	{
		private static Bitmap bitmap;
		private static Graphics graphics;
		private static readonly object sync = new object();

		private Platform()
		{
		}

		/// <summary>
		/// Size of a string drawn in the given font, in pixels.
		/// </summary>
		public static SizeF GetStringSizePixels(string text, Font font)
		{
			if (text == null || font == null)
				return SizeF.Empty;
			lock (sync)
			{
				if (graphics == null)
				{
					bitmap = new Bitmap(1, 1);
					graphics = Graphics.FromImage(bitmap);
				}
				return graphics.MeasureString(text, font);
			}
		}

		/// <summary>
		/// Width in pixels that percent percent of the strings fit in (100: the widest).
		/// </summary>
		public static int GetStringArrayAverageSizePixels(object[] strings, Font font, int percent)
		{
			if (strings == null || strings.Length == 0)
				return 0;
			float[] widths = new float[strings.Length];
			for (int i = 0; i < strings.Length; i++)
				widths[i] = strings[i] == null ? 0f : GetStringSizePixels(strings[i].ToString(), font).Width;
			Array.Sort(widths);
			int index = (widths.Length * Math.Max(0, Math.Min(100, percent)) + 99) / 100 - 1;
			return (int)Math.Ceiling(widths[Math.Max(0, index)]);
		}
	}
}
