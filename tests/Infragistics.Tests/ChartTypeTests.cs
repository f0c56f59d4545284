/*
 * Draws each 2D chart type from a program's own tables and checks the primitives the chart layer
 * makes: their counts, sizes in proportion to values, order on screen and label texts. Draw builds
 * a MouseChart the way a program would, running the optional setup between choosing the data
 * source and DataBind. Scene<T> then filters the scene graph to data primitives, and HasText
 * searches the texts of every layer. Fruit supplies a 4 by 3 value grid for category charts, and
 * Points supplies an X, Y, radius and group table for bubble and scatter charts. The later tests
 * cover composite charts, data a type cannot show, and the demo data of design mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Infragistics.Tests
{
	// Inside namespace Infragistics, UltraChart would name the namespace Infragistics.UltraChart.
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// Each 2D chart type drawn through UltraChart from a program's own data (jobs 3 to 12, 23).
	/// </summary>
	public class ChartTypeTests
	{
		/// <summary>
		/// Fruit sold per quarter; the Apples column sums to 100.
		/// </summary>
		private static DataTable Fruit()
		{
			// The row totals are 60, 90, 80 and 70, which the stacked bar checks rely on.
			DataTable table = new DataTable("Fruit");
			table.Columns.Add("Quarter", typeof(string));
			table.Columns.Add("Apples", typeof(double));
			table.Columns.Add("Pears", typeof(double));
			table.Columns.Add("Plums", typeof(double));
			table.Rows.Add("Q1", 10, 20, 30);
			table.Rows.Add("Q2", 40, 30, 20);
			table.Rows.Add("Q3", 30, 10, 40);
			table.Rows.Add("Q4", 20, 40, 10);
			return table;
		}

		/// <summary>
		/// Points with a label, X, Y, radius and group column.
		/// </summary>
		private static DataTable Points()
		{
			// Five rows, a to e. Column 0 is the row label, so X, Y and R are table columns 1 to 3
			// and Group is column 4.
			DataTable table = new DataTable("Points");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("X", typeof(double));
			table.Columns.Add("Y", typeof(double));
			table.Columns.Add("R", typeof(double));
			table.Columns.Add("Group", typeof(string));
			table.Rows.Add("a", 1, 10, 2, "G1");
			table.Rows.Add("b", 2, 30, 5, "G2");
			table.Rows.Add("c", 4, 20, 3, "G1");
			table.Rows.Add("d", 5, 50, 8, "G2");
			table.Rows.Add("e", 8, 40, 4, "G1");
			return table;
		}

		/// <summary>
		/// Builds a chart of a type as a program does (data source with its label column, setup, DataBind) and draws it.
		/// </summary>
		private static UltraChart Draw(ChartType type, DataTable table, Action<UltraChart> setup = null)
		{
			// A MouseChart, so that tests can later move the pointer over it. It is returned as
			// UltraChart and cast back where needed.
			UltraChart chart = new MouseChart();
			chart.Size = new Size(400, 300);
			chart.ChartType = type;
			chart.DataSource = table;
			chart.Data.UseRowLabelsColumn = true;
			chart.Data.RowLabelsColumn = 0;
			if (setup != null)
			{
				setup(chart);
			}
			chart.DataBind();
			chart.RenderChart();
			return chart;
		}

		/// <summary>
		/// The primitives of type T in the chart's scene graph; with data, only those a chart layer made for a data item.
		/// </summary>
		private static List<T> Scene<T>(UltraChart chart, bool data = true) where T : Primitive
		{
			List<T> found = new List<T>();
			foreach (Primitive p in chart.ChartCore.SceneGraph)
			{
				// With data set, the primitive's layer must be a ChartLayer other than the
				// legend's, which drops legend primitives and those of other layers.
				if (p is T && (!data || p.Layer is ChartLayer && !(p.Layer is LegendLayer)))
				{
					found.Add((T)p);
				}
			}
			return found;
		}

		private static bool HasText(UltraChart chart, string text)
		{
			// Searches every layer, axes and legend included, for an exact text match.
			return Scene<Text>(chart, false).Exists(t => t.GetTextString() == text);
		}

		[Fact]
		public void BarChartsDrawABarPerValueAndStackedBarsEndToEnd()
		{
			// ZeroAligned starts bar lengths at zero, so the lengths scale with the values.
			UltraChart chart = Draw(ChartType.BarChart, Fruit(), c => c.Data.ZeroAligned = true);
			List<Box> bars = Scene<Box>(chart);
			Assert.Equal(12, bars.Count);
			// full is the width of a bar worth 40, so a bar worth 10 should be full / 4 wide,
			// within 2 pixels.
			int full = bars.Find(b => (double)b.Value == 40).rect.Width;
			foreach (Box b in bars)
			{
				Assert.InRange(b.rect.Width - (double)b.Value / 40 * full, -2, 2);
			}
			// values along the numeric X axis, series and rows along the Y axis
			Assert.True(HasText(chart, "20") && HasText(chart, "Pears") && HasText(chart, "Q3"));

			chart = Draw(ChartType.StackBar, Fruit());
			List<Box> stacks = Scene<Box>(chart);
			Assert.Equal(12, stacks.Count);
			int[] lengths = new int[4];
			for (int row = 0; row < 4; row++)
			{
				// A row's three boxes, sorted left to right, must touch end to end.
				List<Box> stack = stacks.FindAll(b => b.Row == row);
				stack.Sort((a, b) => a.rect.Left.CompareTo(b.rect.Left));
				Assert.Equal(stack[0].rect.Right, stack[1].rect.Left);
				Assert.Equal(stack[1].rect.Right, stack[2].rect.Left);
				lengths[row] = stack[2].rect.Right - stack[0].rect.Left;
			}
			// row totals 60, 90, 80, 70: the largest fills the plot
			Assert.InRange(lengths[1] - chart.ChartCore.GetChartLayer().GetOuterBounds().Width, -3, 0);
			Assert.InRange(lengths[0] - lengths[1] * 60 / 90, -3, 3);

			// All negative, each stack runs left from zero at the plot's right edge; the largest total, -90, fills the plot.
			DataTable negative = Fruit();
			foreach (DataRow r in negative.Rows)
			{
				// Negates every value cell in place and leaves the label column as it is.
				r[1] = -(double)r[1]; r[2] = -(double)r[2]; r[3] = -(double)r[3];
			}
			chart = Draw(ChartType.StackBar, negative);
			Rectangle plot = chart.ChartCore.GetChartLayer().GetOuterBounds();
			stacks = Scene<Box>(chart);
			for (int row = 0; row < 4; row++)
			{
				List<Box> stack = stacks.FindAll(b => b.Row == row);
				stack.Sort((a, b) => a.rect.Left.CompareTo(b.rect.Left));
				Assert.True(stack[0].rect.Width > 0);
				Assert.Equal(stack[0].rect.Right, stack[1].rect.Left);
				Assert.Equal(stack[1].rect.Right, stack[2].rect.Left);
				// Each stack ends within a pixel of zero at the plot's right edge.
				Assert.InRange(stack[2].rect.Right - plot.Right, -1, 1);
				lengths[row] = stack[2].rect.Right - stack[0].rect.Left;
			}
			Assert.InRange(lengths[1] - plot.Width, -3, 1);
			Assert.InRange(lengths[0] - lengths[1] * 60 / 90, -3, 3);

			// In percentages a row of zeros is an empty bar at zero, and the others fill the plot.
			DataTable zeros = Fruit();
			zeros.Rows[0].ItemArray = new object[] { "Q1", 0, 0, 0 };
			// Q1 is all zeros; with Percent, each of the other rows runs to 100 percent.
			chart = Draw(ChartType.StackBar, zeros, c => c.Stack.StackStyle = StackStyle.Percent);
			plot = chart.ChartCore.GetChartLayer().GetOuterBounds();
			foreach (Box b in Scene<Box>(chart))
			{
				Assert.True(b.rect.Left >= plot.Left - 1 && b.rect.Right <= plot.Right + 1, b.Row + ": " + b.rect);
				// Every bar stays within the plot, and only Q1's bars have zero width.
				Assert.True(b.Row != 0 || b.rect.Width == 0);
			}
		}

		[Fact]
		public void LineAndSplineChartsDrawALineARow()
		{
			UltraChart chart = Draw(ChartType.LineChart, Fruit());
			List<Polyline> lines = Scene<Polyline>(chart);
			// One polyline per row. lines[1] is Q2, with values 40, 30 and 20 across the three
			// series.
			Assert.Equal(4, lines.Count);
			DataPoint[] q2 = lines[1].points;
			Assert.Equal(new object[] { 40.0, 30.0, 20.0 }, Array.ConvertAll(q2, p => p.Value));
			Assert.True(q2[0].point.X < q2[1].point.X && q2[1].point.X < q2[2].point.X);
			// Screen Y grows downward, so the falling values give rising Y.
			Assert.True(q2[0].point.Y < q2[1].point.Y && q2[1].point.Y < q2[2].point.Y);
			Assert.Equal(0f, lines[1].splineTension);

			UltraChart spline = Draw(ChartType.Spline, Fruit());
			Polyline curve = Scene<Polyline>(spline)[1];
			Assert.True(curve.splineTension > 0);
			// The spline keeps the line chart's points and differs only by its tension.
			Assert.Equal(Array.ConvertAll(q2, p => p.point), Array.ConvertAll(curve.points, p => p.point));
		}

		[Fact]
		public void AreaAndSplineAreaChartsFillBelowEachRow()
		{
			UltraChart chart = Draw(ChartType.AreaChart, Fruit());
			List<Polygon> areas = Scene<Polygon>(chart);
			Assert.Equal(4, areas.Count);
			// Each area also gets an outline polyline.
			Assert.Equal(4, Scene<Polyline>(chart).Count);
			DataPoint[] q2 = areas[1].points;
			// Three value points plus two baseline points make up each area.
			Assert.Equal(5, q2.Length);
			Assert.True(q2[0].point.Y < q2[1].point.Y && q2[1].point.Y < q2[2].point.Y);
			// the last two points close the area along the baseline, below the values
			Assert.Equal(q2[3].point.Y, q2[4].point.Y);
			Assert.True(q2[3].point.Y >= q2[2].point.Y);
			Assert.NotEqual(Color.Black, areas[1].drawColor);

			Polygon spline = Scene<Polygon>(Draw(ChartType.SplineArea, Fruit()))[1];
			// SplineArea sets both the tension and flatBottom on the same polygon.
			Assert.True(spline.splineTension > 0 && spline.flatBottom);
		}

		[Fact]
		public void PieAndDoughnutChartsSliceTheFirstColumn()
		{
			UltraChart chart = Draw(ChartType.PieChart, Fruit());
			List<Wedge> slices = Scene<Wedge>(chart);
			// Only the Apples column is sliced: 10, 40, 30 and 20, which sum to 100.
			Assert.Equal(4, slices.Count);
			float start = slices[0].startAngle;
			foreach (Wedge w in slices)
			{
				// A value v sweeps v * 3.6 degrees, so 40 gives 144. Each slice starts where the
				// previous one ended.
				Assert.InRange(w.angleSweep - (double)w.Value * 3.6, -0.01, 0.01);
				Assert.InRange(w.startAngle - start, -0.01, 0.01);
				start += w.angleSweep;
			}
			Assert.True(HasText(chart, "40.00%"));
			// Four dotted lines, one per slice, searched across all layers.
			Assert.Equal(4, Scene<Line>(chart, false).FindAll(l => l.lineStyle.DrawStyle == LineDrawStyle.Dot).Count);

			// Q1 (10%) goes to the Others slice, which is broken out of the pie
			chart = Draw(ChartType.PieChart, Fruit(), c => { c.PieChart.OthersCategoryPercent = 15; c.PieChart.BreakOthersSlice = true; });
			slices = Scene<Wedge>(chart);
			Assert.Equal(4, slices.Count);
			Wedge others = slices[3];
			// The Others slice comes last, with row 4 (one past the last table row) and the
			// gathered value 10.
			Assert.Equal(4, others.Row);
			Assert.Equal(10.0, others.Value);
			// Breaking out moves only the Others slice's centre, while the other slices keep a
			// shared one.
			Assert.NotEqual(slices[0].Center, others.Center);
			Assert.Equal(slices[0].Center, slices[2].Center);
			Assert.True(HasText(chart, "10.00% Others"));

			// Drawn again, the Others slice's tooltip lists the values it gathers once each.
			MouseChart mouse = (MouseChart)chart;
			mouse.Tooltips.FormatString = "<DATA_VALUE:0>";
			mouse.Size = new Size(420, 300);
			mouse.RenderChart();
			others = Scene<Wedge>(mouse)[3];
			double mid = (others.startAngle + others.angleSweep / 2) * Math.PI / 180;
			// Moves the pointer to half the radius along the middle of the Others slice. The
			// tooltip shows 10 once, with DATA_VALUE formatted to no decimals.
			mouse.Move(new Point(others.Center.X + (int)(Math.Cos(mid) * others.Radius / 2), others.Center.Y + (int)(Math.Sin(mid) * others.Radius / 2)));
			Assert.Equal("10", mouse.ChartCore.GetAdornmentLayer().tooltiptext);

			Wedge ring = Scene<Wedge>(Draw(ChartType.DoughnutChart, Fruit()))[0];
			// The doughnut's hole has half the outer radius.
			Assert.Equal(ring.Radius / 2, ring.RadiusInner);
		}

		[Fact]
		public void RadarChartDrawsAClosedLineARowAroundTheCentre()
		{
			UltraChart chart = Draw(ChartType.RadarChart, Fruit());
			List<Polyline> rows = Scene<Polyline>(chart);
			// One closed polyline per row: Q2's three values plus its first point repeated at the
			// end.
			Assert.Equal(4, rows.Count);
			Rectangle bounds = chart.ChartCore.GetChartLayer().GetOuterBounds();
			Point centre = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
			DataPoint[] q2 = rows[1].points;
			Assert.Equal(4, q2.Length);
			Assert.Equal(q2[0].point, q2[3].point);
			// Distance from the plot centre; with 40, 30 and 20 the spokes shorten in that order.
			Func<DataPoint, double> distance = p => Math.Sqrt(Math.Pow(p.point.X - centre.X, 2) + Math.Pow(p.point.Y - centre.Y, 2));
			// 40 > 30 > 20, and the first spoke points up
			Assert.True(distance(q2[0]) > distance(q2[1]) && distance(q2[1]) > distance(q2[2]));
			// The first spoke is vertical and lies above the centre.
			Assert.Equal(centre.X, q2[0].point.X);
			Assert.True(q2[0].point.Y < centre.Y);
			Assert.True(HasText(chart, "Pears"));
			// the value axis labels the first spoke from the data minimum to the maximum
			Assert.True(HasText(chart, "10") && HasText(chart, "40"));
		}

		[Fact]
		public void BubbleChartPlacesABubbleARowSizedByItsRadiusColumn()
		{
			UltraChart chart = Draw(ChartType.BubbleChart, Points(), c =>
			{
				// Chart text: row 3 (d) shows its X and Y, and row 1 (b) shows its radius.
				c.Bubble.ColumnX = 1; c.Bubble.ColumnY = 2; c.Bubble.ColumnZ = 3;
				c.Bubble.ChartText.Add(new ChartTextAppearance(c) { Row = 3, ItemFormatString = "<DATA_VALUE_X>,<DATA_VALUE_Y>" });
				c.Bubble.ChartText.Add(new ChartTextAppearance(c) { Row = 1, ItemFormatString = "r<DATA_VALUE_RADIUS>" });
			});
			List<Ellipse> bubbles = Scene<Ellipse>(chart);
			Assert.Equal(5, bubbles.Count);
			// Sorted by row so that indices 0 to 4 are a to e.
			bubbles.Sort((a, b) => a.Row.CompareTo(b.Row));
			// rows a..e: X 1, 2, 4, 5, 8; Y 10, 30, 20, 50, 40; R 2, 5, 3, 8, 4
			Assert.True(bubbles[0].center.X < bubbles[1].center.X && bubbles[3].center.X < bubbles[4].center.X);
			// A higher Y is higher on screen: d (50) sits above e (40), which sits above b (30).
			Assert.True(bubbles[3].center.Y < bubbles[4].center.Y && bubbles[4].center.Y < bubbles[1].center.Y);
			Assert.True(bubbles[0].radius < bubbles[2].radius && bubbles[2].radius < bubbles[4].radius && bubbles[4].radius < bubbles[3].radius);
			// A bubble's Value holds the X, Y and radius of its row.
			Assert.Equal(new object[] { 5.0, 50.0, 8.0 }, (object[])bubbles[3].Value);
			Assert.True(HasText(chart, "5,50") && HasText(chart, "r5"));

			// A row left out for an empty cell keeps its label from holding back the labels of the rows after it.
			DataTable gap = Points();
			// Row b loses its Y, so only 4 bubbles are drawn. Row d's text still appears at table
			// row 3, while b's r5 is gone.
			gap.Rows[1]["Y"] = DBNull.Value;
			chart = Draw(ChartType.BubbleChart, gap, c =>
			{
				c.Bubble.ColumnX = 1; c.Bubble.ColumnY = 2; c.Bubble.ColumnZ = 3;
				c.Bubble.ChartText.Add(new ChartTextAppearance(c) { Row = 3, ItemFormatString = "<DATA_VALUE_X>,<DATA_VALUE_Y>" });
				c.Bubble.ChartText.Add(new ChartTextAppearance(c) { Row = 1, ItemFormatString = "r<DATA_VALUE_RADIUS>" });
			});
			Assert.Equal(4, Scene<Ellipse>(chart).Count);
			Assert.True(HasText(chart, "5,50"));
			Assert.False(HasText(chart, "r5"));
		}

		[Fact]
		public void ScatterChartDrawsSymbolsCharactersLinesAndGroups()
		{
			Action<UltraChart> xy = c => { c.Scatter.ColumnX = 1; c.Scatter.ColumnY = 2; };
			UltraChart chart = Draw(ChartType.ScatterChart, Points(), xy);
			// Without grouping, all 5 rows form one PointSet, and the default icon uses no font.
			PointSet set = Scene<PointSet>(chart)[0];
			Assert.Equal(5, set.points.Length);
			Assert.Null(set.font);
			// Each point's Value holds its X and Y.
			Assert.Equal(new object[] { 5.0, 50.0 }, (object[])set.points[3].Value);
			Assert.True(set.points[0].point.X < set.points[1].point.X && set.points[3].point.Y < set.points[1].point.Y);
			// ColumnX and ColumnY count the row labels column too
			Assert.True(Draw(ChartType.ScatterChart, Points(), c => { c.Scatter.ColumnX = 2; c.Scatter.ColumnY = 3; }).IsDataValid);

			chart = Draw(ChartType.ScatterChart, Points(), c => { xy(c); c.Scatter.Icon = SymbolIcon.Character; c.Scatter.ConnectWithLines = true; });
			set = Scene<PointSet>(chart)[0];
			// The Character icon draws the letter A with a font, and ConnectWithLines adds a
			// polyline through all 5 points.
			Assert.Equal('A', set.character);
			Assert.NotNull(set.font);
			Assert.Equal(5, Scene<Polyline>(chart, false)[0].points.Length);

			// Grouping by column 4 splits the points into G1 (a, c, e) and G2 (b, d), and the
			// legend names both groups.
			chart = Draw(ChartType.ScatterChart, Points(), c => { xy(c); c.Scatter.UseGroupByColumn = true; c.Scatter.GroupByColumn = 4; c.Legend.Visible = true; });
			List<PointSet> groups = Scene<PointSet>(chart);
			Assert.Equal(2, groups.Count);
			Assert.Equal(5, groups[0].points.Length + groups[1].points.Length);
			Assert.True(HasText(chart, "G1") && HasText(chart, "G2"));

			// Chart text shows on the rows of every group; a row with an empty group cell makes a group of its own.
			DataTable table = Points();
			// Row e's empty group becomes a third group. Rows 0, 1 and 4 each show their X (1, 2
			// and 8) although they fall in different groups.
			table.Rows[4]["Group"] = "";
			chart = Draw(ChartType.ScatterChart, table, c =>
			{
				xy(c); c.Scatter.UseGroupByColumn = true; c.Scatter.GroupByColumn = 4; c.Scatter.Icon = SymbolIcon.Character;
				c.Scatter.ChartText.Add(new ChartTextAppearance(c) { Row = 0, ItemFormatString = "x<DATA_VALUE_X>" });
				c.Scatter.ChartText.Add(new ChartTextAppearance(c) { Row = 1, ItemFormatString = "x<DATA_VALUE_X>" });
				c.Scatter.ChartText.Add(new ChartTextAppearance(c) { Row = 4, ItemFormatString = "x<DATA_VALUE_X>" });
			});
			groups = Scene<PointSet>(chart);
			Assert.Equal(3, groups.Count);
			// No group holds a null point.
			Assert.True(groups.TrueForAll(g => Array.TrueForAll(g.points, p => p != null)));
			Assert.True(HasText(chart, "x1") && HasText(chart, "x2") && HasText(chart, "x8"));

			// Characters with a row left out for an empty cell
			table = Points();
			table.Rows[2]["Y"] = DBNull.Value;
			chart = Draw(ChartType.ScatterChart, table, c => { xy(c); c.Scatter.Icon = SymbolIcon.Character; c.Scatter.NullHandling = NullHandling.DontPlot; });
			set = Scene<PointSet>(chart)[0];
			// Counts only non-null entries, so the check holds whether the left-out row c leaves
			// an empty slot or none.
			Assert.Equal(4, Array.FindAll(set.points, p => p != null).Length);
		}

		[Fact]
		public void CandleChartDrawsBodiesWicksVolumesAndItsLegend()
		{
			DataTable table = new DataTable("Prices");
			table.Columns.Add("Date", typeof(DateTime));
			// Column 0 holds the dates, and the five price columns follow as table columns 1 to 5.
			foreach (string name in new string[] { "Open", "High", "Low", "Close", "Volume" })
			{
				table.Columns.Add(name, typeof(double));
			}
			table.Rows.Add(new DateTime(2024, 1, 1), 10, 14, 9, 13, 100);
			table.Rows.Add(new DateTime(2024, 1, 2), 13, 15, 11, 12, 50);
			UltraChart chart = new UltraChart();
			chart.Size = new Size(400, 300);
			chart.ChartType = ChartType.Candle1;
			chart.Legend.Visible = true;
			chart.DataSource = table;
			chart.DataBind();
			chart.RenderChart();

			// Bodies carry Column 4 (Close), and volumes carry Column 5.
			List<Box> bodies = Scene<Box>(chart).FindAll(b => b.Column == 4);
			Assert.Equal(2, bodies.Count);
			// Row 1 closes above its open (10 to 13) and gets the positive colour; row 2 closes
			// below its open (13 to 12) and gets the negative one.
			Assert.Equal(chart.Candle.PositiveRangeColor.ToArgb(), bodies[0].fillColor.ToArgb());
			Assert.Equal(chart.Candle.NegativeRangeColor.ToArgb(), bodies[1].fillColor.ToArgb());
			List<Line> wicks = Scene<Line>(chart);
			Assert.Equal(2, wicks.Count);
			// the wick runs from the high above the body to the low below it, through its middle
			Assert.True(wicks[0].p1.Y < bodies[0].rect.Top && wicks[0].p2.Y > bodies[0].rect.Bottom);
			Assert.InRange(wicks[0].p1.X - (bodies[0].rect.Left + bodies[0].rect.Width / 2), -1, 1);
			List<Box> volumes = Scene<Box>(chart).FindAll(b => b.Column == 5);
			Assert.Equal(2, volumes.Count);
			// With volumes of 100 and 50, the first bar is twice the second's height, within a
			// pixel.
			Assert.InRange(volumes[0].rect.Height - 2 * volumes[1].rect.Height, -1, 1);
			Assert.True(HasText(chart, "Increasing Bar") && HasText(chart, "Decreasing Bar") && HasText(chart, "Wick"));
		}

		[Fact]
		public void HeatMapColoursACellAValue()
		{
			UltraChart chart = Draw(ChartType.HeatMapChart, Fruit());
			List<Box> cells = Scene<Box>(chart);
			// One cell per value: 4 rows by 3 columns.
			Assert.Equal(12, cells.Count);
			Box q1Apples = cells.Find(b => b.Row == 0 && b.Column == 0);
			Box q2Apples = cells.Find(b => b.Row == 1 && b.Column == 0);
			// Rows stack downward: Q1 Apples sits directly above Q2 Apples, with the same width.
			Assert.Equal(q1Apples.rect.Bottom, q2Apples.rect.Top);
			Assert.Equal(q1Apples.rect.Width, q2Apples.rect.Width);
			// equal values, equal colours; the lowest and highest differ
			Assert.Equal(q1Apples.fillColor, cells.Find(b => b.Row == 2 && b.Column == 1).fillColor);
			Assert.NotEqual(q1Apples.fillColor, q2Apples.fillColor);
			// The layer's invalid-data message starts with the chart type's name.
			Assert.StartsWith("Heat Map Chart:", chart.ChartCore.GetChartLayer().GetDataInvalidMessage());
		}

		[Fact]
		public void CompositeChartsDrawEachPartFromItsOwnData()
		{
			DataTable targets = new DataTable("Targets");
			targets.Columns.Add("Name", typeof(string));
			targets.Columns.Add("A", typeof(double));
			targets.Columns.Add("B", typeof(double));
			targets.Rows.Add("Target", 100, 130);

			UltraChart chart = new UltraChart();
			chart.Size = new Size(400, 300);
			// DataBind is never called: each part takes its own DataSource, and RenderChart draws
			// both parts.
			chart.ChartType = ChartType.ColumnLineChart;
			chart.Legend.Visible = true;
			// The legend lists the line part's rows, which is where the Target entry comes from.
			chart.Legend.DataAssociation = ChartTypeData.LineData;
			chart.ColumnLine.ColumnData.DataSource = Fruit();
			chart.ColumnLine.ColumnData.UseRowLabelsColumn = true;
			chart.ColumnLine.ColumnData.RowLabelsColumn = 0;
			chart.ColumnLine.LineData.DataSource = targets;
			chart.ColumnLine.LineData.UseRowLabelsColumn = true;
			chart.ColumnLine.LineData.RowLabelsColumn = 0;
			chart.RenderChart();
			// Twelve boxes come from Fruit's 4 by 3 grid, and one line comes from the single
			// Target row.
			Assert.Equal(12, Scene<Box>(chart).Count);
			Polyline line = Scene<Polyline>(chart)[0];
			Assert.Equal(2, line.points.Length);
			// B (130) lies above A (100) on screen.
			Assert.True(line.points[1].point.Y < line.points[0].point.Y);
			Assert.True(HasText(chart, "Target"));

			chart = new UltraChart();
			chart.Size = new Size(400, 300);
			chart.ChartType = ChartType.ScatterLineChart;
			// The scatter part reads X and Y from columns 1 and 2 of Points, and the line part
			// reads its own table.
			chart.ScatterLine.ScatterData.DataSource = Points();
			chart.ScatterLine.Scatter.ColumnX = 1;
			chart.ScatterLine.Scatter.ColumnY = 2;
			chart.ScatterLine.LineData.DataSource = targets;
			chart.ScatterLine.LineData.UseRowLabelsColumn = true;
			chart.ScatterLine.LineData.RowLabelsColumn = 0;
			chart.RenderChart();
			Assert.Equal(5, Scene<PointSet>(chart)[0].points.Length);
			Assert.Equal(2, Scene<Polyline>(chart)[0].points.Length);

			// A change to the scatter part alone is saved.
			chart = new UltraChart();
			// On a fresh chart, changing only the scatter part's ConnectWithLines makes the
			// ScatterLine settings report that they need saving.
			chart.ScatterLine.Scatter.ConnectWithLines = true;
			Assert.True(chart.ScatterLine.ShouldSerialize());
		}

		[Fact]
		public void DataATypeCannotShowDrawsItsMessageAndDesignModeDrawsDemoData()
		{
			UltraChart chart = Draw(ChartType.Candle1, Fruit());
			string message = chart.ChartCore.GetChartLayer().GetDataInvalidMessage();
			Assert.False(chart.IsDataValid);
			Assert.Equal(message, chart.DataValidityMessage);
			Assert.True(HasText(chart, message));
			Assert.Empty(Scene<Box>(chart));

			UltraChart design = new UltraChart();
			// A site whose DesignMode is true. With no data source set, RenderChart still draws
			// demo data.
			design.Site = new DesignSite();
			design.Size = new Size(400, 300);
			design.ChartType = ChartType.BarChart;
			design.RenderChart();
			Assert.True(design.IsDataValid);
			Assert.NotEmpty(Scene<Box>(design));
			// the demo scatter has no rows left empty at the origin
			design.ChartType = ChartType.ScatterChart;
			design.RenderChart();
			// All 50 demo points are drawn.
			Assert.Equal(50, Scene<PointSet>(design)[0].points.Length);
		}

		/// <summary>
		/// The site of a chart on a design surface.
		/// </summary>
		private class DesignSite : System.ComponentModel.ISite
		{
			public System.ComponentModel.IComponent Component { get { return null; } }
			public System.ComponentModel.IContainer Container { get { return null; } }
			public bool DesignMode { get { return true; } }
			public string Name { get; set; }
			/// <summary>
			/// Offers no services, component or container; DesignMode true is what it supplies.
			/// </summary>
			public object GetService(Type serviceType) { return null; }
		}
	}
}
