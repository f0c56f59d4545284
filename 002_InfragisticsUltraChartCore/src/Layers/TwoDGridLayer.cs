using System;
using System.Drawing;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The axes of the 2D charts: X at the bottom, Y at the left, and for the composite charts X2 at the top
	/// and Y2 at the right. The plot area inside them (GetInnerBounds) is where the chart layers draw.
	/// </summary>
	public class TwoDGridLayer : GridLayer
	{
		/// <summary>
		/// Room left on a side that has no visible axis.
		/// </summary>
		private const int Margin = 10;

		private Rectangle plot = Rectangle.Empty;

		public TwoDGridLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// The axis at the bottom.
		/// </summary>
		public Axis X
		{
			get { return (Axis)Grid["X"]; }
		}

		/// <summary>
		/// The axis at the left.
		/// </summary>
		public Axis Y
		{
			get { return (Axis)Grid["Y"]; }
		}

		private SetLabelAxis LabelAxis(AxisNumber n, SetLabelAxisType t)
		{
			return new SetLabelAxis(component, Core, n, t);
		}

		private NumericAxis ValueAxis(AxisNumber n, LinearAxisType t)
		{
			return new NumericAxis(component, Core, n, t);
		}

		/// <summary>
		/// Label axes first: while they draw they set the map of the other axes, which get their ranges after.
		/// </summary>
		protected override void CreateAxes()
		{
			switch (chartType)
			{
				case ChartType.BarChart:
				case ChartType.StackBar:
					AddAxis("Y", LabelAxis(AxisNumber.Y_Axis, SetLabelAxisType.GroupByCategory));
					AddAxis("X", ValueAxis(AxisNumber.X_Axis, LinearAxisType.NumericData));
					break;
				case ChartType.Line:
				case ChartType.Spline:
				case ChartType.Area:
				case ChartType.SplineArea:
					AddAxis("X", ValueAxis(AxisNumber.X_Axis, LinearAxisType.ItemColumnLabeling));
					AddAxis("Y", ValueAxis(AxisNumber.Y_Axis, LinearAxisType.NumericData));
					break;
				case ChartType.HeatMap:
					AddAxis("X", ValueAxis(AxisNumber.X_Axis, LinearAxisType.ItemColumnLabeling));
					AddAxis("Y", ValueAxis(AxisNumber.Y_Axis, LinearAxisType.ItemRowLabeling));
					break;
				case ChartType.ScatterChart:
				case ChartType.BubbleChart:
					AddAxis("X", ValueAxis(AxisNumber.X_Axis, LinearAxisType.NumericData));
					AddAxis("Y", ValueAxis(AxisNumber.Y_Axis, LinearAxisType.NumericData));
					break;
				case ChartType.Candle1:
					SetLabelAxis dates = LabelAxis(AxisNumber.X_Axis, SetLabelAxisType.DateData);
					dates.DateDataColumn = 0;
					AddAxis("X", dates);
					AddAxis("Y", ValueAxis(AxisNumber.Y_Axis, LinearAxisType.NumericData));
					break;
				case ChartType.ColumnLineChart:
					AddAxis("X", LabelAxis(AxisNumber.X_Axis, SetLabelAxisType.GroupByCategory));
					AddAxis("X2", LabelAxis(AxisNumber.X2_Axis, SetLabelAxisType.ContinuousData));
					AddAxis("Y", ValueAxis(AxisNumber.Y_Axis, LinearAxisType.NumericData));
					AddAxis("Y2", ValueAxis(AxisNumber.Y2_Axis, LinearAxisType.NumericData));
					break;
				case ChartType.ScatterLineChart:
					AddAxis("X2", LabelAxis(AxisNumber.X2_Axis, SetLabelAxisType.ContinuousData));
					AddAxis("X", ValueAxis(AxisNumber.X_Axis, LinearAxisType.NumericData));
					AddAxis("Y", ValueAxis(AxisNumber.Y_Axis, LinearAxisType.NumericData));
					AddAxis("Y2", ValueAxis(AxisNumber.Y2_Axis, LinearAxisType.NumericData));
					break;
				default:
					AddAxis("X", LabelAxis(AxisNumber.X_Axis, SetLabelAxisType.GroupByCategory));
					AddAxis("Y", ValueAxis(AxisNumber.Y_Axis, LinearAxisType.NumericData));
					break;
			}
			if (chartType == ChartType.StackColumn || chartType == ChartType.StackBar)
			{
				X.stackIt = true;
				Y.stackIt = true;
			}
		}

		/// <summary>
		/// The room an axis takes on its side: its extent when it is visible.
		/// </summary>
		private int Extent(string key)
		{
			Axis axis = (Axis)Grid[key];
			if (axis == null)
			{
				return Margin;
			}
			AxisAppearance app = (AxisAppearance)axis.GetAppearance();
			return app != null && app.Visible ? axis.GetExtent() : Margin;
		}

		/// <summary>
		/// Takes the extents of the axes off the bounds; what is left is the plot area.
		/// </summary>
		public override void SetBounds(Rectangle bounds)
		{
			base.SetBounds(bounds);
			int left = Extent("Y");
			int right = Extent("Y2");
			int top = Extent("X2");
			int bottom = Extent("X");
			plot = new Rectangle(bounds.Left + left, bounds.Top + top,
				Math.Max(0, bounds.Width - left - right), Math.Max(0, bounds.Height - top - bottom));
		}

		/// <summary>
		/// The plot area.
		/// </summary>
		public override Rectangle GetInnerBounds()
		{
			return plot;
		}

		protected override void PlaceAxis(string key, Layer layer)
		{
			Axis axis = (Axis)layer;
			bool horizontal = key[0] == 'X';
			bool far = key.Length > 1;
			axis.SetBounds(plot);
			if (horizontal)
			{
				int y = far ? plot.Top : plot.Bottom;
				axis.startPoint = new Point(plot.Left, y);
				axis.endPoint = new Point(plot.Right, y);
				axis.span_1 = plot.Top;
				axis.span_2 = plot.Bottom;
				axis.MapMinimum = plot.Left;
				axis.MapMaximum = plot.Right;
				axis.setStyle(AxisStyle.OrientationHorizontal | (far ? AxisStyle.DockingStyleTop : AxisStyle.DockingStyleBottom));
				axis.mOffsetLabels = mOffsetLabelsX;
			}
			else
			{
				int x = far ? plot.Right : plot.Left;
				axis.startPoint = new Point(x, plot.Bottom);
				axis.endPoint = new Point(x, plot.Top);
				axis.span_1 = plot.Left;
				axis.span_2 = plot.Right;
				axis.MapMinimum = plot.Bottom;
				axis.MapMaximum = plot.Top;
				axis.setStyle(AxisStyle.OrientationVertical | (far ? AxisStyle.DockingStyleRight : AxisStyle.DockingStyleLeft));
				axis.mOffsetLabels = mOffsetLabelsY;
			}
			axis.addStyle(AxisStyle.MathStyleLinear | AxisStyle.MajorTickVisible | AxisStyle.AxisLineVisible);
			axis.axisLineStart = axis.startPoint;
			axis.axisLineEnd = axis.endPoint;
			axis.ShowScrollbar = true;
			ConfigureRange(axis, (AxisAppearance)axis.GetAppearance());
			if (axis.stackIt)
			{
				axis.stackStyle = ((StackAppearance)component.GetChartAppearance(ChartAppearanceTypes.Stack)).StackStyle;
			}
			if (chartType == ChartType.HeatMap && axis.ChartData != null)
			{
				// the heat map draws one cell an item: put the labels at the cell centres, row 0 at the top
				IChartData d = axis.ChartData;
				if (horizontal)
				{
					int half = plot.Width / Math.Max(1, d.GetColumnCount()) / 2;
					axis.startPoint.X += half;
					axis.endPoint.X -= half;
				}
				else
				{
					int half = plot.Height / Math.Max(1, d.GetRowCount()) / 2;
					axis.startPoint.Y -= half;
					axis.endPoint.Y += half;
					object[] labels = new object[d.GetRowCount()];
					for (int i = 0; i < labels.Length; i++)
					{
						labels[i] = d.GetRowLabel(labels.Length - 1 - i);
					}
					axis.setLabels(labels);
				}
			}
		}

		protected override void DrawAxis(string key, Layer layer, SceneGraph scene)
		{
			Axis axis = (Axis)layer;
			IChartData d = axis.ChartData;
			if (axis is NumericAxis && d != null)
			{
				double min = d.GetDataMin();
				double max = d.GetDataMax();
				bool items = chartType == ChartType.Line || chartType == ChartType.Spline || chartType == ChartType.Area
					|| chartType == ChartType.SplineArea || chartType == ChartType.HeatMap;
				if (axis.stackIt)
				{
					GetStackedRange(d, out min, out max);
				}
				else if (key == "X" && items)
				{
					min = 0;
					max = Math.Max(d.GetColumnCount(), 2) - 1;
				}
				else if (key == "Y" && chartType == ChartType.HeatMap)
				{
					min = 0;
					max = Math.Max(d.GetRowCount(), 2) - 1;
				}
				else if (key.Length == 1 && (chartType == ChartType.ScatterChart || chartType == ChartType.BubbleChart
					|| chartType == ChartType.ScatterLineChart))
				{
					GetScatterRange(key, d, out min, out max);
				}
				else if (key == "Y" && chartType == ChartType.Candle1 && d.GetColumnCount() > 4)
				{
					min = double.MaxValue;
					max = double.MinValue;
					for (int i = 1; i <= 4; i++)
					{
						min = Math.Min(min, d.GetDataMinColumn(i));
						max = Math.Max(max, d.GetDataMaxColumn(i));
					}
				}
				SetRange(axis, min, max);
			}
			axis.FillSceneGraph(scene);
		}

		/// <summary>
		/// The range of stacked values: the largest row total, from zero.
		/// </summary>
		private static void GetStackedRange(IChartData d, out double min, out double max)
		{
			max = ColumnLayer.getStackedMaxSeries(d);
			min = 0;
			if (max <= 0)
			{
				max = 0;
				min = ColumnLayer.getStackedMinNegativeSeries(d);
			}
		}

		/// <summary>
		/// The range the scatter layer gives its axes: the X or Y column and 5% more on each side.
		/// </summary>
		private void GetScatterRange(string key, IChartData d, out double min, out double max)
		{
			int columnX, columnY;
			if (chartType == ChartType.BubbleChart)
			{
				BubbleChartAppearance bubble = (BubbleChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Bubble);
				columnX = bubble.ColumnX;
				columnY = bubble.ColumnY;
			}
			else
			{
				ScatterChartAppearance scatter = chartType == ChartType.ScatterChart
					? (ScatterChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Scatter)
					: ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).Scatter;
				columnX = scatter.ColumnX;
				columnY = scatter.ColumnY;
			}
			int column = key == "X" ? columnX : columnY;
			if (d is IChartDataFilter)
			{
				// as the layers: when either column is not shown, X and Y are the first two shown columns
				IChartDataFilter filter = (IChartDataFilter)d;
				column = filter.GetFilteredColumnNumber(column);
				if (filter.GetFilteredColumnNumber(columnX) == -1 || filter.GetFilteredColumnNumber(columnY) == -1)
				{
					column = key == "X" ? 0 : 1;
				}
			}
			min = d.GetDataMinColumn(column);
			max = d.GetDataMaxColumn(column);
			double margin = (max - min) * 0.05;
			min -= margin;
			max += margin;
		}
	}
}
