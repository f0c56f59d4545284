using System;
using System.Drawing;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.ColorModel
{
	/// <summary>
	/// Colour model with a palette of basic colours: one colour a row or a column of the data,
	/// scaled by the data value, optionally grayscale, with an alpha level.
	/// </summary>
	public class SimpleColorModel : IColorModel
	{
		private static readonly Color[] BasicColors = new Color[]
		{
			Color.Red, Color.Blue, Color.Green, Color.Yellow, Color.Magenta,
			Color.Cyan, Color.Orange, Color.Purple, Color.Brown, Color.Gray
		};

		protected Color[] palette = BasicColors;
		protected byte alpha = 255;
		protected IChartData data;
		private bool colorByRow;
		private ColorScaling scaling = ColorScaling.None;
		private bool grayscale;

		/// <summary>
		/// Creates the model; colorByRow gives each row (else each column) its own colour.
		/// </summary>
		public SimpleColorModel(bool colorByRow)
		{
			this.colorByRow = colorByRow;
		}

		protected SimpleColorModel(byte alpha)
		{
			this.alpha = alpha;
		}

		/// <summary>
		/// Whether each row (true) or each column (false) gets its own colour.
		/// </summary>
		public void SetColorByRow(bool b)
		{
			colorByRow = b;
		}

		public bool GetColorByRow()
		{
			return colorByRow;
		}

		/// <summary>
		/// How a colour is lightened by the data value.
		/// </summary>
		public void SetColorScaling(ColorScaling s)
		{
			scaling = s;
		}

		public void SetGrayscale(bool b)
		{
			grayscale = b;
		}

		/// <summary>
		/// The colour of the index-th row or column before scaling.
		/// </summary>
		protected virtual Color GetColor(int index)
		{
			return palette[index % palette.Length];
		}

		/// <summary>
		/// The number of rows or columns that get a colour.
		/// </summary>
		protected int ItemCount()
		{
			if (data == null)
			{
				return 1;
			}
			return Math.Max(1, colorByRow ? data.GetRowCount() : data.GetColumnCount());
		}

		public Color getFillColor(int row, int column, double dataValue)
		{
			Color c = GetColor(Math.Abs(colorByRow ? row : column));
			double light = 0;
			double t = 1;
			if (data != null && data.GetDataMax() > data.GetDataMin())
			{
				t = Math.Min(1, Math.Max(0, (dataValue - data.GetDataMin()) / (data.GetDataMax() - data.GetDataMin())));
			}
			switch (scaling)
			{
				case ColorScaling.Increasing:
					light = (1 - t) * 0.6;
					break;
				case ColorScaling.Decreasing:
					light = t * 0.6;
					break;
				case ColorScaling.Oscillating:
					light = (row + column) % 2 == 1 ? 0.3 : 0;
					break;
				case ColorScaling.Random:
					light = Math.Abs(row * 31 + column * 17) % 7 / 10.0;
					break;
			}
			int r = (int)(c.R + (255 - c.R) * light);
			int g = (int)(c.G + (255 - c.G) * light);
			int b = (int)(c.B + (255 - c.B) * light);
			if (grayscale)
			{
				r = g = b = (r * 30 + g * 59 + b * 11) / 100;
			}
			return Color.FromArgb(alpha, r, g, b);
		}

		/// <summary>
		/// The outline is the fill colour darkened.
		/// </summary>
		public Color getOutlineColor(int row, int column, double datavalue)
		{
			Color c = getFillColor(row, column, datavalue);
			return Color.FromArgb(alpha, c.R * 2 / 3, c.G * 2 / 3, c.B * 2 / 3);
		}

		public int getFillPattern(int row, int column, double dataValue)
		{
			return 0;
		}

		public byte GetAlpha()
		{
			return alpha;
		}

		public virtual void ResetColorModel()
		{
		}

		public void SetData(IChartData dataModel)
		{
			data = dataModel;
		}

		public IChartData GetData()
		{
			return data;
		}

		public void SetPalette(Color[] palette)
		{
			if (palette != null && palette.Length > 0)
			{
				this.palette = palette;
				ResetColorModel();
			}
		}

		public Color[] GetPalette()
		{
			return palette;
		}

		public PaintElement GetPE(int row, int column, double dataValue)
		{
			PaintElement pe = new PaintElement();
			pe.Fill = getFillColor(row, column, dataValue);
			pe.Stroke = getOutlineColor(row, column, dataValue);
			return pe;
		}
	}
}
