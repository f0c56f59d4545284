/*
 * Draws a candlestick chart from rows made of a date column followed by five numeric columns, read
 * here as open (1), high (2), low (3), close (4) and volume (5). FillSceneGraph sets both axis
 * ranges first. Then, for each row, it adds an optional volume bar, a body box between open and
 * close coloured by direction, and an optional high-low wick line. FillSceneGraph1 draws the same
 * parts with its own pixel arithmetic through the Axis helpers rather than IAdvanceAxis mapping.
 * ValidateDataForChart and SetupDataFilter uphold the column layout that both drawing methods
 * index into.
 */
using System;
using System.Drawing;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	public class CandleLayer : ChartLayer
	{
		public CandleLayer(IChartComponent component, ChartCore core)
			: base(component, core)
		{
		}

		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.CandleStick);
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			IAdvanceAxis xAxis			= (IAdvanceAxis)this.Grid["X"];
			IAdvanceAxis yAxis			= (IAdvanceAxis)this.Grid["Y"];

			// Maps onto the layer's pixel bounds, with Y running from Bottom to Top so that higher
			// prices appear higher on screen.
			xAxis.MapMinimum = this.outerBounds.Left;
			xAxis.MapMaximum = this.outerBounds.Right;
			yAxis.MapMinimum = this.outerBounds.Bottom;
			yAxis.MapMaximum = this.outerBounds.Top;

			CandleChartAppearance appearance = (CandleChartAppearance)this.GetAppearance();

			// An automatic Y range spans the lowest and highest values of columns 1 to 4, so every
			// body and wick fits. Volume in column 5 is scaled separately.
			double miny = Math.Min(Math.Min(this.data.GetDataMinColumn(1), this.data.GetDataMinColumn(2)), 
				Math.Min(this.data.GetDataMinColumn(3), this.data.GetDataMinColumn(4)));
			double maxy = Math.Max(Math.Max(this.data.GetDataMaxColumn(1), this.data.GetDataMaxColumn(2)), 
				Math.Max(this.data.GetDataMaxColumn(3), this.data.GetDataMaxColumn(4)));

			switch(yAxis.RangeType)
			{
				case AxisRangeType.Automatic:
					yAxis.Maximum = maxy;
					yAxis.Minimum = miny;
					break;
				case AxisRangeType.Custom:
					yAxis.Maximum = yAxis.RangeMax;
					yAxis.Minimum = yAxis.RangeMin;
					break;
			}

			switch(xAxis.RangeType)
			{
				// An automatic X range gives each row a unit slot, so row n occupies the span from
				// n to n + 1.
				case AxisRangeType.Automatic:
					xAxis.Minimum = 0;
					xAxis.Maximum = this.data.GetRowCount();
					break;
				case AxisRangeType.Custom:
					xAxis.Maximum = xAxis.RangeMax;
					xAxis.Minimum = xAxis.RangeMin;
					break;
			}



			for (int n = 0; n< this.data.GetRowCount();n++)
			{
				// A row is drawn when the X axis reports either neighbouring index as visible.
				if (xAxis.ItemVisible(n - 1) || xAxis.ItemVisible(n + 1))
				{
					double open = this.data.GetValue(n,1);
					double close = this.data.GetValue(n,4);

					int openY = (int)yAxis.Map(open);
					int closeY = (int)yAxis.Map(close);

					// The body fills the middle half of row n's slot, from n + 0.25 to n + 0.75.
					// If a slot is 40 pixels wide, the body is about 20 pixels wide.
					int openX = (int)xAxis.Map(n + 0.25);
					int closeX = (int)xAxis.Map(n + 0.75);

					if (appearance.VolumeVisible)
					{
						// the volume: a bar in the bottom quarter, the highest volume filling it
						int volumeY = outerBounds.Bottom - (int)(outerBounds.Height / 4 * data.GetValue(n,5) / Math.Max(data.GetDataMaxColumn(5), 1));
						Box volume		= new Box(new Point(openX, volumeY), closeX - openX, outerBounds.Bottom - volumeY);
						volume.fillColor	= Color.FromArgb(this.colorModel.GetAlpha(), appearance.VolumeColor);
						volume.drawColor	= this.colorModel.getOutlineColor(0,0,0);
						volume.Layer		= this;
						volume.Row			= n;
						volume.Column		= 5;
						volume.Value		= data.GetValue(n,5);
						scene.Add(volume);
					}

					// A candle whose open and close map to the same pixel still gets a 1-pixel
					// body.
					int height = Math.Abs(openY - closeY);
					if (height == 0)
						height = 1;

					Box body;
					// The box is placed from its upper edge. For a rising candle closeY is higher
					// on screen; for a falling or flat one openY is.
					if (close > open)
					{
						body = new Box(new Point(openX, closeY), (closeX - openX), height);
						body.fillColor = Color.FromArgb(this.colorModel.GetAlpha(), appearance.PositiveRangeColor);
					}
					else
					{
						body = new Box(new Point(openX, openY), (closeX - openX), height);
						body.fillColor = Color.FromArgb(this.colorModel.GetAlpha(), appearance.NegativeRangeColor);
					}

					body.drawColor	= this.colorModel.getOutlineColor(0,0,0);
					body.Caps		= PCaps.Round | PCaps.Style;
					body.Chart		= this.ChartCore.ChartType;
					body.Layer		= this;
					body.Row		= n;
					// For hit-testing, the body reports column 4 with the close value, and the
					// wick reports column 2 with a text value.
					body.Column		= 4;
					body.Value		= close;

					scene.Add(body);

					if (appearance.HighLowVisible)
					{

						double high = data.GetValue(n,2);
						double low = data.GetValue(n,3);
						// The wick runs through the body's horizontal centre, from the mapped high
						// down to the mapped low.
						Point pt1 = new Point((openX + closeX)/2,(int)yAxis.Map(high));
						Point pt2 = new Point((openX + closeX)/2,(int)yAxis.Map(low));

						Line wick = new Line(pt1,pt2);
						wick.drawColor		= Color.FromArgb(this.colorModel.GetAlpha(), appearance.WickColor);
						wick.PE.StrokeWidth	= appearance.WickThickness;
						wick.Caps			= PCaps.None;
						wick.Chart			= this.ChartCore.ChartType;
						wick.Layer			= this;
						wick.Row			= n;
						wick.Column			= 2;
						wick.Value			= "high: " + high.ToString("###0.00") + "low: " + low.ToString("###0.00");
						wick.Path			= this.Path;

						scene.Add(wick);
					}
				}
			}
		}

		/// <summary>
		/// Earlier rendering of the chart, which also plots volume. It uses the VolumeVisible, WickColor and
		/// WickThickness settings of the CandleChartAppearance.
		/// </summary>
		/// <param name="scene"></param>
		public void FillSceneGraph1(SceneGraph scene) 
		{
			base.FillSceneGraph(scene);

			CandleChartAppearance appearance	= (CandleChartAppearance)this.GetAppearance();

			double miny = Math.Min(Math.Min(this.data.GetDataMinColumn(1), this.data.GetDataMinColumn(2)), 
				Math.Min(this.data.GetDataMinColumn(3), this.data.GetDataMinColumn(4)));
			double maxy = Math.Max(Math.Max(this.data.GetDataMaxColumn(1), this.data.GetDataMaxColumn(2)), 
				Math.Max(this.data.GetDataMaxColumn(3), this.data.GetDataMaxColumn(4)));

			// The body is half the item width, and x already includes a quarter-item offset, so
			// the body sits centred in its item.
			int itemWidth		= (int)Axis.setDataItemWidth(this.data.GetRowCount(),1,0,0,outerBounds.Width - 2);
			Box body;
			
			Box volumeBox;

			double lineThickness	= 0;

			double maxVol = this.data.GetDataMaxColumn(5);
			double minVol = this.data.GetDataMinColumn(5);

			for (int n = 0; n< this.data.GetRowCount();n++)
			{
				double open = this.data.GetValue(n,1);
				double close = this.data.GetValue(n,4);
					
				int x = Axis.setDataItemLinear(data.GetRowCount(),1,0,0,outerBounds.Width,n) + itemWidth/4;

				Point lowerRight = new Point(this.outerBounds.X + x, this.outerBounds.Y + this.outerBounds.Height);
				Point upperRight = new Point(this.outerBounds.X + x, this.outerBounds.Y);

				Point pt1 = Axis.dataToPointLinearVertical(miny, maxy, lowerRight, upperRight, open);
				Point pt2 = Axis.dataToPointLinearVertical(miny, maxy, lowerRight, upperRight, close);

				// The box starts at the higher on-screen point: pt2 (close) when rising, pt1
				// (open) otherwise. A zero thickness is raised to 1.
				if (close > open)
				{
					lineThickness = Math.Abs(pt2.Y - pt1.Y);
					if (lineThickness == 0)
						lineThickness = 1;

					body = new Box(pt2, itemWidth/2, (int)lineThickness);
					body.fillColor = Color.FromArgb(this.colorModel.GetAlpha(), appearance.PositiveRangeColor);
				}
				else
				{
					lineThickness = Math.Abs(pt2.Y - pt1.Y);
					if (lineThickness == 0)
						lineThickness = 1;

					body = new Box(pt1, itemWidth/2, (int)lineThickness);
					body.fillColor = Color.FromArgb(this.colorModel.GetAlpha(), appearance.NegativeRangeColor);
				}

				body.drawColor  = this.colorModel.getOutlineColor(0,0,0);
				body.Caps = PCaps.Round | PCaps.Style;
				body.Chart = this.ChartCore.ChartType;
				body.Layer		= this;
				body.Row		= n;
				body.Column		= 1;
				
				if (appearance.VolumeVisible)
				{
					double volume			= data.GetValue(n,5);
					
					// Volume maps between the column's minimum and maximum. Subtracting a quarter
					// item undoes the offset added to x, and the box runs from there down to the
					// bottom edge.
					Point pt3 = Axis.dataToPointLinearVertical(minVol, maxVol, lowerRight, upperRight, volume);
					pt3.X -= itemWidth/4;

					volumeBox = new Box(pt3,itemWidth/2, outerBounds.Y + outerBounds.Height - pt3.Y - 1);

					volumeBox.drawColor		= this.colorModel.getOutlineColor(0, 0, 0);
					volumeBox.fillColor		= Color.FromArgb(this.colorModel.GetAlpha(), appearance.VolumeColor);
					volumeBox.Caps			= PCaps.Round | PCaps.Style;
					volumeBox.Chart			= this.ChartCore.ChartType;
					volumeBox.Layer			= this;
					volumeBox.Row			= n;
					volumeBox.Column		= 1;

					scene.Add(volumeBox);
				}

				if (appearance.HighLowVisible)
				{
					// The wick's vertical moves a further quarter item to the right, which is the
					// centre of the body.
					lowerRight = new Point(this.outerBounds.X + x + itemWidth/4, this.outerBounds.Y + this.outerBounds.Height);
					upperRight = new Point(this.outerBounds.X + x + itemWidth/4, this.outerBounds.Y);
					double high			= data.GetValue(n,2);
					double low			= data.GetValue(n,3);
					Point pt4 = Axis.dataToPointLinearVertical(miny, maxy, lowerRight, upperRight, high);
					Point pt5 = Axis.dataToPointLinearVertical(miny, maxy, lowerRight, upperRight, low);

					Line wick			= new Line(pt4, pt5);
					wick.drawColor		= Color.FromArgb(this.colorModel.GetAlpha(), appearance.WickColor);
					wick.PE.StrokeWidth	= appearance.WickThickness;
					wick.Caps			= PCaps.Round | PCaps.Style;
					wick.Chart			= this.ChartCore.ChartType;
					wick.Layer			= this;
					wick.Row			= n;
					wick.Column			= 1;
					wick.Value			= "high: " + high.ToString("###0.00") + "low: " + low.ToString("###0.00");
					wick.Path			= this.Path;

					scene.Add(wick);
				}

				// The body is added only when OpenCloseVisible is set and open differs from close,
				// after any volume box and wick.
				if (appearance.OpenCloseVisible && open != close) 
				{
					body.Value = "open: " + open.ToString("###0.00") + "close: " + close.ToString("###0.00");
					body.Path = this.Path;

					scene.Add(body);
				}
			}
		}

		/// <summary>
		/// Valid only for non-null data with at least six columns and one row, a date column 0,
		/// numeric columns 1 to 5, and SwapRowsAndColumns off in the data appearance.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			this.dataIsValid = this.data != null && data.GetColumnCount() > 5 && data.GetRowCount() > 0 && 
				data.IsColumnDateTime(0) && data.IsColumnNumeric(1) && data.IsColumnNumeric(2) && data.IsColumnNumeric(3) &&
				data.IsColumnNumeric(4) && data.IsColumnNumeric(5) && 
				!((DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data)).SwapRowsAndColumns;
		}

		/// <summary>
		/// Returns the message to display if data validation fails.
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_10");
		}

		/// <summary>
		/// After the base setup, marks column 0, the date column that ValidateDataForChart
		/// requires, as included in the filter.
		/// </summary>
		public override void SetupDataFilter()
		{
			base.SetupDataFilter ();

			IChartDataFilter filter = (IChartDataFilter)data;

			if (filter==null)
				return;

			// include column 0, the date column
			filter.IncludeColumn(0,true);
		}
	}
}
