using System;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The axes of the 3D charts, on the edges of the chart layer's volume: x runs along the columns,
	/// y up the values (along the columns for the bar charts) and z along the rows. X lies on the front
	/// of the floor, Y on the left of the back wall, Z on the right of the floor.
	/// </summary>
	public class ThreeDGridLayer : GridLayer
	{
		/// <summary>
		/// Distance between an axis and its labels, in volume units.
		/// </summary>
		private const float LabelGap = 5;

		public ThreeDGridLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		private bool IsBar()
		{
			return chartType == ChartType.BarChart3D || chartType == ChartType.StackBar3D;
		}

		private bool IsStacked()
		{
			return chartType == ChartType.StackColumn3D || chartType == ChartType.StackBar3D;
		}

		/// <summary>
		/// ContinuousData axes label the middle of the cells of the columns, bars and rows; the line, area and
		/// heat map layers put their columns on the grid points, which the GroupBySeries axes label.
		/// The stacked bars' Y axis is a GroupBySeries one moved in by half a cell (SetAxis3D's bar branch).
		/// </summary>
		protected override void CreateAxes()
		{
			bool points = chartType == ChartType.LineChart3D || chartType == ChartType.AreaChart3D || chartType == ChartType.Heatmap3D;
			AddAxis("X", new SetAxis3D(component, Core, AxisNumber.X_Axis,
				IsBar() || points ? SetLabelAxisType.GroupBySeries : SetLabelAxisType.ContinuousData));
			AddAxis("Y", new SetAxis3D(component, Core, AxisNumber.Y_Axis,
				chartType == ChartType.BarChart3D ? SetLabelAxisType.ContinuousData : SetLabelAxisType.GroupBySeries));
			AddAxis("Z", new SetAxis3D(component, Core, AxisNumber.Z_Axis,
				chartType == ChartType.Heatmap3D ? SetLabelAxisType.GroupBySeries : SetLabelAxisType.ContinuousData));
		}

		/// <summary>
		/// The volume of the chart layer.
		/// </summary>
		private Vector3D GetVolume()
		{
			ChartLayer3D layer = Core.GetChartLayer() as ChartLayer3D;
			return layer != null ? layer.volume : new Vector3D(100, 100, 100);
		}

		protected override void PlaceAxis(string key, Layer layer)
		{
			SetAxis3D axis = (SetAxis3D)layer;
			Vector3D v = GetVolume();
			int docking = 0;
			axis.labelStyle.VerticalAlign = System.Drawing.StringAlignment.Center;
			if (key == "X")
			{
				axis.startPoint = new Vector3D(0, 0, 0);
				axis.endPoint = new Vector3D(v.x, 0, 0);
				axis.spanPlane1 = new Vector3D(0, 0, 1);
				axis.spanStart1 = 0;
				axis.spanEnd1 = v.z;
				axis.spacer = new Vector3D(0, -LabelGap, 0);
				axis.labelStyle.HorizontalAlign = System.Drawing.StringAlignment.Center;
				axis.labelStyle.VerticalAlign = System.Drawing.StringAlignment.Near;
			}
			else if (key == "Y")
			{
				axis.startPoint = new Vector3D(0, 0, v.z);
				axis.endPoint = new Vector3D(0, v.y, v.z);
				axis.spanPlane1 = new Vector3D(1, 0, 0);
				axis.spanStart1 = 0;
				axis.spanEnd1 = v.x;
				// the labels at the front of the left wall, where the boxes do not hide them, tied to the back wall by the wall's grid lines
				axis.spacer = new Vector3D(-LabelGap, 0, -v.z);
				axis.spanPlane2 = new Vector3D(0, 0, -1);
				axis.spanEnd2 = v.z;
				docking = AxisStyle.DockingStyleLeft;
			}
			else
			{
				axis.startPoint = new Vector3D(v.x, 0, 0);
				axis.endPoint = new Vector3D(v.x, 0, v.z);
				axis.spanPlane1 = new Vector3D(1, 0, 0);
				axis.spanStart1 = v.x;
				axis.spanEnd1 = 0;
				axis.spacer = new Vector3D(LabelGap, 0, 0);
				docking = AxisStyle.DockingStyleRight;
			}
			// the bars' value labels run downwards, side by side
			axis.setStyle((key == "X" && IsBar() ? AxisStyle.OrientationVertical : AxisStyle.OrientationHorizontal) | AxisStyle.AxisLineVisible | docking);
			axis.ShowScrollbar = true;
			ConfigureRange(axis, (AxisAppearance)axis.GetAppearance());
		}

		protected override void DrawAxis(string key, Layer layer, SceneGraph scene)
		{
			SetAxis3D axis = (SetAxis3D)layer;
			IChartData d = axis.ChartData;
			if (d == null)
			{
				return;
			}
			if (key == (IsBar() ? "X" : "Y"))
			{
				double min = d.GetDataMin();
				double max = d.GetDataMax();
				if (chartType == ChartType.Column3D || IsBar() || IsStacked())
				{
					// the boxes stand on zero; stacked, the rows of a column are summed
					min = Math.Min(0, min);
					max = Math.Max(0, max);
					for (int col = 0; IsStacked() && col < d.GetColumnCount(); col++)
					{
						double sum = 0;
						for (int row = 0; row < d.GetRowCount(); row++)
						{
							sum += d.GetValue(row, col);
						}
						min = Math.Min(min, sum);
						max = Math.Max(max, sum);
					}
				}
				SetRange(axis, min, max);
				min = (double)axis.Minimum;
				max = (double)axis.Maximum;
				int n = TickCount((AxisAppearance)axis.GetAppearance(), max - min);
				axis.ItemCount = n + 1;
				axis.strLabels = new object[n + 1];
				for (int i = 0; i <= n; i++)
				{
					axis.strLabels[i] = min + i * (max - min) / n;
				}
			}
			else
			{
				bool rows = key == "Z";
				int count = rows ? d.GetRowCount() : d.GetColumnCount();
				axis.ItemCount = rows && IsStacked() ? 0 : count;
				axis.strLabels = new object[count];
				for (int i = 0; i < count; i++)
				{
					axis.strLabels[i] = rows ? d.GetRowLabel(i) : d.GetColumnLabel(i);
				}
				SetRange(axis, 0, count - 1);
			}
			axis.FillSceneGraphSB(scene);
			axis.FillSceneGraph(scene);
		}

		/// <summary>
		/// The number of intervals of a value axis from its tick mark settings.
		/// </summary>
		private static int TickCount(AxisAppearance app, double range)
		{
			double n = 10;
			if (app.TickmarkStyle == AxisTickStyle.Percentage && app.TickmarkPercentage > 0)
			{
				n = Math.Round(100.0 / app.TickmarkPercentage);
			}
			else if (app.TickmarkStyle == AxisTickStyle.DataInterval && app.TickmarkInterval > 0)
			{
				n = Math.Ceiling(range / app.TickmarkInterval);
			}
			return (int)Math.Min(100, Math.Max(1, n));
		}
	}
}
