using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Infragistics.Tests
{
	// Inside namespace Infragistics, UltraChart would name the namespace Infragistics.UltraChart.
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// The 3D chart types through the control, as a program uses them (jobs 13 to 16): bound data,
	/// the faces or wedges that the values give, and a click or hover on a drawn 3D item.
	/// </summary>
	public class Chart3DTests
	{
		/// <summary>
		/// Two rows (Q1, Q2) of two values (Apples, Pears), after a label column.
		/// </summary>
		private static MouseChart Bound(ChartType type)
		{
			DataTable table = new DataTable("Fruit");
			table.Columns.Add("Quarter", typeof(string));
			table.Columns.Add("Apples", typeof(double));
			table.Columns.Add("Pears", typeof(double));
			table.Rows.Add("Q1", 10, 20);
			table.Rows.Add("Q2", 40, 30);

			MouseChart chart = new MouseChart();
			chart.Size = new Size(500, 400);
			chart.ChartType = type;
			chart.Data.DataSource = table;
			chart.Data.UseRowLabelsColumn = true;
			chart.Data.RowLabelsColumn = 0;
			chart.DataBind();
			chart.RenderChart();
			Assert.True(chart.IsDataValid, chart.DataValidityMessage);
			return chart;
		}

		private static ArrayList Items(UltraChart chart, Type type)
		{
			ArrayList items = new ArrayList();
			foreach (Primitive p in chart.ChartCore.SceneGraph)
			{
				if (type.IsInstanceOfType(p) && p.Layer == chart.ChartCore.GetChartLayer())
				{
					items.Add(p);
				}
			}
			return items;
		}

		private static IFGOFF Shape(ArrayList shapes, int row, int column)
		{
			foreach (IFGOFF shape in shapes)
			{
				if (shape.Row == row && shape.Column == column)
				{
					return shape;
				}
			}
			return null;
		}

		/// <summary>
		/// Lowest and highest y of a shape's vertices.
		/// </summary>
		private static float[] YRange(IFGOFF shape)
		{
			float min = float.MaxValue, max = float.MinValue;
			for (int i = 1; i < shape.vert.Length; i += 3)
			{
				min = Math.Min(min, shape.vert[i]);
				max = Math.Max(max, shape.vert[i]);
			}
			return new float[] { min, max };
		}

		/// <summary>
		/// A pixel where the renderer drew the primitive on top of everything else.
		/// </summary>
		private static Point PointOn(UltraChart chart, Primitive p)
		{
			PointF[] hull = chart.Renderer.GetHull(p);
			Assert.NotNull(hull);
			float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
			foreach (PointF q in hull)
			{
				x0 = Math.Min(x0, q.X);
				y0 = Math.Min(y0, q.Y);
				x1 = Math.Max(x1, q.X);
				y1 = Math.Max(y1, q.Y);
			}
			Point found = Point.Empty;
			int best = -1;
			for (int x = (int)x0; x <= x1; x++)
			{
				for (int y = (int)y0; y <= y1; y++)
				{
					// the pixel with most of the item around it
					if (chart.Renderer.PrimitiveAtPoint(new Point(x, y)) == p)
					{
						int around = 0;
						for (int d = 1; d < 8 && chart.Renderer.PrimitiveAtPoint(new Point(x + d, y + d)) == p && chart.Renderer.PrimitiveAtPoint(new Point(x - d, y - d)) == p; d++)
						{
							around++;
						}
						if (around > best)
						{
							best = around;
							found = new Point(x, y);
						}
					}
				}
			}
			Assert.True(best >= 0, "the item is drawn");
			return found;
		}

		private static ChartDataEventArgs ClickOn(MouseChart chart, Primitive p)
		{
			ChartDataEventArgs clicked = null;
			chart.ChartDataClicked += delegate(object sender, ChartDataEventArgs e) { clicked = e; };
			chart.Click(PointOn(chart, p));
			Assert.NotNull(clicked);
			return clicked;
		}

		[Fact]
		public void Column3DBoxesStandOnTheFloorWithHeightsFromTheValuesAndAClickFindsOne()
		{
			MouseChart chart = Bound(ChartType.Column3D);
			ArrayList boxes = Items(chart, typeof(IFGOFF));
			Assert.Equal(4, boxes.Count);
			double[,] values = { { 10, 20 }, { 40, 30 } };
			float unit = YRange(Shape(boxes, 0, 0))[1] / 10;
			foreach (IFGOFF box in boxes)
			{
				float[] y = YRange(box);
				Assert.Equal(0, y[0], 2);
				Assert.Equal(values[box.Row, box.Column] * unit, y[1], 2);
				Assert.Equal("Border.Title.Grid3D.Chart", box.Path);
			}

			// Stacked, the rows of a column stand on each other.
			MouseChart stacked = Bound(ChartType.StackColumn3D);
			ArrayList stacks = Items(stacked, typeof(IFGOFF));
			float[] q1 = YRange(Shape(stacks, 0, 1));
			float[] q2 = YRange(Shape(stacks, 1, 1));
			Assert.Equal(q1[1], q2[0], 2);
			Assert.Equal((q1[1] - q1[0]) * 30 / 20, q2[1] - q2[0], 2);
			// 3D bars write their value labels downwards, side by side
			Assert.Contains(System.Linq.Enumerable.Cast<object>(Bound(ChartType.BarChart3D).ChartCore.SceneGraph), p => p is Text3D && ((Text3D)p).GetTextString() == "40.00" && ((Text3D)p).labelStyle.Orientation == TextOrientation.VerticalLeftFacing);

			// Q2 Apples, the highest box, is drawn and a click on it raises its row, column and value.
			ChartDataEventArgs clicked = ClickOn(chart, Shape(boxes, 1, 0));
			Assert.Equal(1, clicked.DataRow);
			Assert.Equal(1, clicked.DataColumn);
			Assert.Equal(40.0, clicked.DataValue);
			Assert.Equal("Q2", clicked.RowLabel);
			Assert.Equal("Apples", clicked.ColumnLabel);
		}

		[Fact]
		public void Axis3DMapsFromItsStartTowardsItsEndAndBackThroughItsLogarithm()
		{
			// Half way along an axis that runs towards smaller x lies half way between its ends.
			Vector3D half = Axis3D.AxisDataPointLinear3D(new Vector3D(100, 0, 50), new Vector3D(0, 80, 50), 0, 10, 5);
			Assert.Equal(50f, half.x, 3);
			Assert.Equal(40f, half.y, 3);
			Assert.Equal(50f, half.z, 3);

			// The value axis: a window set over the whole range follows a new maximum, and set logarithmic it maps back.
			IAdvanceAxis y = (IAdvanceAxis)Bound(ChartType.Column3D).ChartCore.GetChartLayer().Grid["Y"];
			y.WindowMinimum = y.Minimum;
			y.Maximum = 80.0;
			Assert.Equal(80.0, (double)y.WindowMaximum, 6);
			y.RulerType = NumericAxisType.Logarithmic;
			y.LogBase = 10;
			y.Exponent_min = 0;
			y.Exponent_max = 2;
			y.MapMinimum = 0;
			y.MapMaximum = 100;
			Assert.Equal(50.0, y.Map(10.0), 6);
			Assert.Equal(10.0, (double)y.MapInverse(50), 6);
		}

		[Fact]
		public void Line3DRibbonsAndArea3DSlabsFollowTheValuesAndHoverFindsThem()
		{
			MouseChart chart = Bound(ChartType.LineChart3D);
			ArrayList ribbons = Items(chart, typeof(IFGOFF));
			// One segment a row, from Apples to Pears; the value axis runs from the data minimum 10 to 40.
			Assert.Equal(2, ribbons.Count);
			IFGOFF q1 = Shape(ribbons, 0, 0);
			IFGOFF q2 = Shape(ribbons, 1, 0);
			float unit = (q2.vert[1] - q1.vert[1]) / 30;
			Assert.True(unit > 0);
			// Vertex 1 is at Apples, vertex 2 at Pears (rounded to whole volume units).
			Assert.InRange(q1.vert[7], q1.vert[1] + 10 * unit - 1, q1.vert[1] + 10 * unit + 1);
			Assert.InRange(q2.vert[7], q1.vert[1] + 20 * unit - 1, q1.vert[1] + 20 * unit + 1);
			Assert.True(q2.vert[5] > q1.vert[5], "Q2 lies behind Q1");

			ChartDataEventArgs over = null;
			chart.DataItemOver += delegate(object sender, ChartDataEventArgs e) { over = e; };
			chart.Move(PointOn(chart, q2));
			Assert.NotNull(over);
			// The hovered ribbon is highlighted by the outline the renderer drew it in.
			Assert.Single(System.Linq.Enumerable.OfType<Polygon>(chart.ChartCore.GetAdornmentLayer().GetAdornmentSceneGraph()));
			Assert.Equal(1, over.DataRow);
			Assert.Equal(1, over.DataColumn);
			Assert.Equal(40.0, over.DataValue);

			MouseChart area = Bound(ChartType.AreaChart3D);
			ArrayList slabs = Items(area, typeof(IFGOFF));
			Assert.Equal(2, slabs.Count);
			float[] a1 = YRange(Shape(slabs, 0, 0));
			float[] a2 = YRange(Shape(slabs, 1, 0));
			// Both stand on the base of the axis; Q2 reaches 40, Q1 20 (its Pears end).
			Assert.Equal(a1[0], a2[0], 2);
			Assert.InRange(a1[1] - a1[0], (a2[1] - a2[0]) / 3 - 1, (a2[1] - a2[0]) / 3 + 1);
			ChartDataEventArgs clicked = ClickOn(area, Shape(slabs, 1, 0));
			Assert.Equal(1, clicked.DataRow);
			Assert.Equal(40.0, clicked.DataValue);
		}

		[Fact]
		public void Pie3DWedgesSweepTheValuesShareAndAClickFindsOne()
		{
			MouseChart chart = Bound(ChartType.Pie3D);
			ArrayList wedges = Items(chart, typeof(Wedge3D));
			// The pie shows the first value column: Apples 10 and 40, a fifth and four fifths.
			Assert.Equal(2, wedges.Count);
			Wedge3D q1 = (Wedge3D)wedges[0];
			Wedge3D q2 = (Wedge3D)wedges[1];
			// Wedge3D keeps its end angle in angleSweep.
			Assert.Equal(72, q1.angleSweep - q1.startAngle, 1);
			Assert.Equal(288, q2.angleSweep - q2.startAngle, 1);
			Assert.Equal(q1.angleSweep, q2.startAngle, 1);

			// The pie is drawn tilted: wider than high.
			PointF[] hull = chart.Renderer.GetHull(q2);
			float left = float.MaxValue, right = float.MinValue, top = float.MaxValue, bottom = float.MinValue;
			foreach (PointF p in hull)
			{
				left = Math.Min(left, p.X);
				right = Math.Max(right, p.X);
				top = Math.Min(top, p.Y);
				bottom = Math.Max(bottom, p.Y);
			}
			Assert.True(right - left > 1.5 * (bottom - top));

			ChartDataEventArgs clicked = ClickOn(chart, q2);
			Assert.Equal(1, clicked.DataRow);
			Assert.Equal(1, clicked.DataColumn);
			Assert.Equal(40.0, clicked.DataValue);
			Assert.Equal("Q2", clicked.RowLabel);
		}

		[Fact]
		public void Pie3DOthersWedgeGathersTheSmallValuesOnceAndIsFilteredByItsTotal()
		{
			// Under 25%, Q1's 10 goes to the Others wedge, which takes the row after the last.
			MouseChart chart = Bound(ChartType.Pie3D);
			chart.PieChart.OthersCategoryPercent = 25;
			chart.RenderChart();
			chart.Size = new Size(520, 400);
			chart.RenderChart();
			ArrayList wedges = Items(chart, typeof(Wedge3D));
			Assert.Equal(2, wedges.Count);
			Wedge3D others = (Wedge3D)wedges[1];
			Assert.Equal(2, others.Row);
			Assert.Equal(10.0, others.Value);
			Assert.Contains(System.Linq.Enumerable.Cast<object>(chart.ChartCore.SceneGraph), p => p is Text3D && ((Text3D)p).GetTextString() == "20.00% Others");

			// Drawn twice, a tooltip on the Others wedge lists its values once each.
			Infragistics.UltraChart.Core.Layers.TooltipLayer tooltip = new Infragistics.UltraChart.Core.Layers.TooltipLayer(chart, chart.ChartCore);
			chart.Tooltips.FormatString = "<DATA_VALUE:0>";
			tooltip.FillSceneGraph(new Infragistics.UltraChart.Core.SceneGraph(), others);
			Assert.Equal("10", tooltip.Text);

			// Min/max 15 to 50 shows Q2's 40 but neither the wedge nor the label of the Others total 10.
			chart.Data.UseMinMax = true;
			chart.Data.MinValue = 15;
			chart.Data.MaxValue = 50;
			chart.RenderChart();
			wedges = Items(chart, typeof(Wedge3D));
			Assert.Single(wedges);
			Assert.Equal(1, ((Wedge3D)wedges[0]).Row);
			Assert.DoesNotContain(System.Linq.Enumerable.Cast<object>(chart.ChartCore.SceneGraph), p => p is Text3D && ((Text3D)p).GetTextString().EndsWith("Others"));
		}

		[Fact]
		public void Heatmap3DSurfacePassesThroughTheValuesAndAClickFindsACell()
		{
			MouseChart chart = Bound(ChartType.Heatmap3D);
			ArrayList cells = Items(chart, typeof(IFGOFF));
			Assert.NotEmpty(cells);
			// The surface's grid points: the lowest (10, Q1 Apples) and highest (40, Q2 Apples) values
			// give its lowest and highest points, and 20 and 30 lie linearly between them.
			float low = float.MaxValue, high = float.MinValue;
			foreach (IFGOFF cell in cells)
			{
				float[] y = YRange(cell);
				low = Math.Min(low, y[0]);
				high = Math.Max(high, y[1]);
			}
			float unit = (high - low) / 30;
			bool at20 = false, at30 = false;
			foreach (IFGOFF cell in cells)
			{
				for (int i = 1; i < cell.vert.Length; i += 3)
				{
					at20 |= Math.Abs(cell.vert[i] - (low + 10 * unit)) < 0.01;
					at30 |= Math.Abs(cell.vert[i] - (low + 20 * unit)) < 0.01;
				}
			}
			Assert.True(at20 && at30);

			IFGOFF first = null;
			foreach (IFGOFF cell in cells)
			{
				if (cell.Row == 0 && cell.Column == 0)
				{
					first = cell;
				}
			}
			ChartDataEventArgs clicked = ClickOn(chart, first);
			Assert.Equal(0, clicked.DataRow);
			Assert.Equal(1, clicked.DataColumn);
			Assert.Equal(10.0, clicked.DataValue);
			Assert.Equal("Apples", clicked.ColumnLabel);
		}
	}
}
