using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Infragistics.Tests
{
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// Data sources and the data settings as the chart joins them (issue 4).
	/// </summary>
	public class ChartDataTests
	{
		private static DataTable Fruit()
		{
			DataTable table = new DataTable("Fruit");
			table.Columns.Add("Quarter", typeof(string));
			table.Columns.Add("Year", typeof(int));
			table.Columns.Add("Apples", typeof(double));
			table.Columns.Add("Pears", typeof(double));
			table.Rows.Add("Q1", 2001, 10, 20);
			table.Rows.Add("Q2", 2002, 40, 15);
			table.Rows.Add("Q3", 2003, 30, 25);
			return table;
		}

		private static UltraChart Drawn(object source, Action<DataAppearance> setup)
		{
			UltraChart chart = new UltraChart();
			chart.Size = new Size(500, 400);
			chart.Data.DataSource = source;
			setup(chart.Data);
			chart.DataBind();
			chart.RenderChart();
			return chart;
		}

		// The column boxes of the chart, by row and column.
		private static SortedDictionary<string, Box> Boxes(UltraChart chart)
		{
			SortedDictionary<string, Box> boxes = new SortedDictionary<string, Box>();
			foreach (Primitive p in chart.ChartCore.SceneGraph)
			{
				if (p is Box && p.Layer == chart.ChartCore.GetChartLayer())
				{
					boxes.Add(p.Row + "," + p.Column, (Box)p);
				}
			}
			return boxes;
		}

		private static string Values(UltraChart chart)
		{
			List<string> values = new List<string>();
			foreach (KeyValuePair<string, Box> box in Boxes(chart))
			{
				values.Add(box.Key + "=" + Convert.ToString(box.Value.Value, CultureInfo.InvariantCulture));
			}
			return string.Join(" ", values.ToArray());
		}

		[Fact]
		public void SwappedDataTakesItsColumnLabelsFromTheRowLabelsColumn()
		{
			UltraChart chart = Drawn(Fruit(), delegate(DataAppearance data)
			{
				data.UseRowLabelsColumn = true;
				data.RowLabelsColumn = 1;
				data.SwapRowsAndColumns = true;
			});
			IChartData shown = chart.ChartCore.GetCurrentDataRef();
			Assert.Equal(2, shown.GetRowCount());
			Assert.Equal(3, shown.GetColumnCount());
			Assert.Equal("Pears", shown.GetRowLabel(1));
			Assert.Equal("2003", shown.GetColumnLabel(2));
			Assert.Equal("0,0=10 0,1=40 0,2=30 1,0=20 1,1=15 1,2=25", Values(chart));
		}

		[Fact]
		public void ZeroAlignedColumnsRiseFromZero()
		{
			UltraChart chart = Drawn(Fruit(), delegate(DataAppearance data)
			{
				data.UseRowLabelsColumn = true;
				data.RowLabelsColumn = 1;
				data.ZeroAligned = true;
			});
			Assert.Equal(0.0, chart.ChartCore.GetCurrentDataRef().GetDataMin());
			Box q2Apples = Boxes(chart)["1,0"];
			foreach (Box box in Boxes(chart).Values)
			{
				Assert.Equal(q2Apples.rect.Bottom, box.rect.Bottom);
			}
			Assert.InRange(Boxes(chart)["0,0"].rect.Height, q2Apples.rect.Height / 4 - 2, q2Apples.rect.Height / 4 + 2);
		}

		[Fact]
		public void MinMaxLeavesOutTheValuesOutsideTheRange()
		{
			UltraChart chart = Drawn(Fruit(), delegate(DataAppearance data)
			{
				data.UseMinMax = true;
				data.MinValue = 15;
				data.MaxValue = 30;
			});
			Assert.Equal("0,2=20 1,2=15 2,1=30 2,2=25", Values(chart));
		}

		[Theory]
		[InlineData("DataView", "0,0=2003 0,1=30 0,2=25 1,0=2002 1,1=40 1,2=15")]
		[InlineData("DataSet", "0,0=7.5")]
		[InlineData("Array", "0,0=1 0,1=2 1,0=3 1,1=4")]
		[InlineData("List", "0,0=5 0,1=6.5 0,2=7")]
		public void EachKindOfSourceIsCharted(string kind, string values)
		{
			object source = new ArrayList(new object[] { 5, 6.5, 7 });
			string member = null;
			if (kind == "DataView")
			{
				source = new DataView(Fruit(), "Apples > 15", "Apples", DataViewRowState.CurrentRows);
			}
			else if (kind == "DataSet")
			{
				DataSet set = new DataSet();
				set.Tables.Add(Fruit());
				set.Tables.Add("Second").Columns.Add("Value", typeof(double));
				set.Tables["Second"].Rows.Add(7.5);
				source = set;
				member = "Second";
			}
			else if (kind == "Array")
			{
				source = new double[,] { { 1, 2 }, { 3, 4 } };
			}
			Assert.Equal(values, Values(Drawn(source, delegate(DataAppearance data) { data.DataMember = member; })));
		}

		[Theory]
		[InlineData(NullHandling.Zero, "0,0=10 0,1=20 1,0=0 1,1=15")]
		[InlineData(NullHandling.DontPlot, "0,0=10 0,1=20 1,1=15")]
		public void EmptyCellsArePlottedAsZeroOrLeftOut(NullHandling handling, string values)
		{
			DataTable table = Fruit();
			table.Rows[1]["Apples"] = DBNull.Value;
			table.Rows.RemoveAt(2);
			UltraChart chart = Drawn(table, delegate(DataAppearance data)
			{
				data.UseRowLabelsColumn = true;
				data.RowLabelsColumn = 1;
			});
			chart.Column.NullHandling = handling;
			chart.RenderChart();
			Assert.Equal(values, Values(chart));
		}

		[Fact]
		public void LeftOutCellsKeepTheOtherColumnsInPlace()
		{
			DataTable table = Fruit();
			table.Rows[1]["Apples"] = DBNull.Value;
			UltraChart chart = Drawn(table, delegate(DataAppearance data)
			{
				data.UseRowLabelsColumn = true;
				data.RowLabelsColumn = 1;
			});
			chart.Column.ColumnSpacing = 1;
			chart.Column.NullHandling = NullHandling.Zero;
			chart.RenderChart();
			SortedDictionary<string, Box> zero = Boxes(chart);
			chart.Column.NullHandling = NullHandling.DontPlot;
			chart.RenderChart();
			SortedDictionary<string, Box> leftOut = Boxes(chart);
			Assert.Equal(zero.Count - 1, leftOut.Count);
			foreach (KeyValuePair<string, Box> box in leftOut)
			{
				Assert.Equal(zero[box.Key].rect, box.Value.rect);
			}
		}

		[Fact]
		public void AnUnsupportedSourceIsRejected()
		{
			ArgumentException e = Assert.Throws<ArgumentException>(delegate { ChartDataAdapter.CreateAdapter(42, null, null, null); });
			Assert.Equal(DataConstString.DataExcpText, e.Message);
		}
	}
}
