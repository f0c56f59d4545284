/*
 * Draws a heat map as a grid of rectangles that split the outer bounds evenly, one per data cell,
 * filled row by row from the top. Each fill is blended channel by channel between two colour-model
 * colours, by where the cell's value sits in the data's min..max range. Null or DBNull cells are
 * skipped when NullHandling is DontPlot. Each rectangle records its row and column. It also holds
 * an array of its own value and the values to its right, below, and diagonally below-right.
 */
using System;
using System.Drawing;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// 2D heat map: one box a data value, rows top to bottom (as the grid labels them) and columns left to right,
	/// coloured from the colour model's first colour (data minimum) to its last (data maximum).
	/// </summary>
	public class HeatMapLayer : ChartLayer
	{
		public HeatMapLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Heatmap);
		}

		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_HeatMap");
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			HeatMapChartAppearance appearance = (HeatMapChartAppearance)GetAppearance();
			int rows = data.GetRowCount();
			int cols = data.GetColumnCount();
			double dataMin = data.GetDataMin();
			double dataMax = data.GetDataMax();
			// Both end colours are read once, before the loop: the fill for cell (0,0) at value 0,
			// and the fill for the last cell at dataMax.
			Color fromColor = colorModel.getFillColor(0, 0, 0);
			Color toColor = colorModel.getFillColor(rows - 1, cols - 1, dataMax);
			int alpha = colorModel.GetAlpha();

			for (int row = 0; row < rows; row++)
			{
				// Edges are found by multiplying before dividing, so neighbouring rows share an
				// edge and the last row ends exactly at Bottom. For example, a height of 100 split
				// into 3 rows gives edges at 0, 33, 66 and 100.
				int top = outerBounds.Top + row * outerBounds.Height / rows;
				int bottom = outerBounds.Top + (row + 1) * outerBounds.Height / rows;
				for (int col = 0; col < cols; col++)
				{
					object val = data.GetObjectValue(row, col);
					// Outside DontPlot, an empty cell is drawn with whatever number GetValue gives
					// it.
					if ((val == null || val == DBNull.Value) && appearance.NullHandling == NullHandling.DontPlot)
					{
						continue;
					}
					double value = data.GetValue(row, col);
					// For example, with min 10, max 30 and value 25, the ratio is 0.75. When all
					// values are equal it is 0, and the clamp keeps every fill between the two end
					// colours.
					double ratio = dataMax > dataMin ? (value - dataMin) / (dataMax - dataMin) : 0;
					ratio = Math.Min(Math.Max(ratio, 0), 1);
					int left = outerBounds.Left + col * outerBounds.Width / cols;
					int right = outerBounds.Left + (col + 1) * outerBounds.Width / cols;

					Box box = new Box(new Rectangle(left, top, right - left, bottom - top));
					box.fillColor = Color.FromArgb(alpha,
						(int)(fromColor.R + (toColor.R - fromColor.R) * ratio),
						(int)(fromColor.G + (toColor.G - fromColor.G) * ratio),
						(int)(fromColor.B + (toColor.B - fromColor.B) * ratio));
					box.drawColor = box.fillColor;
					box.Row = row;
					box.Column = col;
					box.Value = new object[] { value, GetValueOrNull(row, col + 1), GetValueOrNull(row + 1, col), GetValueOrNull(row + 1, col + 1) };
					box.Caps = PCaps.All;
					box.Chart = ChartType.HeatMap;
					box.Layer = this;
					box.Path = Path;
					scene.Add(box);
				}
			}
		}

		/// <summary>
		/// The value at row, column for the tooltip's corner values, or null outside the data.
		/// </summary>
		private object GetValueOrNull(int row, int col)
		{
			// Only the upper bounds are checked, since the callers pass row+1 and col+1 and never
			// a negative index.
			if (row >= data.GetRowCount() || col >= data.GetColumnCount())
			{
				return null;
			}
			return data.GetValue(row, col);
		}
	}
}
