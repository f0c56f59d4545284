/*
 * Checks how the scene graph finds primitives, both by a screen point and by data row and column,
 * and how layers fill the keywords of label format strings. Most tests draw a small fruit table
 * through Drawn and collect primitives of one type with Find. They then probe positions derived
 * from each primitive's own geometry, so the expected hits follow the drawn shapes rather than
 * fixed pixels. One test builds a SceneGraph by hand, adds shapes with chosen Caps and checks the
 * exact edges of each hit area. The label test reads the strings of every Text primitive after
 * rendering.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Infragistics.Tests
{
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// Hit testing of the scene's primitives and the keyword formatting of the layers' labels (issue 3).
	/// </summary>
	public class ChartPrimitiveTests
	{
		/// <summary>
		/// Binds a 3-row table (Q1 to Q3, with Apples and Pears) and takes column 0 as the row
		/// labels, so the value columns are indexed 0 and 1. setup runs before DataBind and
		/// RenderChart, so its settings shape the bound data and the scene graph the tests read.
		/// </summary>
		private static UltraChart Drawn(ChartType type, Action<UltraChart> setup)
		{
			DataTable table = new DataTable();
			table.Columns.Add("Quarter", typeof(string));
			table.Columns.Add("Apples", typeof(double));
			table.Columns.Add("Pears", typeof(double));
			table.Rows.Add("Q1", 10, 20);
			table.Rows.Add("Q2", 40, 5);
			table.Rows.Add("Q3", 30, 25);
			UltraChart chart = new UltraChart();
			chart.Size = new Size(500, 400);
			chart.ChartType = type;
			chart.Data.DataSource = table;
			chart.Data.UseRowLabelsColumn = true;
			chart.Data.RowLabelsColumn = 0;
			setup(chart);
			chart.DataBind();
			chart.RenderChart();
			return chart;
		}

		/// <summary>
		/// Walks every primitive of the rendered scene graph and keeps, in scene order, those of
		/// type T that the predicate accepts. The list is empty when none match.
		/// </summary>
		private static List<T> Find<T>(UltraChart chart, Predicate<T> match) where T : Primitive
		{
			List<T> found = new List<T>();
			foreach (Primitive p in chart.ChartCore.SceneGraph)
			{
				if (p is T && match((T)p))
				{
					found.Add((T)p);
				}
			}
			return found;
		}

		/// <summary>
		/// Returns the point at the given distance from the wedge's centre along the middle of its
		/// sweep. Angles are in degrees and Y grows downward, so startAngle 0 with sweep 90 gives
		/// 45 degrees, and radius 100 lands at the centre plus (71, 71).
		/// </summary>
		private static Point Polar(Wedge w, double radius)
		{
			double a = (w.startAngle + w.angleSweep / 2) * Math.PI / 180;
			return new Point(w.Center.X + (int)Math.Round(radius * Math.Cos(a)), w.Center.Y + (int)Math.Round(radius * Math.Sin(a)));
		}

		[Fact]
		public void DoughnutWedgesAreHitInTheirRingOnlyAndFoundByRowColumn()
		{
			UltraChart chart = Drawn(ChartType.DoughnutChart, delegate(UltraChart c) { });
			SceneGraph scene = chart.ChartCore.SceneGraph;
			// One wedge per row is expected, 3 in all.
			List<Wedge> wedges = Find<Wedge>(chart, delegate(Wedge w) { return true; });
			Assert.Equal(3, wedges.Count);
			foreach (Wedge w in wedges)
			{
				// The ring must be more than 10 pixels deep and the hole more than 10 wide, so the
				// probes 5 pixels inside the hole and 5 pixels outside the rim fall clear of the
				// ring.
				Assert.True(w.RadiusInner > 10 && w.RadiusInner < w.Radius - 10);
				Assert.Same(w, scene.GetPrimitiveFromPoint(Polar(w, (w.Radius + w.RadiusInner) / 2.0)));
				Assert.IsNotType<Wedge>(scene.GetPrimitiveFromPoint(Polar(w, w.RadiusInner - 5)));
				Assert.IsNotType<Wedge>(scene.GetPrimitiveFromPoint(Polar(w, w.Radius + 5)));
				Assert.Same(w, scene.GetPrimitiveFromRowColumn(w.Row, w.Column, typeof(Wedge)));
			}
			// Row 1, column 0 is Q2 Apples, worth 40. Without a type filter the lookup returns
			// that wedge, with Box as the filter it finds nothing, and a negative row throws.
			Assert.Equal(40.0, (double)scene.GetPrimitiveFromRowColumn(1, 0).Value);
			Assert.Null(scene.GetPrimitiveFromRowColumn(1, 0, typeof(Box)));
			Assert.Throws<ArgumentException>(delegate { scene.GetPrimitiveFromRowColumn(-1, 0, typeof(Wedge)); });
		}

		[Fact]
		public void ColumnBoxesAreFoundButLegendBoxesAreNot()
		{
			UltraChart chart = Drawn(ChartType.ColumnChart, delegate(UltraChart c) { c.Legend.Visible = true; });
			SceneGraph scene = chart.ChartCore.SceneGraph;
			ChartLayer layer = chart.ChartCore.GetChartLayer();
			// The boxes of the chart layer are the columns, 3 rows by 2 series. The legend's
			// swatches are the boxes flagged Skin, one per series.
			List<Box> columns = Find<Box>(chart, delegate(Box b) { return b.Layer == layer; });
			List<Box> legend = Find<Box>(chart, delegate(Box b) { return b.Caps == PCaps.Skin; });
			Assert.Equal(6, columns.Count);
			Assert.Equal(2, legend.Count);
			foreach (Box b in columns)
			{
				Assert.Same(b, scene.GetPrimitiveFromPoint(new Point(b.rect.X + b.rect.Width / 2, b.rect.Y + b.rect.Height / 2)));
				Assert.Same(b, scene.GetPrimitiveFromRowColumn(b.Row, b.Column));
			}
			foreach (Box b in legend)
			{
				// Legend swatches are not hit-testable, so probing their centre finds nothing.
				Assert.Null(scene.GetPrimitiveFromPoint(new Point(b.rect.X + b.rect.Width / 2, b.rect.Y + b.rect.Height / 2)));
			}
		}

		[Fact]
		public void LinePointsAreFoundBeforeTheirLineAndTheLineAlongItsSegments()
		{
			UltraChart chart = Drawn(ChartType.LineChart, delegate(UltraChart c) { });
			SceneGraph scene = chart.ChartCore.SceneGraph;
			List<Polyline> lines = Find<Polyline>(chart, delegate(Polyline l) { return l.Layer == chart.ChartCore.GetChartLayer(); });
			Assert.Equal(3, lines.Count);
			foreach (Polyline line in lines)
			{
				// Each polyline is one row. points[1] is its second data point, which is itself a
				// primitive carrying its own row.
				Point a = line.points[0].point;
				Point b = line.points[1].point;
				// Two pixels off the second point, the point primitive is returned rather than the
				// line it belongs to.
				Assert.Same(line.points[1], scene.GetPrimitiveFromPoint(new Point(b.X - 2, b.Y + 2)));
				Assert.Same(line.points[1], scene.GetPrimitiveFromRowColumn(line.points[1].Row, 1));
				// Three pixels below the middle of the first segment still hits the line, while
				// ten pixels below hits nothing.
				Assert.Same(line, scene.GetPrimitiveFromPoint(new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2 + 3)));
				Assert.Null(scene.GetPrimitiveFromPoint(new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2 + 10)));
			}
		}

		[Fact]
		public void EachShapeOfAHandBuiltSceneIsHitInsideItAndMissedOutside()
		{
			// Every shape except the skin box gets HitTest. The skin box keeps only Skin, and
			// although it has row 0 and column 0, it is found neither at its centre nor by row and
			// column.
			SceneGraph scene = new SceneGraph();
			Line line = new Line(new Point(0, 10), new Point(100, 10));
			line.PE.StrokeWidth = 4;		// tolerance 3 + 4 / 2
			Polygon polygon = new Polygon(new DataPoint[] { new DataPoint(new Point(0, 200)), new DataPoint(new Point(100, 200)), new DataPoint(new Point(50, 300)) });
			Ellipse ellipse = new Ellipse(new Point(200, 250), 20);
			Symbol symbol = new Symbol(new Point(300, 250), SymbolIcon.Square, SymbolIconSize.Medium);
			PointSet icons = new PointSet(new DataPoint[] { new DataPoint(new Point(400, 10)), new DataPoint(new Point(450, 10)) }, SymbolIcon.Circle, SymbolIconSize.Small);
			LabelStyle centred = new LabelStyle();
			centred.HorizontalAlign = StringAlignment.Center;
			centred.VerticalAlign = StringAlignment.Center;
			Text text = new Text(new Point(400, 250), "Label text", centred);
			Box skin = new Box(new Rectangle(0, 350, 50, 50));
			skin.Caps = PCaps.Skin;
			skin.Row = skin.Column = 0;
			ellipse.Row = 2;
			ellipse.Column = 1;
			foreach (Primitive p in new Primitive[] { line, polygon, ellipse, symbol, icons, text })
			{
				p.Caps = PCaps.HitTest;
				scene.Add(p);
			}
			scene.Add(skin);

			// With a tolerance of 5, y 15 is 5 pixels from the line at y 10 and hits, while y 16
			// misses.
			Assert.Same(line, scene.GetPrimitiveFromPoint(new Point(50, 15)));
			Assert.Null(scene.GetPrimitiveFromPoint(new Point(50, 16)));
			// For the triangle (0,200), (100,200), (50,300), the left edge at y 290 is at x 45, so
			// (10, 290) lies outside.
			Assert.Same(polygon, scene.GetPrimitiveFromPoint(new Point(50, 250)));
			Assert.Null(scene.GetPrimitiveFromPoint(new Point(10, 290)));
			// For radius 20 around (200,250), the point (214,264) is about 19.8 away and hits,
			// while (215,265) is about 21.2 away and misses.
			Assert.Same(ellipse, scene.GetPrimitiveFromPoint(new Point(214, 264)));
			Assert.Null(scene.GetPrimitiveFromPoint(new Point(215, 265)));
			// The medium square reaches 5 pixels from its centre on each axis, but not 6.
			Assert.Same(symbol, scene.GetPrimitiveFromPoint(new Point(305, 245)));
			Assert.Null(scene.GetPrimitiveFromPoint(new Point(306, 250)));
			// A PointSet is hit near one of its icons, here 2 pixels from (450,10), but not
			// halfway between two icons.
			Assert.Same(icons, scene.GetPrimitiveFromPoint(new Point(452, 8)));
			Assert.Null(scene.GetPrimitiveFromPoint(new Point(425, 10)));
			// Centred alignment puts the middle of the text bounds on the anchor (400, 250). A
			// point just inside the lower-left corner hits, and a point 2 pixels right of the
			// bounds misses.
			Rectangle bounds = text.GetTextBounds();
			Assert.True(bounds.Width > 20);
			Assert.Equal(new Point(400, 250), new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
			Assert.Same(text, scene.GetPrimitiveFromPoint(new Point(bounds.Left + 1, bounds.Bottom - 1)));
			Assert.Null(scene.GetPrimitiveFromPoint(new Point(bounds.Right + 2, 250)));
			Assert.Null(scene.GetPrimitiveFromPoint(new Point(25, 375)));
			Assert.Same(ellipse, scene.GetPrimitiveFromRowColumn(2, 1));
			Assert.Null(scene.GetPrimitiveFromRowColumn(0, 0));

			// A selection primitive is hit before those drawn over it.
			Box selection = new Box(new Rectangle(40, 240, 20, 20));
			selection.Caps = PCaps.Selection | PCaps.HitTest;
			Box top = new Box(new Rectangle(0, 230, 100, 40));
			top.Caps = PCaps.HitTest;
			scene.Add(selection);
			scene.Add(top);
			// The point (50, 250) lies in the triangle, the selection box and the later top box,
			// and the selection box wins. At (10, 250) only the top box covers the point.
			Assert.Same(selection, scene.GetPrimitiveFromPoint(new Point(50, 250)));
			Assert.Same(top, scene.GetPrimitiveFromPoint(new Point(10, 250)));
		}

		[Fact]
		public void LayersFormatTheirLabelsWithTheKeywordsOfTheFormatStrings()
		{
			UltraChart chart = Drawn(ChartType.ColumnChart, delegate(UltraChart c)
			{
				// This chart text applies to Q2 Apples only. SERIES_LABEL takes the row label and
				// ITEM_LABEL the column label, giving 40.00 Q2/Apples.
				ChartTextAppearance q2Apples = new ChartTextAppearance(c);
				q2Apples.Row = 1;
				q2Apples.Column = 0;
				q2Apples.ItemFormatString = "<DATA_VALUE:00.00> <SERIES_LABEL>/<ITEM_LABEL>";
				c.Column.ChartText.Add(q2Apples);
				c.AxisX.Labels.ItemFormatString = "[<ITEM_LABEL>]";
				c.AxisY.Labels.ItemFormatString = "<DATA_VALUE:00.00> kg";
			});
			List<string> texts = new List<string>();
			foreach (Text t in Find<Text>(chart, delegate(Text t) { return true; }))
			{
				texts.Add(t.GetTextString());
			}
			// Formatting 40 with the current culture keeps the expected decimal separator in step
			// with the chart's output.
			Assert.Contains(40.0.ToString("00.00") + " Q2/Apples", texts);
			Assert.Contains("[Apples]", texts);
			Assert.Contains("[Pears]", texts);
			// \D accepts any decimal separator, so the Y axis labels match 00.00 kg under any
			// culture.
			Assert.Contains(texts, delegate(string s) { return Regex.IsMatch(s, @"^\d\d\D\d\d kg$"); });
			// Any Text still holding '<' would mean a keyword was left unreplaced.
			Assert.DoesNotContain(texts, delegate(string s) { return s.Contains("<"); });
		}
	}
}
