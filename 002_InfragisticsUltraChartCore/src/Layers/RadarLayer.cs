/*
 * Draws a radar chart with one spoke per data column, spaced evenly round a circle and starting at
 * -90 degrees. Five polygonal grid rings and each data row drawn as a closed polyline go on top,
 * optionally with a translucent filled polygon. FillSceneGraph derives the center, radius and the
 * data span (modulusSum), then builds one NumericAxis that every spoke reuses. It calls
 * DrawRadialAxis, then DrawGridLine when Y major grid lines are visible, then DrawDataOfChart,
 * which adds the primitives to the scene in that order. The degree–radian helpers supply the
 * angles.
 */
using System;
using System.Drawing;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;

using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Primitives;
using UC = Infragistics.UltraChart.Core.ChartCore;


namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Used to plot data as a radar chart.
	/// </summary>
	public class RadarLayer : ChartLayer
	{

		/// <summary>
		/// Creates a radar layer for the given component and chart core.
		/// </summary>
		/// <param name="component">The owning chart component.</param>
		/// <param name="chartcore">The chart core the layer belongs to.</param>
		public RadarLayer(IChartComponent component, ChartCore chartcore) : base(component,chartcore)
		{ }

		#region GetAppearance()

		/// <summary>
		/// Returns the radar chart appearance.
		/// </summary>
		/// <returns></returns>
		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Radar);
		}

		#endregion GetAppearance()


		#region FillSceneGraph()

		/// <summary>
		/// Adds the radial axes, grid lines and data of the chart to the scene.
		/// </summary>
		/// <param name="scene"></param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			RadarChartAppearance radarChartAppearance = 
				(RadarChartAppearance)GetAppearance();
				

			Point center = new Point(this.outerBounds.X + this.outerBounds.Width / 2,
				this.outerBounds.Y + this.outerBounds.Height / 2);
			AxisAppearance xAxisAppearance = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.Axis_X);
			AxisAppearance yAxisAppearance = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.Axis_Y);

			NumericAxis axMain = 
				new NumericAxis(component,this.Core, AxisNumber.Y_Axis, LinearAxisType.NumericData);
			axMain.SetData(data);
			axMain.Path = "Border.Title.Grid.Y";
			int Offset = 15;
			int gridOffset = Offset;
			// Half the smaller side minus a 15-pixel margin; e.g. bounds 400×300 give 150-15 =
			// 135.
			int radius=(this.outerBounds.Width < this.outerBounds.Height ? 
				this.outerBounds.Width : this.outerBounds.Height) / 2 - gridOffset;
			double dMin = this.data.GetDataMin();
			double dMax = this.data.GetDataMax();
			// This is the span the radius must cover. A non-positive maximum gives |min|, mixed
			// signs give max+|min|, and otherwise it is max; e.g. min -20, max 60 gives 80, and
			// min -50, max -5 gives 50.
			double modulusSum = dMax;
			if (dMax <= 0)
				modulusSum= System.Math.Abs(dMin);
			else if (dMin * dMax < 0)
				 modulusSum = dMax + System.Math.Abs(dMin);	

			DrawRadialAxis(radius,center,radarChartAppearance,scene, axMain, xAxisAppearance);
			if (yAxisAppearance.MajorGridLines.Visible)
				DrawGridLine(radius, center, radarChartAppearance,scene,modulusSum, yAxisAppearance);
			DrawDataOfChart(radius,center,radarChartAppearance,scene,modulusSum);
		}// end FillSceneGraph()
		#endregion FillSceneGraph()

		#region DrawRadialAxis
		/// <summary>
		///  draw radial axis around the chart
		/// </summary>
		/// <param name="radius"></param>
		/// <param name="center"></param>
		/// <param name="radarApp"></param>
		/// <param name="scene"></param>
		/// <param name="axMain"></param>
		/// <param name="axisAppX"></param>
		public void DrawRadialAxis(int radius, Point center, RadarChartAppearance radarApp, 
			SceneGraph scene, NumericAxis axMain, AxisAppearance axisAppX)
		{
			int columnCount = data.GetColumnCount();
			// E.g. 6 columns give 60 degrees, with spokes at -90, -30, 30, 90, 150 and 210.
			double spacing = (360.0 / columnCount);
			double DegAngle = -90;
			LabelStyle ls = new LabelStyle();

			
			double maximum = data.GetDataMax();
			double minimum = data.GetDataMin();
			for (int i = 0 ; i < columnCount; i ++)
			{
				double angle = DegreeToRadian(DegAngle);
				// The spoke's outer end, used as the axis end point and the label anchor.
				Point current = Axis.angularToCartesian(center,radius, angle);

				
				// The same axis object is repositioned for each spoke and rendered again, so every
				// spoke shares the data range.
				axMain.axisLineStart = center;
				axMain.axisLineEnd = current;
				axMain.startPoint = center;
				axMain.endPoint = current;
				axMain.dataMax = maximum;
				axMain.dataMin = minimum;

				//setup radial axis
				axMain.addStyle(AxisStyle.OrientationVertical | AxisStyle.MathStyleLinear);
				// From the second spoke on, setStyle is also applied with MajorLabelVisible; the
				// scrollbar is shown on the first spoke only.
				if (i!=0)
				{
					axMain.setStyle(AxisStyle.MajorLabelVisible);
				}
				axMain.ShowScrollbar = (i==0);

				axMain.FillSceneGraph(scene);

				//draw label for each radial axis
				if (axisAppX.Labels.Visible)
				{
					Text txt = new Text(current, data.GetColumnLabel(i).ToString());
					txt.labelStyle.FontColor = axisAppX.Labels.FontColor;
					txt.labelStyle.Font = axisAppX.Labels.Font;

					// The environment is set before keyword replacement so the label format
					// resolves to this column's label.
					ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.AtAxisEnd;
					ChartCore.Environment[ DefaultConstants.ENV_ITEM_LABEL ] = data.GetColumnLabel(i);
					string s = LabelFormatter.replaceKeywords( axisAppX.Labels.ItemFormatString );
					txt.SetTextString( s );

					// The exact comparisons match only when the accumulated angle lands exactly;
					// e.g. 4 columns give -90, 0, 90 and 180, which hit the Center cases.
					if (DegAngle>-90 && DegAngle < 90)
						txt.labelStyle.HorizontalAlign = StringAlignment.Near;
					else if (DegAngle==90 || DegAngle==-90)
						txt.labelStyle.HorizontalAlign = StringAlignment.Center;
					else
						txt.labelStyle.HorizontalAlign = StringAlignment.Far;

					if (DegAngle >0 && DegAngle < 180)
						txt.labelStyle.VerticalAlign = StringAlignment.Near;
					else if (DegAngle==0 || DegAngle==180)
						txt.labelStyle.VerticalAlign = StringAlignment.Center;
					else
						txt.labelStyle.VerticalAlign = StringAlignment.Far;

					txt.Path = Path;
					scene.Add(txt);
				}
				DegAngle = DegAngle + spacing;
			}
		}
		#endregion DrawRadialAxis

		#region DrawGridline()
		/// <summary>
		///  draw grid line
		/// </summary>
		/// <param name="radius"></param>
		/// <param name="center"></param>
		/// <param name="radarApp"></param>
		/// <param name="scene"></param>
		/// <param name="modulusSum"></param>
		/// <param name="axisApp"></param>
		public void DrawGridLine(int radius, Point center, RadarChartAppearance radarApp,
			SceneGraph scene, double modulusSum, AxisAppearance axisApp)
		{ 
			int columnCount = data.GetColumnCount();
			int rowCount = data.GetRowCount();
			double spacing = (360.0 / columnCount);
			double DegAngle = -90;
			// Five rings at integer radius/5 steps; e.g. radius 135 gives rings at 27, 54, 81, 108
			// and 135.
			int gridLines = 5;
			int interval = radius /5;

			for (int k=1; k <= gridLines; k ++)
			{
				DegAngle = -90;
				// Each ring starts at the top vertex and chains columnCount segments; the last
				// ends at 270 degrees, the same point, which closes the ring.
				Point first=Axis.angularToCartesian(center,interval * k,DegreeToRadian(DegAngle));
				for (int i = 0 ; i < columnCount; i ++)
				{
					DegAngle = DegAngle + spacing;
					Line newLine = new Line (first, Axis.angularToCartesian(center,interval * k,DegreeToRadian(DegAngle)));
					newLine.drawColor = Color.FromArgb(axisApp.MajorGridLines.AlphaLevel,axisApp.MajorGridLines.Color);
					newLine.PE.StrokeWidth = axisApp.MajorGridLines.Thickness; 
					newLine.lineStyle.DrawStyle = axisApp.MajorGridLines.DrawStyle;
					newLine.Path = this.Path;

					scene.Add (newLine);
					// The next segment starts where this one ended.
					first = newLine.p2;					
				}
			}
		}// end DrawGridLine()
		#endregion DrawGridline()

		#region DrawDataOfChart()
		/// <summary>
		/// Draws each data row as a closed polyline, optionally filled.
		/// </summary>
		/// <param name="radius"></param>
		/// <param name="center"></param>
		/// <param name="radarApp"></param>
		/// <param name="scene"></param>
		/// <param name="modulusSum"></param>
		public void DrawDataOfChart(int radius, Point center, RadarChartAppearance radarApp,
			SceneGraph scene, double modulusSum)
		{ 
			int columnCount = data.GetColumnCount();
			int rowCount = data.GetRowCount();
			double spacing = (360.0 / columnCount);
			double DegAngle = -90;
			
			double minimum = data.GetDataMin();
			double maximum = data.GetDataMax();
			double interval;
			// Pixels per data unit. Offset shifts values so the minimum sits at the center; e.g.
			// min -20, max 60, radius 160 gives interval 2 and offset 40, so -20 maps to 0 and 60
			// to 160.
			interval =  radius/ modulusSum;
			double modulus = data.GetValue(0,0);
			// The fill alpha starts from the first fill color and fades row by row below.
			int transparency = colorModel.getFillColor(0,0,0).A;
			double offset = System.Math.Abs(minimum) * interval;
			
			if (!((IChartDataFilter)data).GetZeroAlignment() && maximum < 0)
			{
				interval = radius / System.Math.Abs(maximum - minimum);
				offset =  System.Math.Abs(minimum)  * interval;
			}
			// Without zero alignment, an all-positive range is stretched over the radius; e.g. min
			// 10, max 60, radius 120 gives interval 2.4 and offset -24, so 10 maps to 0 and 60 to
			// 120.
			if (!((IChartDataFilter)data).GetZeroAlignment() && minimum > 0)
			{
				interval = radius / System.Math.Abs(maximum - minimum);
				offset = System.Math.Abs(minimum) * interval * -1;
			}

			for (int k=0; k < rowCount; k ++)
			{
				// One extra slot repeats the first vertex to close the shape.
				DataPoint [] pt = new DataPoint[columnCount + 1];
				
				// DegAngle is not reset between rows; after each row it has advanced by 360
				// degrees, which points the same way.
				Point first= 
					Axis.angularToCartesian(center,offset + interval * data.GetValue(k,0) ,DegreeToRadian(DegAngle));
				int i = 0;
				for (i = 0 ; i < columnCount; i ++)
				{
					modulus = data.GetValue(k,i);
					pt[i] = new DataPoint(Axis.angularToCartesian(center,offset + interval * modulus,DegreeToRadian(DegAngle)));
					pt[i].Caps = PCaps.All;
					pt[i].Chart = this.ChartCore.ChartType;
					pt[i].Layer = this;
					pt[i].Column = i;
					pt[i].Value = this.data.GetValue(k,i);
					pt[i].Row = k;
					DegAngle = DegAngle + spacing;
				}
				//INFO: last point connects back to the first point to complete the polygon
				pt[i] = new DataPoint(first);
				pt[i].Caps = PCaps.All;
				pt[i].Chart = this.ChartCore.ChartType;
				pt[i].Layer = this;
				pt[i].Column = 0;
				pt[i].Value = this.data.GetValue(k,0);
				pt[i].Row = k;

				Polyline p = new Polyline(pt,new LineStyle());
				p.PE.StrokeWidth = radarApp.LineThickness;
				p.lineStyle.DrawStyle = radarApp.LineDrawStyle;
				p.drawColor = colorModel.getOutlineColor(k,0,0);
				p.fillColor = colorModel.getFillColor(k,0,0);
				p.Caps = PCaps.All;
				p.Chart = this.ChartCore.ChartType;
				p.Layer = this;
				p.Column		= p.Row = k;
				p.splineTension = radarApp.SplineTension;

				Polygon poly = new Polygon(pt);
				poly.PE.StrokeWidth = 1;
				// Alpha falls by the integer 100/rowCount per row and is floored at 0; e.g. alpha
				// 255 with 4 rows gives 255, 230, 205 and 180. Over 100 rows the step is 0.
				Color tempColor = colorModel.getFillColor(k,0,0);
				tempColor = Color.FromArgb(transparency,tempColor.R,tempColor.G,tempColor.B);
				transparency -= 100/rowCount;
				if (transparency < 0)
					transparency = 0;
				poly.fillColor = tempColor;
				
				// The fill is added before the outline, so the outline follows it in the scene.
				if(radarApp.ColorFill)
				{
					poly.Path = this.Path;
					poly.Caps = PCaps.All;
					poly.Chart = this.ChartCore.ChartType;
					poly.Layer = this;
					poly.Column		= poly.Row = k;
					poly.splineTension = radarApp.SplineTension;
					scene.Add (poly);
				}
				
				p.lineStyle.EndStyle = radarApp.LineEndCapStyle;
				p.lineStyle.MidPointAnchors = radarApp.MidPointAnchors;
				p.Path = this.Path;
				scene.Add (p);
			}
		}// end DrawDataOfChart()
		#endregion DrawDataOfChart()


		/// <summary>
		/// Converts radians to degrees in the range 0 to 360.
		/// </summary>
		/// <param name="theta"></param>
		/// <returns></returns>
		public double RadianToDegree(double theta)
		{
			// Normalizes to 0–360 with 360 itself kept; e.g. -π/2 gives -90, which becomes 270.
			double deg = theta * 180 / Math.PI;
			while (deg > 360)
				deg = deg - 360;
			while (deg < 0)
				deg = deg + 360;
			return deg;
		}// end RadianToDegree()
		
		/// <summary>
		/// Converts degrees to radians.
		/// </summary>
		/// <param name="degree"></param>
		/// <returns></returns>
		public double DegreeToRadian(double degree)
		{
			return degree / 180 * Math.PI;
		}// end DegreeToRadian()

		/// <summary>
		/// Retrieves string describing failure to validate data.
		/// </summary>
		/// <returns></returns>
		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_16");
		}
	}// end class
}// end namespace
