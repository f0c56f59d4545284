/*
 * Tests build a chart control, set its properties as a program would, render it, and then check
 * either the primitives in the chart core's scene graph or the pixels of the rendered bitmap. The
 * helpers share one three-quarter, three-fruit data table and one chart factory, which applies the
 * caller's setup before binding and rendering. The other helpers filter the last render's scene by
 * primitive type and predicate. Tests that change a property after that first render call
 * RenderChart again, or invalidate the image cache first, before they read the scene or the
 * pixels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

// ChartCore.Environment, which fills every label, is static and each new ChartCore clears it: charts may not be drawn in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Infragistics.Tests
{
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// Axes, border, legends, colours, tooltips, mouse events, user layers, skins, web scenes and label keywords,
	/// set as a program sets them on the chart control (jobs 17 to 22 and 24 to 27).
	/// </summary>
	public class ChartFeatureTests
	{
		/// <summary>
		/// Builds three rows (Q1 to Q3) of three double series. With column 0 as the row labels,
		/// data row 1 and data column 0 are Q2 Apples, so that cell holds 40.
		/// </summary>
		private static DataTable Fruit()
		{
			DataTable table = new DataTable("Fruit");
			table.Columns.Add("Quarter", typeof(string));
			table.Columns.Add("Apples", typeof(double));
			table.Columns.Add("Pears", typeof(double));
			table.Columns.Add("Plums", typeof(double));
			table.Rows.Add("Q1", 10, 20, 5);
			table.Rows.Add("Q2", 40, 15, 25);
			table.Rows.Add("Q3", 30, 35, 12);
			return table;
		}

		/// <summary>
		/// Returns a 500 by 350 chart that has already been rendered once. Many pixel and size
		/// checks below depend on that size.
		/// </summary>
		private static MouseChart Chart(ChartType type, Action<UltraChart> setup)
		{
			MouseChart chart = new MouseChart();
			chart.Size = new Size(500, 350);
			chart.ChartType = type;
			// The setup runs after these defaults, so it may replace the data source or the label
			// column, and both changes still take effect at DataBind.
			chart.Data.DataSource = Fruit();
			chart.Data.UseRowLabelsColumn = true;
			chart.Data.RowLabelsColumn = 0;
			if (setup != null)
			{
				setup(chart);
			}
			// DataBind must come before RenderChart, because the scene that the helpers read only
			// exists once a render has run.
			chart.DataBind();
			chart.RenderChart();
			return chart;
		}

		/// <summary>
		/// Scans the scene graph of the most recent render and keeps its order. Tests that index
		/// the result, such as minors[0], keys[1] or lines[0], depend on that drawing order. A null
		/// match keeps every primitive of type T.
		/// </summary>
		private static List<T> Scene<T>(UltraChart chart, Predicate<T> match) where T : Primitive
		{
			List<T> found = new List<T>();
			foreach (Primitive p in chart.ChartCore.SceneGraph)
			{
				if (p is T && (match == null || match((T)p)))
				{
					found.Add((T)p);
				}
			}
			return found;
		}

		/// <summary>
		/// Returns the displayed strings of the matching Text primitives, in scene order.
		/// </summary>
		private static List<string> Texts(UltraChart chart, Predicate<Text> match)
		{
			List<string> texts = new List<string>();
			foreach (Text t in Scene<Text>(chart, match))
			{
				texts.Add(t.GetTextString());
			}
			return texts;
		}

		/// <summary>
		/// Limits the search to the chart layer, so that legend keys, strips and skin gloss boxes
		/// with the same row and column are not picked. If no box matches, indexing the empty list
		/// throws.
		/// </summary>
		private static Box Column(UltraChart chart, int row, int column)
		{
			return Scene<Box>(chart, delegate(Box b) { return b.Layer == chart.ChartCore.GetChartLayer() && b.Row == row && b.Column == column; })[0];
		}

		/// <summary>
		/// Integer division truncates the result. For example, a rectangle at (10, 20) sized 5 by 7
		/// gives the point (12, 23).
		/// </summary>
		private static Point Center(Rectangle r)
		{
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		/// <summary>
		/// Renders event data as "row,column=value rowLabel/columnLabel", for example "2,2=35
		/// Q3/Pears", so that whole event sequences can be compared as strings.
		/// </summary>
		private static string Describe(ChartDataEventArgs e)
		{
			return e.DataRow + "," + e.DataColumn + "=" + e.DataValue + " " + e.RowLabel + "/" + e.ColumnLabel;
		}

		#region Job 17: axes

		/// <summary>
		/// Fixes the value axis to 0..50 with a tick every 10, then checks where the tick labels
		/// and item labels sit relative to the plot. Q2 Apples (40) should fill four fifths of the
		/// plot height, give or take two pixels of rounding.
		/// </summary>
		[Fact]
		public void ValueAxisLabelsStandLeftOfTheAxisAndItemLabelsHangBelowIt()
		{
			UltraChart chart = Chart(ChartType.ColumnChart, delegate(UltraChart c)
			{
				c.AxisY.RangeType = AxisRangeType.Custom;
				c.AxisY.RangeMin = 0;
				c.AxisY.RangeMax = 50;
				c.AxisY.TickmarkStyle = AxisTickStyle.DataInterval;
				c.AxisY.TickmarkInterval = 10;
			});
			// The grid layer's inner bounds are the plot rectangle, and every position check in
			// this test is measured against them.
			Rectangle plot = chart.ChartCore.GetGridLayer().GetInnerBounds();

			// The custom range with a tick every 10, written horizontally, ending left of the axis line.
			List<Text> values = Scene<Text>(chart, delegate(Text t) { return t.GetTextString().EndsWith("0") && t.bounds.X == plot.Left; });
			Assert.Equal(new string[] { "00", "10", "20", "30", "40", "50" }, values.ConvertAll(delegate(Text t) { return t.GetTextString(); }).ToArray());
			foreach (Text t in values)
			{
				Assert.Equal(TextOrientation.Horizontal, t.labelStyle.Orientation);
				// Each label may start at the plot's left edge but must end at or before it, so
				// none of its text overlaps the plot.
				Assert.True(t.GetTextBounds().Right <= plot.Left);
			}
			// 40 of 50 reaches four fifths of the plot.
			Assert.InRange(Column(chart, 1, 0).rect.Height, plot.Height * 4 / 5 - 2, plot.Height * 4 / 5 + 2);

			// The item labels are written downwards below the axis line.
			foreach (Text t in Scene<Text>(chart, delegate(Text t) { return t.GetTextString() == "Apples"; }))
			{
				// The same series name also appears on the legend and elsewhere, so this test
				// checks every Text primitive whose string is "Apples".
				Assert.Equal(TextOrientation.VerticalLeftFacing, t.labelStyle.Orientation);
				Assert.True(t.GetTextBounds().Top >= plot.Bottom);
			}
		}

		/// <summary>
		/// With base 10 and one tick per decade, the labels are the powers 1, 10 and 100. Value
		/// positions follow the base-10 logarithm of the value, not the value itself.
		/// </summary>
		[Fact]
		public void LogarithmicAxisLabelsThePowersOfItsBaseAndMapsValuesOnTheirLogarithm()
		{
			UltraChart chart = Chart(ChartType.ColumnChart, delegate(UltraChart c)
			{
				c.AxisY.NumericAxisType = NumericAxisType.Logarithmic;
				c.AxisY.LogBase = 10;
				c.AxisY.TickmarkStyle = AxisTickStyle.DataInterval;
				c.AxisY.TickmarkInterval = 1;
				c.AxisY.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
				c.AxisY.MinorGridLines.Visible = true;
				c.AxisY.MinorGridLines.Color = Color.Red;
			});
			Rectangle plot = chart.ChartCore.GetGridLayer().GetInnerBounds();
			// The empty-string filter drops blank label primitives, so only the three visible tick
			// labels are compared.
			Assert.Equal(new string[] { "1", "10", "100" }, Texts(chart, delegate(Text t) { return t.bounds.Right < plot.Left && t.GetTextString() != ""; }).ToArray());

			// The automatic range runs from 10^0 to 10^2: 10 lies half way up, 40 at log(40)/2 of the height.
			IAdvanceAxis y = (IAdvanceAxis)chart.ChartCore.GetChartLayer().Grid["Y"];
			// The range runs over exponents 0 to 2, and log10(10) = 1 is half of that. So 10 maps
			// to the middle of the plot, measured upward from its bottom edge.
			Assert.Equal(plot.Bottom - plot.Height / 2.0, y.Map(10.0), 6);
			// log10(40) is about 1.602, which is about 0.801 of the two-decade span. The Q2 Apples
			// column top should therefore sit about 80 percent of the height above the bottom,
			// within one pixel.
			Assert.InRange(Column(chart, 1, 0).rect.Top, plot.Bottom - plot.Height * Math.Log10(40) / 2 - 1, plot.Bottom - plot.Height * Math.Log10(40) / 2 + 1);
			Assert.Equal(plot.Bottom, Column(chart, 1, 0).rect.Bottom);

			// Nine minor grid lines between two majors, a tenth of their distance apart: the first at 1.9, none on a major.
			List<int> minors = Scene<Line>(chart, delegate(Line l) { return l.drawColor.ToArgb() == Color.Red.ToArgb() && l.p1.Y >= plot.Top; }).ConvertAll(delegate(Line l) { return l.p1.Y; });
			// Two decades times nine minor lines each gives 18 red lines inside the plot.
			Assert.Equal(18, minors.Count);
			// Map returns a double and line ends are integer pixels, so the expected position is
			// truncated before the comparison.
			Assert.Equal((int)y.Map(1.9), minors[0]);
			// The major position of 10 must not also carry a minor line.
			Assert.DoesNotContain((int)y.Map(10.0), minors);
		}

		/// <summary>
		/// Compares a plain chart with one that hides the vertical major grid and turns on red
		/// minor value lines, light blue label-axis strips and a scroll scale at half size.
		/// </summary>
		[Fact]
		public void GridLinesStripLinesAndScrollBarsFollowTheirAppearances()
		{
			// The plain chart is the control case: it proves vertical grid lines exist by default,
			// so their absence on the second chart comes from MajorGridLines.Visible = false.
			UltraChart plain = Chart(ChartType.ColumnChart, null);
			UltraChart chart = Chart(ChartType.ColumnChart, delegate(UltraChart c)
			{
				c.AxisY.MinorGridLines.Visible = true;
				c.AxisY.MinorGridLines.Color = Color.Red;
				c.AxisX.MajorGridLines.Visible = false;
				c.AxisX.StripLines.Visible = true;
				c.AxisX.StripLines.PE.Fill = Color.LightBlue;
				c.AxisX.ScrollScale.Visible = true;
				c.AxisX.ScrollScale.Scale = 0.5;
			});
			Rectangle plot = chart.ChartCore.GetGridLayer().GetInnerBounds();

			// A vertical grid line runs straight down from the plot's top edge.
			Predicate<Line> vertical = delegate(Line l) { return l.p1.X == l.p2.X && l.p1.Y == plot.Top; };
			Assert.NotEmpty(Scene<Line>(plain, vertical));
			Assert.Empty(Scene<Line>(chart, vertical));
			// With automatic value ticks, ten red minor grid lines are drawn.
			Assert.Equal(10, Scene<Line>(chart, delegate(Line l) { return l.drawColor.ToArgb() == Color.Red.ToArgb(); }).Count);

			// Every second group of columns lies on a strip.
			List<Box> strips = Scene<Box>(chart, delegate(Box b) { return b.PE.Fill == Color.LightBlue; });
			Assert.Single(strips);
			Assert.True(strips[0].rect.Contains(Center(Column(chart, 1, 1).rect)));
			// With Interval set to 1 instead of the default, the same three groups produce two
			// strips instead of one.
			Assert.Equal(2, Scene<Box>(Chart(ChartType.ColumnChart, delegate(UltraChart c) { c.AxisX.StripLines.Visible = true; c.AxisX.StripLines.Interval = 1; c.AxisX.StripLines.PE.Fill = Color.LightBlue; }), delegate(Box b) { return b.PE.Fill == Color.LightBlue; }).Count);

			// The scroll bar lies below the axis with its thumb half its length; the labels move below it.
			List<Box> bar = Scene<Box>(chart, delegate(Box b) { return b.Layer is Axis && b.rect.Top == plot.Bottom; });
			// The scroll bar is drawn as several boxes in an Axis layer, all starting at the
			// plot's bottom edge.
			Assert.True(bar.Count >= 2);
			// The thumb is found by its silver fill. With ScrollScale.Scale at 0.5, its width is
			// checked against half of the plot width less 30, within two pixels.
			Box thumb = bar.Find(delegate(Box b) { return b.fillColor == Color.Silver; });
			Assert.InRange(thumb.rect.Width, (plot.Width - 30) / 2 - 2, (plot.Width - 30) / 2 + 2);
			// The item labels are pushed down at least 15 pixels below the plot so that they clear
			// the scroll bar.
			Assert.True(Scene<Text>(chart, delegate(Text t) { return t.GetTextString() == "Apples"; })[0].GetTextBounds().Top >= plot.Bottom + 15);
		}

		/// <summary>
		/// Builds a three-day candle table (Date, then open, high, low, close and volume) and
		/// counts the distinct red major grid line positions on the date axis under several axis
		/// settings.
		/// </summary>
		[Fact]
		public void DateAxisGridLinesStandAtEachDate()
		{
			DataTable prices = new DataTable("Prices");
			prices.Columns.Add("Date", typeof(DateTime));
			foreach (string name in new string[] { "Open", "High", "Low", "Close", "Volume" })
			{
				prices.Columns.Add(name, typeof(double));
			}
			for (int day = 1; day <= 3; day++)
			{
				// Every day has identical prices, so only the dates vary along the axis.
				prices.Rows.Add(new DateTime(2024, 1, day), 10, 14, 9, 13, 100);
			}
			UltraChart chart = new UltraChart();
			chart.Size = new Size(400, 300);
			chart.ChartType = ChartType.Candle1;
			chart.AxisX.MajorGridLines.Color = Color.Red;
			chart.DataSource = prices;
			chart.DataBind();
			// Changing axis fields directly does not redraw the chart by itself. Invalidating the
			// image cache makes the next RenderChart rebuild the scene. Lines that share an X
			// position are counted once.
			Func<int> gridLines = delegate
			{
				chart.Invalidate(CacheLevel.ImageLevelCache);
				chart.RenderChart();
				List<int> xs = new List<int>();
				foreach (Line l in Scene<Line>(chart, delegate(Line l) { return l.drawColor.ToArgb() == Color.Red.ToArgb(); }))
				{
					if (!xs.Contains(l.p1.X))
					{
						xs.Add(l.p1.X);
					}
				}
				return xs.Count;
			};

			// Stacked, from the date column: one grid line a day.
			Axis x = ((TwoDGridLayer)chart.ChartCore.GetGridLayer()).X;
			// stackIt and the date fields below are set straight on the grid layer's X axis
			// object, not through the chart's AxisX appearance.
			x.stackIt = true;
			Assert.Equal(3, gridLines());
			// From a date range stepped a day at a time, stacked or not.
			x.DateDataColumn = -1;
			x.startDate = new DateTime(2024, 1, 1);
			x.endDate = new DateTime(2024, 1, 3);
			x.DateInterval = TimeSpan.FromDays(1);
			chart.AxisX.TickmarkStyle = AxisTickStyle.DataInterval;
			Assert.Equal(3, gridLines());
			x.stackIt = false;
			Assert.Equal(3, gridLines());
		}

		/// <summary>
		/// Drives NumericRuler without a chart, covering linear and logarithmic mapping, a scrolled
		/// window, interval enumeration, merging, and the edge case of a ruler with a single value.
		/// </summary>
		[Fact]
		public void NumericRulerMapsItsWindowLinearlyOrLogarithmicallyAndCountsItsIntervals()
		{
			NumericRuler ruler = new NumericRuler(10, 110);
			ruler.MapMinimum = 0;
			ruler.MapMaximum = 200;
			// 60 is half way from 10 to 110, so it maps half way along 0..200, which is 100.
			// MapInverse reverses that mapping.
			Assert.Equal(100.0, ruler.Map(60), 6);
			Assert.Equal(60.0, (double)ruler.MapInverse(100), 6);

			// Half the range, scrolled to its end, shows 60 to 110.
			ruler.Scale = 0.5;
			ruler.Scroll = 1;
			Assert.Equal(60.0, (double)ruler.WindowMinimum, 6);
			// Scale 0.5 shows 50 units, and Scroll 1 moves that window to the end of the range,
			// 60..110. The window minimum 60 now maps to MapMinimum, which is 0.
			Assert.Equal(0.0, ruler.Map(60), 6);
			// 50 lies before the window, so it is not visible.
			Assert.False(ruler.ItemVisible(50));

			// Five intervals of 10 in the window: the values from 60 to 110, and the nearest index of a value.
			ruler.IntervalCountWindow(5);
			List<double> ticks = new List<double>();
			foreach (object tick in ruler)
			{
				ticks.Add((double)tick);
			}
			// Five intervals over the 50-unit window make an interval of 10. The enumeration
			// yields six bounds, while Count reports the five intervals.
			Assert.Equal(new double[] { 60, 70, 80, 90, 100, 110 }, ticks.ToArray());
			Assert.Equal(5, ruler.Count);
			// 84 is 4 away from 80 (index 2) and 6 away from 90 (index 3), so the nearest index is
			// 2.
			Assert.Equal(2, ruler.IndexOf(84));

			// The merged ruler spans both.
			NumericRuler merged = (NumericRuler)new NumericRuler(-5, 3).Merge(new NumericRuler(1, 8));
			// Merging -5..3 with 1..8 takes the lower minimum and the higher maximum.
			Assert.Equal(-5.0, (double)merged.Minimum);
			Assert.Equal(8.0, (double)merged.Maximum);

			// A logarithmic ruler maps the exponents 0..3 of base 10 onto the measurement.
			NumericRuler log = new NumericRuler(1, 1000);
			log.RulerType = NumericAxisType.Logarithmic;
			log.LogBase = 10;
			log.Exponent_min = 0;
			log.Exponent_max = 3;
			log.MapMinimum = 0;
			log.MapMaximum = 300;
			// log10(100) = 2 is two thirds of the exponent span 0..3, and two thirds of 0..300 is
			// 200.
			Assert.Equal(200.0, log.Map(100), 6);
			Assert.Equal(100.0, (double)log.MapInverse(200), 6);

			// A window set over the whole range follows a new maximum; a ruler of one value counts it once.
			NumericRuler whole = new NumericRuler(0, 10);
			whole.WindowMinimum = 0;
			whole.Maximum = 20;
			// The window was set with WindowMinimum equal to the minimum and never narrowed, so
			// raising Maximum to 20 also moves WindowMaximum to 20.
			Assert.Equal(20.0, (double)whole.WindowMaximum, 6);
			List<double> single = new List<double>();
			foreach (object value in new NumericRuler(5, 5))
			{
				single.Add((double)value);
				// The loop breaks after four values, so an enumeration that never ends fails the
				// assertion instead of hanging the test.
				if (single.Count > 3)
				{
					break;
				}
			}
			Assert.Equal(new double[] { 5 }, single.ToArray());
		}

		/// <summary>
		/// Repeats the whole-range window check on the rendered chart's own X and Y axes, which are
		/// taken from the chart layer's grid as IAdvanceAxis, and then switches X to a logarithmic
		/// scale.
		/// </summary>
		[Fact]
		public void ChartAxesFollowNewBoundsOverAWholeRangeWindowAndMapBackThroughTheirLogarithm()
		{
			UltraChart chart = Chart(ChartType.ColumnChart, null);
			foreach (string key in new string[] { "X", "Y" })
			{
				// The window set over the whole range of the label axis X and the value axis Y follows a new maximum.
				IAdvanceAxis axis = (IAdvanceAxis)chart.ChartCore.GetChartLayer().Grid[key];
				// Setting WindowMinimum to the axis minimum marks the window as covering the whole
				// range, and that is the case in which the window follows a new maximum.
				axis.WindowMinimum = axis.Minimum;
				axis.Maximum = 100.0;
				Assert.Equal(100.0, (double)axis.WindowMaximum, 6);
			}

			// The label axis set logarithmic maps a pixel back to its value.
			IAdvanceAxis x = (IAdvanceAxis)chart.ChartCore.GetChartLayer().Grid["X"];
			x.RulerType = NumericAxisType.Logarithmic;
			x.LogBase = 10;
			x.Exponent_min = 0;
			x.Exponent_max = 2;
			// A round trip from value to pixel and back through log base 10 over exponents 0..2
			// must return 10.
			Assert.Equal(10.0, (double)x.MapInverse(x.Map(10.0)), 6);
		}

		#endregion Job 17: axes

		#region Job 18: border

		/// <summary>
		/// Draws a dark red border 6 pixels thick with corner radius 20 over a khaki background
		/// image the size of the chart, then redraws it raised on a flat colour.
		/// </summary>
		[Fact]
		public void BorderDrawsItsColourThicknessAndBackgroundAndKeepsTheChartInside()
		{
			Bitmap back = new Bitmap(500, 350);
			using (Graphics g = Graphics.FromImage(back))
			{
				g.Clear(Color.Khaki);
			}
			MouseChart chart = Chart(ChartType.ColumnChart, delegate(UltraChart c)
			{
				c.Border.Color = Color.DarkRed;
				c.Border.Thickness = 6;
				c.Border.CornerRadius = 20;
				c.BackgroundImage = back;
			});
			Bitmap image = (Bitmap)chart.RenderChart();

			// (3, 175) lies inside the left border stroke, half way down. (2, 2) lies in the
			// rounded-off corner, outside the stroke.
			Assert.Equal(Color.DarkRed.ToArgb(), image.GetPixel(3, 175).ToArgb());
			Assert.NotEqual(Color.DarkRed.ToArgb(), image.GetPixel(2, 2).ToArgb());
			// The point (488, 175) falls between the plot and the border, where the background
			// image shows through.
			Assert.Equal(Color.Khaki.ToArgb(), image.GetPixel(488, 175).ToArgb());
			Rectangle inside = chart.ChartCore.GetBorderLayer().GetInnerBounds();
			// The border layer's inner area is the 500 by 350 control shrunk by 12 pixels on each
			// side, which gives (12, 12, 476, 326). The plot must fit inside that area.
			Assert.Equal(Rectangle.Inflate(new Rectangle(0, 0, 500, 350), -12, -12), inside);
			Assert.True(inside.Contains(chart.ChartCore.GetGridLayer().GetInnerBounds()));

			// Raised, the background goes from a darker to a lighter shade.
			chart.Border.Raised = true;
			chart.BackgroundImage = null;
			chart.BackColor = Color.LightSteelBlue;
			image = (Bitmap)chart.RenderChart();
			// A raised border shades the background from a darker top left to a lighter bottom
			// right.
			Assert.True(image.GetPixel(20, 20).GetBrightness() < image.GetPixel(480, 330).GetBrightness());
		}

		#endregion Job 18: border

		#region Job 19: legends

		/// <summary>
		/// Checks where the legend is placed, what it lists and which colours it uses, first for a
		/// plain column chart and then for a column-line composite whose legend is tied to the line
		/// data.
		/// </summary>
		[Fact]
		public void LegendShowsTheSeriesColoursWhereItIsPlacedAndTheDataItIsAssociatedWith()
		{
			UltraChart chart = Chart(ChartType.ColumnChart, delegate(UltraChart c)
			{
				c.Legend.Visible = true;
				c.Legend.Location = LegendLocation.Right;
			});
			Rectangle legend = chart.ChartCore.GetLegendLayer().GetOuterBounds();
			// Placed on the right, the legend starts at or after the plot's right edge.
			Assert.True(legend.Left >= chart.ChartCore.GetGridLayer().GetInnerBounds().Right);
			Predicate<Text> inLegend = delegate(Text t) { return legend.Contains(t.bounds.Location); };
			Assert.Equal(new string[] { "Apples", "Pears", "Plums" }, Texts(chart, inLegend).ToArray());
			// Legend keys are boxes carrying PCaps.Skin that lie inside the legend. The second key
			// must match the Pears column's fill colour.
			List<Box> keys = Scene<Box>(chart, delegate(Box b) { return b.Caps == PCaps.Skin && legend.Contains(b.rect); });
			Assert.Equal(Column(chart, 0, 1).fillColor, keys[1].fillColor);

			// Moving the legend only takes effect after a new render.
			chart.Legend.Location = LegendLocation.Bottom;
			chart.RenderChart();
			Assert.True(chart.ChartCore.GetLegendLayer().GetOuterBounds().Top >= chart.ChartCore.GetGridLayer().GetInnerBounds().Bottom);

			// A composite chart's legend shows the data set it is associated with.
			DataTable costs = new DataTable("Costs");
			costs.Columns.Add("Kind", typeof(string));
			costs.Columns.Add("Q1", typeof(double));
			costs.Columns.Add("Q2", typeof(double));
			costs.Rows.Add("Transport", 3, 5);
			costs.Rows.Add("Storage", 2, 4);
			// The factory still assigns the fruit table to Data. The composite draws its columns
			// from ColumnData and its lines from LineData, and the legend lists only the line
			// rows.
			chart = Chart(ChartType.ColumnLineChart, delegate(UltraChart c)
			{
				c.Legend.Visible = true;
				c.Legend.DataAssociation = ChartTypeData.LineData;
				c.ColumnLine.ColumnData.DataSource = Fruit();
				c.ColumnLine.ColumnData.UseRowLabelsColumn = true;
				c.ColumnLine.ColumnData.RowLabelsColumn = 0;
				c.ColumnLine.LineData.DataSource = costs;
				c.ColumnLine.LineData.UseRowLabelsColumn = true;
				c.ColumnLine.LineData.RowLabelsColumn = 0;
			});
			legend = chart.ChartCore.GetLegendLayer().GetOuterBounds();
			// The legend shows the row labels of the costs table, in row order.
			Assert.Equal(new string[] { "Transport", "Storage" }, Texts(chart, delegate(Text t) { return legend.Contains(t.bounds.Location); }).ToArray());
		}

		/// <summary>
		/// For column, pie and scatter charts with thirty entries each, a right-hand legend on a
		/// 200-pixel-high chart must keep every entry it draws horizontally within its bounds and
		/// add one overflow note.
		/// </summary>
		[Fact]
		public void LegendItemsThatDoNotFitEndInsideTheLegendWithANote()
		{
			// Thirty series, slices and scatter groups: a legend on the right of a low chart holds two columns of them.
			DataTable series = new DataTable("Series");
			DataTable rows = new DataTable("Rows");
			series.Columns.Add("Row", typeof(string));
			rows.Columns.Add("Name", typeof(string));
			rows.Columns.Add("Y", typeof(double));
			rows.Columns.Add("X", typeof(double));
			rows.Columns.Add("Group", typeof(string));
			// Column 0 holds the row label "R" and columns 1 to 30 hold 10.0, giving one row with
			// thirty series.
			object[] values = new object[31];
			values[0] = "R";
			for (int i = 0; i < 30; i++)
			{
				series.Columns.Add("S" + i, typeof(double));
				values[i + 1] = 10.0;
				rows.Rows.Add("S" + i, 10, i, "G" + i);
			}
			// Each row of the rows table names a slice and scatter group, with Y fixed at 10 and X
			// equal to its index.
			series.Rows.Add(values);

			UltraChart[] charts =
			{
				Chart(ChartType.ColumnChart, delegate(UltraChart c) { c.Data.DataSource = series; }),
				Chart(ChartType.PieChart, delegate(UltraChart c) { c.Data.DataSource = rows; }),
				Chart(ChartType.ScatterChart, delegate(UltraChart c)
				{
					c.Data.DataSource = rows;
					// For the scatter chart, X comes from column 2, Y from column 1 and the group
					// from column 3, so there are thirty groups of one point each.
					c.Scatter.ColumnX = 2;
					c.Scatter.ColumnY = 1;
					c.Scatter.UseGroupByColumn = true;
					c.Scatter.GroupByColumn = 3;
				})
			};
			foreach (UltraChart chart in charts)
			{
				// The factory already rendered each chart at 500 by 350. The size and legend
				// changes here need the RenderChart that follows.
				chart.Size = new Size(500, 200);
				chart.Legend.Visible = true;
				chart.Legend.Location = LegendLocation.Right;
				chart.RenderChart();
				LegendLayer layer = chart.ChartCore.GetLegendLayer();
				Rectangle legend = layer.GetOuterBounds();
				string note = "Not all items fit in the legend.";
				// Legend texts are picked by the legend layer's path, so axis and data labels are
				// left out.
				List<Text> items = Scene<Text>(chart, delegate(Text t) { return t.Path == layer.Path && t.GetTextString() != note; });
				Assert.True(items.Count > 10);
				// The message names the chart type, the text and its X position, so a failure
				// shows which item overflowed.
				Assert.All(items, delegate(Text t) { Assert.True(t.bounds.X >= legend.Left && t.bounds.X < legend.Right, chart.ChartType + ": " + t.GetTextString() + " at " + t.bounds.X); });
				// Exactly one overflow note appears, inside the legend layer.
				Assert.Single(Texts(chart, delegate(Text t) { return t.Path == layer.Path && t.GetTextString() == note; }));
			}
		}

		#endregion Job 19: legends

		#region Job 20: colour models

		/// <summary>
		/// Renders the same column chart under four colour models and reads three fills: Q1 Apples,
		/// Q1 Pears and Q3 Plums, the first and last series.
		/// </summary>
		[Fact]
		public void ColourModelsColourTheSeriesFromTheirRangeOrPaletteInGrayOrTranslucent()
		{
			Color[] palette = { Color.Gold, Color.Teal, Color.Purple };
			// Every chart gets a red-to-blue range and the same palette. The optional action
			// changes further appearance settings before the render.
			Func<ColorModels, Action<ColorAppearance>, Color[]> colours = delegate(ColorModels model, Action<ColorAppearance> more)
			{
				UltraChart chart = Chart(ChartType.ColumnChart, delegate(UltraChart c)
				{
					c.ColorModel.ModelStyle = model;
					c.ColorModel.ColorBegin = Color.Red;
					c.ColorModel.ColorEnd = Color.Blue;
					c.ColorModel.CustomPalette = palette;
					if (more != null)
					{
						more(c.ColorModel);
					}
				});
				return new Color[] { Column(chart, 0, 0).fillColor, Column(chart, 0, 1).fillColor, Column(chart, 2, 2).fillColor };
			};

			// A linear range starts on ColorBegin for the first series and ends on ColorEnd for
			// the last.
			Color[] linear = colours(ColorModels.LinearRange, null);
			Assert.Equal(Color.Red.ToArgb(), linear[0].ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), linear[2].ToArgb());
			// CustomLinear takes the palette colours in series order.
			Assert.Equal(new int[] { Color.Gold.ToArgb(), Color.Teal.ToArgb(), Color.Purple.ToArgb() }, Array.ConvertAll(colours(ColorModels.CustomLinear, null), delegate(Color c) { return c.ToArgb(); }));
			foreach (Color c in colours(ColorModels.CustomRandom, null))
			{
				Assert.Contains(c.ToArgb(), Array.ConvertAll(palette, delegate(Color p) { return p.ToArgb(); }));
			}
			// Grayscale makes the red, green and blue parts equal, and AlphaLevel sets the alpha
			// of every fill to 100.
			foreach (Color c in colours(ColorModels.RandomRange, delegate(ColorAppearance a) { a.Grayscale = true; a.AlphaLevel = 100; }))
			{
				Assert.True(c.R == c.G && c.G == c.B);
				Assert.Equal(100, c.A);
			}
		}

		/// <summary>
		/// Under SimpleColors a column keeps a fill colour in its primitive, but the bitmap shows
		/// only its outline and the khaki background.
		/// </summary>
		[Fact]
		public void SimpleColorsDrawsOnlyTheOutlinesEachTimeTheChartIsDrawn()
		{
			MouseChart chart = Chart(ChartType.ColumnChart, delegate(UltraChart c) { c.ColorModel.ModelStyle = ColorModels.SimpleColors; c.BackColor = Color.Khaki; });
			// The second render, at a changed width, must also leave the column interior unfilled.
			chart.Size = new Size(501, 350);
			Bitmap image = (Bitmap)chart.RenderChart();
			Box box = Column(chart, 1, 0);
			Assert.False(box.fillColor.IsEmpty);
			// The centre pixel of the Q2 Apples column differs from its fill colour, so the
			// interior was not painted.
			Assert.NotEqual(box.fillColor.ToArgb(), image.GetPixel(Center(box.rect).X, Center(box.rect).Y).ToArgb());
			Assert.Equal(Color.Khaki.ToArgb(), image.GetPixel(5, 175).ToArgb());
		}

		#endregion Job 20: colour models

		#region Jobs 21 and 22: tooltips, highlighting and mouse events

		/// <summary>
		/// Moves the mouse to the centre of the Q2 Apples column under each tooltip display mode
		/// and counts dark orange highlight pixels and light yellow tooltip pixels. It then checks
		/// an empty format, a 3D column and a pie slice.
		/// </summary>
		[Fact]
		public void TooltipAndHighlightAppearOnHoverOrClickAsTheDisplayModeSays()
		{
			// Builds a chart with the given display mode and format, hovers over Q2 Apples and
			// optionally clicks it.
			Func<TooltipDisplay, bool, MouseChart> point = delegate(TooltipDisplay display, bool andClick)
			{
				MouseChart chart = Chart(ChartType.ColumnChart, delegate(UltraChart c)
				{
					c.Tooltips.Display = display;
					c.Tooltips.FormatString = "<SERIES_LABEL> <ITEM_LABEL>: <DATA_VALUE:00.00>";
				});
				Point p = Center(Column(chart, 1, 0).rect);
				chart.Move(p);
				if (andClick)
				{
					chart.Click(p);
				}
				return chart;
			};
			// Samples every second pixel in both directions, about a quarter of the image, so the
			// 20-pixel thresholds refer to sampled pixels.
			Func<Bitmap, Color, int> count = delegate(Bitmap image, Color colour)
			{
				int n = 0;
				for (int x = 0; x < image.Width; x += 2)
				{
					for (int y = 0; y < image.Height; y += 2)
					{
						n += image.GetPixel(x, y).ToArgb() == colour.ToArgb() ? 1 : 0;
					}
				}
				return n;
			};

			MouseChart hover = point(TooltipDisplay.MouseMove, false);
			Bitmap shown = hover.Paint();
			// In this format, SERIES_LABEL gives the row label Q2 and ITEM_LABEL gives the column
			// label Apples, and 40 formatted with 00.00 gives 40.00.
			Assert.Equal("Q2 Apples: 40.00", hover.ChartCore.GetAdornmentLayer().tooltiptext);
			// The highlight is checked three pixels above the column's bottom edge, inside the
			// column.
			Assert.Equal(Color.DarkOrange.ToArgb(), shown.GetPixel(Center(Column(hover, 1, 0).rect).X, Column(hover, 1, 0).rect.Bottom - 3).ToArgb());
			Assert.True(count(shown, Color.LightYellow) > 20);

			// In click mode, hovering alone highlights nothing, and the tooltip only appears after
			// a click.
			MouseChart click = point(TooltipDisplay.MouseClick, false);
			Assert.Equal(0, count(click.Paint(), Color.DarkOrange));
			click.Click(Center(Column(click, 1, 0).rect));
			Assert.True(count(click.Paint(), Color.LightYellow) > 20);

			// PointOnMouseOver highlights the item without drawing a tooltip.
			Bitmap pointed = point(TooltipDisplay.PointOnMouseOver, false).Paint();
			Assert.True(count(pointed, Color.DarkOrange) > 20);
			Assert.Equal(0, count(pointed, Color.LightYellow));

			// With Never, neither the highlight nor the tooltip appears, even after a click.
			Bitmap never = point(TooltipDisplay.Never, true).Paint();
			Assert.Equal(0, count(never, Color.DarkOrange) + count(never, Color.LightYellow));

			// An empty format string shows no tooltip, in the control or in the adornment layer's scene.
			MouseChart blank = Chart(ChartType.ColumnChart, delegate(UltraChart c) { c.Tooltips.FormatString = ""; });
			Point apples = Center(Column(blank, 1, 0).rect);
			blank.Move(apples);
			Assert.Equal(0, count(blank.Paint(), Color.LightYellow));
			AdornmentLayer adornment = blank.ChartCore.GetAdornmentLayer();
			// Clearing the adornment layer and sending it a mouse move directly checks that the
			// layer itself adds no tooltip Text to its scene.
			adornment.Clear();
			adornment.OnMouseMove(apples.X, apples.Y);
			Assert.Empty(System.Linq.Enumerable.OfType<Text>(adornment.GetAdornmentSceneGraph()));

			// A 3D item, which the renderer finds, shows its tooltip too.
			MouseChart column3D = Chart(ChartType.Column3D, null);
			Primitive q2Apples = Scene<Primitive>(column3D, delegate(Primitive p) { return p.Layer == column3D.ChartCore.GetChartLayer() && p.Row == 1 && p.Column == 0; })[0];
			// The bounding box of the renderer's hull points is built by starting from an empty
			// rectangle at the first corner and adding each corner in turn. Its centre is then
			// inside the projected 3D column.
			RectangleF hull = new RectangleF(column3D.Renderer.GetHull(q2Apples)[0], SizeF.Empty);
			foreach (PointF corner in column3D.Renderer.GetHull(q2Apples))
			{
				hull = RectangleF.Union(hull, new RectangleF(corner, SizeF.Empty));
			}
			column3D.Move(Point.Round(new PointF(hull.X + hull.Width / 2, hull.Y + hull.Height / 2)));
			Assert.True(count(column3D.Paint(), Color.LightYellow) > 20);

			// A pie's ITEM_LABEL is the slice's row label, as in the pie's own labels.
			MouseChart pie = Chart(ChartType.PieChart, delegate(UltraChart c) { c.Tooltips.Display = TooltipDisplay.MouseMove; c.Tooltips.FormatString = "<ITEM_LABEL>"; });
			Wedge q2 = Scene<Wedge>(pie, delegate(Wedge w) { return w.Row == 1; })[0];
			// Wedge angles are in degrees, so the middle of the slice is converted to radians for
			// Math.Cos and Math.Sin.
			double mid = (q2.startAngle + q2.angleSweep / 2) * Math.PI / 180;
			// A point half the radius out along the slice's middle angle lies inside the Q2 wedge.
			pie.Move(new Point(q2.Center.X + (int)(Math.Cos(mid) * q2.Radius / 2), q2.Center.Y + (int)(Math.Sin(mid) * q2.Radius / 2)));
			Assert.Equal("Q2", pie.ChartCore.GetAdornmentLayer().tooltiptext);
		}

		/// <summary>
		/// Tracks DataItemOver, DataItemOut and DrillDown on a line chart and compares the exact
		/// event sequence, so extra or repeated events also fail.
		/// </summary>
		[Fact]
		public void MovingOverAndOffAndDrillingIntoItemsRaiseTheirEventsWithTheirData()
		{
			MouseChart chart = Chart(ChartType.LineChart, null);
			List<string> events = new List<string>();
			chart.DataItemOver += delegate(object s, ChartDataEventArgs e) { events.Add("over " + Describe(e)); };
			chart.DataItemOut += delegate(object s, ChartDataEventArgs e) { events.Add("out " + Describe(e)); };
			chart.DrillDown += delegate(object s, ChartDataEventArgs e) { events.Add("drill " + Describe(e)); };

			// A line's points are its items; the rest of the line is none.
			Polyline q3 = Scene<Polyline>(chart, delegate(Polyline l) { return l.Row == 2; })[0];
			// points[1] on the Q3 line is the Pears value, 35.
			Point pears = q3.points[1].point;
			Point between = new Point((q3.points[0].point.X + pears.X) / 2, (q3.points[0].point.Y + pears.Y) / 2);
			// The second move stays within one pixel of the point and must not raise another over
			// event. The move to the midpoint, which is on the line but not on a point, raises the
			// out event.
			chart.Move(pears);
			chart.Move(new Point(pears.X + 1, pears.Y));
			chart.Move(between);
			chart.DoubleClick(pears);
			// The pointer was already off every item, so leaving the control adds no event.
			chart.Leave();

			Assert.Equal(new string[]
			{
				"over 2,2=35 Q3/Pears",
				"out 2,2=35 Q3/Pears",
				"drill 2,2=35 Q3/Pears"
			}, events.ToArray());
			// After the double-click, the drill layer keeps the drilled item.
			Assert.Equal(35.0, chart.ChartCore.GetDrillLayer().GetDrillItem().DataValue);
		}

		#endregion Jobs 21 and 22

		#region Job 24: user layers

		/// <summary>
		/// Adds a crosshair layer to the core's layer table and shows that it draws nothing until
		/// its key is listed in UserLayerIndex. Once listed, it receives the plot bounds, the data,
		/// the colour model and the grid.
		/// </summary>
		[Fact]
		public void UserLayersNamedInUserLayerIndexAreGivenTheChartAndDrawn()
		{
			UltraChart chart = Chart(ChartType.ColumnChart, null);
			CrossHairLayer cross = new CrossHairLayer(chart, chart.ChartCore);
			cross.hairx = 201;
			cross.hairy = 121;
			chart.ChartCore.LayerHash.Add("Cross", cross);
			// Because && binds tighter than ||, the predicate matches a line starting at X 201, or
			// a horizontal line at Y 121.
			Predicate<Line> hair = delegate(Line l) { return l.p1.X == 201 || l.p1.Y == 121 && l.p2.Y == 121; };
			chart.RenderChart();
			Assert.Empty(Scene<Line>(chart, hair));

			chart.UserLayerIndex = new string[] { "Cross" };
			chart.RenderChart();
			Rectangle plot = chart.ChartCore.GetGridLayer().GetInnerBounds();
			// The user layer's outer bounds are set to the plot rectangle during the render.
			Assert.Equal(plot, cross.OuterBound);
			Assert.Equal(3, cross.ChartData.GetRowCount());
			Assert.Same(chart.ChartCore.GetIColorModel(), cross.ChartColorModel);
			Assert.NotNull(cross.Grid["Y"]);
			List<Line> lines = Scene<Line>(chart, hair);
			// The horizontal hair comes first and runs to the plot's right edge. The vertical hair
			// follows and runs to the plot's bottom edge.
			Assert.Equal(2, lines.Count);
			Assert.Equal(new Point(plot.Right, 121), lines[0].p2);
			Assert.Equal(new Point(201, plot.Bottom), lines[1].p2);
		}

		#endregion Job 24: user layers

		#region Job 25: skins

		/// <summary>
		/// Sets a solid orange-red 10 by 10 skin image on the chart core, then checks the skinned
		/// scroll bar and the gloss that the skin layer puts on a column.
		/// </summary>
		[Fact]
		public void SkinImageSkinsTheScrollBars()
		{
			Bitmap skin = new Bitmap(10, 10);
			using (Graphics g = Graphics.FromImage(skin))
			{
				g.Clear(Color.OrangeRed);
			}
			UltraChart chart = Chart(ChartType.ColumnChart, delegate(UltraChart c)
			{
				c.AxisX.ScrollScale.Visible = true;
				// The skin is set on ChartCore, not on the chart control.
				c.ChartCore.SkinImage = skin;
			});
			try
			{
				Bitmap image = (Bitmap)chart.RenderChart();
				Rectangle plot = chart.ChartCore.GetGridLayer().GetInnerBounds();
				Assert.Same(skin, chart.ChartCore.SkinImage);
				// This pixel, below the plot and 40 pixels from its left edge, falls on the scroll
				// bar, which is drawn with the skin.
				Assert.Equal(Color.OrangeRed.ToArgb(), image.GetPixel(plot.Left + 40, plot.Bottom + 11).ToArgb());
				// The skin layer glosses each column (marked PCaps.Skin) with a light copy of it, fading downwards.
				Box column = Column(chart, 1, 0);
				// The gloss box is found in the SkinLayer with the same rectangle as the Q2 Apples
				// column.
				List<Box> gloss = Scene<Box>(chart, delegate(Box b) { return b.Layer is SkinLayer && b.rect == column.rect; });
				Assert.Single(gloss);
				Assert.Equal(GradientStyle.Vertical, gloss[0].PE.FillGradientStyle);
				Assert.True(image.GetPixel(Center(column.rect).X, column.rect.Top + 3).GetBrightness() > column.fillColor.GetBrightness());
			}
			finally
			{
				// The skin is cleared even if an assertion fails, so that it does not carry over
				// to later tests.
				chart.ChartCore.SkinImage = null;
			}
			// Clearing SkinImage also clears the static scroll-bar skin, which all charts share.
			Assert.Null(Infragistics.UltraChart.Core.Primitives.ScrollBar.sbskin);
		}

		#endregion Job 25: skins

		#region Job 26: web scenes

		/// <summary>
		/// Each scroll direction doubles the web canvas in that direction. For example, Both gives
		/// 1000 by 700 from the 500 by 350 chart.
		/// </summary>
		[Theory]
		[InlineData(Scrolls.None, 1, 1)]
		[InlineData(Scrolls.Horizontal, 2, 1)]
		[InlineData(Scrolls.Vertical, 1, 2)]
		[InlineData(Scrolls.Both, 2, 2)]
		public void DrawChartWebPutsTheFixedPartsInTheBaseSceneAndTheScrolledPlotInTheScrollScene(Scrolls scroll, int wide, int high)
		{
			UltraChart chart = Chart(ChartType.ColumnChart, null);
			ChartCore core = chart.ChartCore;
			Rectangle plot = core.GetGridLayer().GetInnerBounds();
			// Counts the window's scene before the web draw, to prove DrawChartWeb leaves it
			// unchanged.
			int windowScene = System.Linq.Enumerable.Count(System.Linq.Enumerable.Cast<object>(core.SceneGraph));
			// The Scrolls value is stored as its integer value. Setting Dirty makes the next draw
			// rebuild instead of reusing the last scene.
			core.ScrollType = (int)scroll;
			core.Dirty = true;
			// DrawChartWeb fills BaseScene with the fixed parts and ScrollScene with the plot and
			// its columns.
			core.DrawChartWeb();

			// The scrolled plot has its own wireframe epoch, and the window's scene is left as it was.
			Assert.Contains(System.Linq.Enumerable.Cast<object>(core.ScrollScene), p => p is Epoch && ((Epoch)p).Type == EpochType.WireframeOff);
			Assert.Equal(windowScene, System.Linq.Enumerable.Count(System.Linq.Enumerable.Cast<object>(core.SceneGraph)));

			// newWidth and newHeight hold the canvas size for the chosen scroll type.
			Assert.Equal(new Size(500 * wide, 350 * high), new Size(core.newWidth, core.newHeight));
			int baseBorders = 0;
			foreach (Primitive p in core.BaseScene)
			{
				// The base scene holds exactly one layerless box wider than 400 pixels and no
				// primitive of the chart layer.
				baseBorders += p.Layer == null && p is Box && ((Box)p).rect.Width > 400 ? 1 : 0;
				Assert.NotSame(core.GetChartLayer(), p.Layer);
			}
			Assert.Equal(1, baseBorders);
			List<Box> columns = new List<Box>();
			foreach (Primitive p in core.ScrollScene)
			{
				if (p is Box && p.Layer == core.GetChartLayer())
				{
					columns.Add((Box)p);
				}
			}
			// Three rows by three series give nine columns. The first one stands on the bottom of
			// the scrolled grid area.
			Assert.Equal(9, columns.Count);
			Assert.Equal(core.ScrollGridLayerBounds.Bottom, columns[0].rect.Bottom);
			// The scrolled plot grows by the chart's size in each scrolled direction.
			Assert.Equal(new Size(plot.Width + 500 * (wide - 1), plot.Height + 350 * (high - 1)), core.ScrollGridLayerBounds.Size);
			// Drawing the window chart again restores the original plot bounds.
			core.Dirty = true;
			core.DrawChart();
			Assert.Equal(plot, core.GetGridLayer().GetInnerBounds());
		}

		#endregion Job 26: web scenes

		#region Job 27: environment and labels

		/// <summary>
		/// Expands format keywords from the static environment and from the chart core's label
		/// hash. An unknown keyword is left in the text as written.
		/// </summary>
		[Fact]
		public void FormatKeywordsComeFromTheEnvironmentAndTheLabelHash()
		{
			// The environment is filled and used before the chart below is built, because a new
			// ChartCore clears it.
			ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = 3.14159;
			ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = "Pears";
			// 3.14159 in the 00.00 format gives 03.14.
			Assert.Equal("03.14 Pears <NO_SUCH_KEY>", LabelFormatter.replaceKeywords("<DATA_VALUE:00.00> <ITEM_LABEL> <NO_SUCH_KEY>"));

			UltraChart chart = Chart(ChartType.ColumnChart, delegate(UltraChart c)
			{
				Hashtable labels = new Hashtable();
				labels["UNIT"] = "kg";
				labels["SHOP"] = "Corner shop";
				// Keys in LabelHash work as custom keywords, so UNIT and SHOP can be used in axis
				// label formats.
				c.ChartCore.LabelHash = labels;
				c.AxisY.Labels.ItemFormatString = "<DATA_VALUE:0> <UNIT>";
				c.AxisX.Labels.SeriesFormatString = "<SERIES_LABEL> (<SHOP>, <TODAY_DATE:yyyy>)";
			});
			List<string> texts = Texts(chart, null);
			// "40 kg" is the value-axis tick at 40. The label-axis series label for Q2 joins the
			// shop and the current year from TODAY_DATE in the yyyy format.
			Assert.Contains("40 kg", texts);
			Assert.Contains("Q2 (Corner shop, " + DateTime.Today.Year + ")", texts);
		}

		#endregion Job 27: environment and labels
	}
}
