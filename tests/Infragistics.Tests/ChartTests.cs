/*
 * Drives the chart control end to end: it binds a two-row fruit table, renders to a bitmap through
 * RenderChart, and inspects both the scene graph primitives and the pixels. The tests share Bound
 * and ColumnBoxes. Column boxes are picked out by having the chart layer as their layer, which
 * leaves legend and other primitives aside. The tests cover column heights, stacking of negative
 * and percent data, the message drawn before DataBind, and the row, column and value carried by a
 * click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Infragistics.Tests
{
	// Inside namespace Infragistics, UltraChart would name the namespace Infragistics.UltraChart.
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// The chart control as a program uses it: bound data, drawn by the GDI+ renderer, clicked (jobs 1, 2, 22, 23).
	/// </summary>
	public class ChartTests
	{
		/// <summary>
		/// Two rows, Q1 (10, 20) and Q2 (40, 0). The zero lets the tests check an empty column.
		/// </summary>
		private static DataTable Fruit()
		{
			DataTable table = new DataTable("Fruit");
			table.Columns.Add("Quarter", typeof(string));
			table.Columns.Add("Apples", typeof(double));
			table.Columns.Add("Pears", typeof(double));
			table.Rows.Add("Q1", 10, 20);
			table.Rows.Add("Q2", 40, 0);
			return table;
		}

		/// <summary>
		/// Generic so that a MouseChart keeps its own type. It sets the size before binding and
		/// takes column 0 as the row labels.
		/// </summary>
		private static T Bound<T>(T chart) where T : UltraChart
		{
			chart.Size = new Size(400, 300);
			chart.Data.DataSource = Fruit();
			chart.Data.UseRowLabelsColumn = true;
			chart.Data.RowLabelsColumn = 0;
			chart.DataBind();
			return chart;
		}

		/// <summary>
		/// Keeps only boxes of the chart layer, so legend and background boxes are left out.
		/// </summary>
		private static ArrayList ColumnBoxes(UltraChart chart)
		{
			ArrayList boxes = new ArrayList();
			foreach (Primitive p in chart.ChartCore.SceneGraph)
			{
				if (p is Box && p.Layer == chart.ChartCore.GetChartLayer())
				{
					boxes.Add(p);
				}
			}
			return boxes;
		}

		/// <summary>
		/// Integer midpoint of the box: for a box 10 wide at x 100 it gives x 105.
		/// </summary>
		private static Point Center(Box box)
		{
			return new Point(box.rect.X + box.rect.Width / 2, box.rect.Y + box.rect.Height / 2);
		}

		[Fact]
		public void ColumnChartDrawsOneBoxPerValueWithTheRowLabels()
		{
			UltraChart chart = Bound(new UltraChart());
			Bitmap image = (Bitmap)chart.RenderChart();

			ArrayList boxes = ColumnBoxes(chart);
			Assert.Equal(4, boxes.Count);
			double[,] values = { { 10, 20 }, { 40, 0 } };
			Box highest = null;
			foreach (Box box in boxes)
			{
				// Row and Column index the value grid, not the table, so Q2 Apples is [1, 0] and
				// holds 40.
				Assert.Equal(values[box.Row, box.Column], (double)box.Value);
				if (box.Row == 1 && box.Column == 0)
				{
					highest = box;
				}
			}
			// Heights grow with the values from a common baseline.
			foreach (Box box in boxes)
			{
				Assert.Equal(highest.rect.Bottom, box.rect.Bottom);
				// Each height is the 40 column's height scaled by value / 40, within 2 pixels; Q1
				// Apples at 10 is a quarter of it.
				Assert.InRange(box.rect.Height, highest.rect.Height * (double)box.Value / 40 - 2, highest.rect.Height * (double)box.Value / 40 + 2);
			}

			List<string> labels = new List<string>();
			foreach (Primitive p in chart.ChartCore.SceneGraph)
			{
				if (p is Text)
				{
					labels.Add(((Text)p).GetTextString());
				}
			}
			Assert.Contains("Q1", labels);
			Assert.Contains("Q2", labels);

			// The bitmap holds each box's colour inside it, and the border's white outside the plot.
			foreach (Box box in boxes)
			{
				// Only boxes taller than 4 pixels are sampled. Q2 Pears, at value 0, has no
				// interior pixel to sample and is skipped.
				if (box.rect.Height > 4)
				{
					Color pixel = image.GetPixel(Center(box).X, Center(box).Y);
					Assert.Equal(box.fillColor.ToArgb(), pixel.ToArgb());
				}
			}
			Assert.Equal(Color.White.ToArgb(), image.GetPixel(3, 3).ToArgb());
		}

		[Fact]
		public void StackedColumnsStandOnEachOtherFromZero()
		{
			// All negative (Q1 -30 -20, Q2 -40 0): each column hangs from zero at the top; Q1's total, -50, reaches the bottom.
			DataTable table = Fruit();
			// ItemArray replaces the whole row, label included. The table is bound through
			// chart.DataSource with no row labels setting, yet the boxes index into a 2 by 2 grid,
			// so only the two numeric columns become series.
			table.Rows[0].ItemArray = new object[] { "Q1", -30, -20 };
			table.Rows[1].ItemArray = new object[] { "Q2", -40, 0 };
			UltraChart chart = new UltraChart();
			chart.ChartType = ChartType.StackColumn;
			chart.Size = new Size(400, 300);
			chart.DataSource = table;
			chart.DataBind();
			chart.RenderChart();
			Rectangle plot = chart.ChartCore.GetChartLayer().GetOuterBounds();
			Box[,] boxes = new Box[2, 2];
			foreach (Box box in ColumnBoxes(chart))
			{
				boxes[box.Row, box.Column] = box;
				Assert.True(box.rect.Height >= 0);
			}
			for (int row = 0; row < 2; row++)
			{
				// Apples, first in each stack, starts within a pixel of the plot top. Pears begins
				// exactly where Apples ends.
				Assert.InRange(boxes[row, 0].rect.Top - plot.Top, -1, 1);
				Assert.Equal(boxes[row, 0].rect.Bottom, boxes[row, 1].rect.Top);
			}
			// Q1's total of -50 is the lowest, so Q1 Pears ends at the plot bottom, and Q2 Apples
			// at -40 spans 40/50 of the plot height.
			Assert.InRange(boxes[0, 1].rect.Bottom - plot.Bottom, -2, 1);
			Assert.InRange(boxes[1, 0].rect.Height - plot.Height * 40 / 50, -2, 2);

			// In percent a row of zeros is an empty column on the floor, and the other fills the plot.
			table.Rows[0].ItemArray = new object[] { "Q1", 10, 20 };
			table.Rows[1].ItemArray = new object[] { "Q2", 0, 0 };
			// The second drawing rebinds the edited table and is checked against the first
			// drawing's plot bounds.
			chart.Stack.StackStyle = StackStyle.Percent;
			chart.DataBind();
			chart.RenderChart();
			foreach (Box box in ColumnBoxes(chart))
			{
				Assert.True(box.rect.Top >= plot.Top - 1 && box.rect.Bottom <= plot.Bottom + 1, box.Row + ": " + box.rect);
				// Only Q1 has height, since Q2's all-zero row gives zero-height boxes.
				Assert.True(box.Row == 0 || box.rect.Height == 0);
			}
		}

		[Fact]
		public void BeforeDataBindTheChartShowsTheDataBindNotCalledMessage()
		{
			UltraChart chart = new UltraChart();
			chart.Size = new Size(400, 300);
			chart.Data.DataSource = Fruit();
			Bitmap image = (Bitmap)chart.RenderChart();

			List<string> texts = new List<string>();
			foreach (Primitive p in chart.ChartCore.SceneGraph)
			{
				if (p is Text)
				{
					texts.Add(((Text)p).GetTextString());
				}
			}
			// The scene holds exactly one Text, the control's message, and no column boxes.
			Assert.Equal(new string[] { chart.ChartCore.DataBindNotCalledMessage }, texts);
			Assert.Empty(ColumnBoxes(chart));

			// The message is drawn in red.
			int red = 0;
			for (int x = 0; x < image.Width; x++)
			{
				for (int y = 0; y < image.Height; y++)
				{
					Color c = image.GetPixel(x, y);
					// Counts strongly red pixels. More than 20 shows the message was painted in
					// red, not just placed in the scene.
					if (c.R > 200 && c.G < 80 && c.B < 80)
					{
						red++;
					}
				}
			}
			Assert.True(red > 20);
		}

		[Fact]
		public void ClickingAColumnRaisesChartDataClickedWithItsRowColumnAndValue()
		{
			// MouseChart supplies Click. The handler keeps the last event arguments, and stays
			// null if no event is raised.
			MouseChart chart = Bound(new MouseChart());
			chart.RenderChart();
			ChartDataEventArgs clicked = null;
			chart.ChartDataClicked += delegate(object sender, ChartDataEventArgs e) { clicked = e; };

			Box q2Apples = null;
			foreach (Box box in ColumnBoxes(chart))
			{
				if (box.Row == 1 && box.Column == 0)
				{
					q2Apples = box;
				}
			}
			// Clicks the centre of Q2 Apples.
			chart.Click(Center(q2Apples));

			Assert.NotNull(clicked);
			Assert.Equal(1, clicked.DataRow);
			// DataColumn is 1 even though the box's Column is 0, because the event counts the row
			// labels column, making Apples table column 1.
			Assert.Equal(1, clicked.DataColumn);
			Assert.Equal(40.0, clicked.DataValue);
			Assert.Equal("Q2", clicked.RowLabel);
			Assert.Equal("Apples", clicked.ColumnLabel);
		}
	}
}
