/*
 * Builds the scene-graph boxes for a column chart from a grid of rows and columns, either stacked
 * or side by side. FillSceneGraph picks the path from the Stacked flag. Both paths map the X axis
 * to outerBounds left-to-right and the Y axis bottom-to-top, set the axis ranges from the data or
 * from a custom range, and then emit one Box per data cell, coloured through colorModel. Stacked
 * mode gives each row a single column whose cells sit end to end; regular mode gives each cell its
 * own X slot, applies the null-handling setting and can add text labels through putText. The
 * static helpers compute row sums used for the stacked axis limits.
 */
#region Using directives

using System;
using System.Collections;
using System.Drawing;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;

#endregion // Using directives
namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Summary description for ColumnChart.
	/// </summary>
	public class ColumnLayer : ChartLayer
	{
		/// <summary>
		/// Read from StackAppearance at the start of every stacked fill; Percent turns on per-row
		/// scaling.
		/// </summary>
		private StackStyle stackStyle;
		/// <summary>
		/// Replaced by columnApp.NullHandling at the start of every regular fill, so the Zero
		/// default only matters before the first one.
		/// </summary>
		private NullHandling nullHandler = NullHandling.Zero;

		public ColumnLayer(IChartComponent component, ChartCore core) : base (component, core)
		{
			// Hybrid charts report a fixed layer ID through getLayerHybridID; every other chart
			// type falls through to base.LayerID.
			goGetLayerID = new getLayerID(getLayerStandardID);
			if (core != null && core.ChartType == ChartType.HybridChart)
				goGetLayerID = new getLayerID(getLayerHybridID);
		}

		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();
			// Stacked data that crosses zero is rejected: with min -2 and max 5 the stacks would
			// need both directions, so dataIsValid becomes false.
			if (dataIsValid)
			{
				double dataMin = data.GetDataMin();
				double dataMax = data.GetDataMax();
				if (Stacked && dataMin < 0.0d && dataMax > 0.0d)
				{
					dataIsValid = false;
					return;
				}
				dataIsValid = true;
			}
		}

		/// <summary>
		/// A column-line chart nests its column settings inside the ColumnLineChartAppearance, so
		/// they are read from its Column property.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			if (this.Core.ChartType != ChartType.ColumnLineChart)
			{
				return component.GetChartAppearance(ChartAppearanceTypes.Column);
			}
			else
			{
				ColumnLineChartAppearance columnLine = (ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine);
				return columnLine.Column;
			}
		}

		public override string GetDataInvalidMessage()
		{
			// A stacked layer with at least one column gets the stack-specific message formatted
			// with "Column"; every other case gets the generic one.
			if (Stacked && data != null && data.GetColumnCount() > 0)
			{
				return String.Format(SR.GetString("SR_30"), "Column");
			}
			return SR.GetString("SR_12");
		}
	
		// Used to determine whether values are accepted on a particular DataToUIMap layer
		private delegate string getLayerID();
		private getLayerID goGetLayerID;
		private string getLayerStandardID()
		{
			return base.LayerID;
		}

		private string getLayerHybridID()
		{
			return "00";
		}

		/// <summary>
		/// The getter goes through the delegate picked in the constructor. The setter always writes
		/// base.LayerID, which the getter only returns on the standard path.
		/// </summary>
		public override string LayerID
		{
			get
			{
				return goGetLayerID();
			}
			set
			{
				base.LayerID = value;
			}
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			if (Stacked)
			{
				FillSceneGraphStacked(scene);
			}
			else
			{
				FillSceneGraphRegularAdvance(scene);
			}
		}

		/// <summary>
		/// Each data row becomes one column on the X axis, and that row's cells are stacked on top
		/// of each other within it.
		/// </summary>
		private void FillSceneGraphStacked(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			DataAppearance data_app	= (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			double minVal = data_app.MinValue;
			double maxVal = data_app.MaxValue;
			bool useLimits = data_app.UseMinMax;
			ColumnChartAppearance columnApp			= (ColumnChartAppearance)GetAppearance();

			StackAppearance stackApp = (StackAppearance)component.GetChartAppearance(ChartAppearanceTypes.Stack);
			stackStyle = stackApp.StackStyle;

			double stackTotalMin;
			// The largest row sum. It never drops below 0, because getStackedMaxSeries starts its
			// search at 0.
			double stackTotalMax	= getStackedMaxSeries(data);
			
			stackTotalMin		= data.GetDataMin();		// set to be minimum dataset value by default
	
			IAdvanceAxis xAxis	= (IAdvanceAxis)Grid["X"];
			IAdvanceAxis yAxis	= (IAdvanceAxis)Grid["Y"];
			xAxis.MapMinimum	= this.outerBounds.Left;
			xAxis.MapMaximum	= this.outerBounds.Right;
			yAxis.MapMinimum	= this.outerBounds.Bottom;
			yAxis.MapMaximum	= this.outerBounds.Top;

			// This is the totals of all series in a row of data.
			int rows		= data.GetRowCount();
			int colCount	= data.GetColumnCount();

			int colSpacingValue					= columnApp.ColumnSpacing;

			// use the total number of rows and the spacing between columns.
			// take out the spacing at the end.
			int totalX		= rows + (rows - 1)*colSpacingValue;

			int beginIndex;
			int endIndex;
			int indexColumn;
			int totalScrollIndex;

			// Automatic range: totalX counts one unit per row plus spacing between rows, e.g. 3
			// rows with spacing 1 gives 3 + 2 = 5.
			switch(xAxis.RangeType)
			{
				case AxisRangeType.Automatic:
					xAxis.Maximum	= totalX;
					xAxis.Minimum	= 0;
					break;
				// Custom range: the loops subtract rows from RangeMin and RangeMax to count whole
				// wraps. For example, rows=4 and RangeMin=10 gives 10→6→2, so beginIndex=2. The
				// maximum is then spacing*(end-begin) plus the number of rows in the span.
				case AxisRangeType.Custom:
					beginIndex = 0;
					for (indexColumn = (int)xAxis.RangeMin; indexColumn > rows; indexColumn = indexColumn - rows)
					{
						beginIndex = beginIndex + 1;
					}
					endIndex	= rows -1 ;
					for (indexColumn = (int)xAxis.RangeMax; indexColumn > rows; indexColumn = indexColumn - rows)
					{
						endIndex = endIndex + 1;
					}
					totalScrollIndex = (columnApp.ColumnSpacing)*(endIndex - beginIndex); 
					totalScrollIndex = totalScrollIndex + endIndex - beginIndex + 1;
					xAxis.Maximum = totalScrollIndex;
					xAxis.Minimum = 0;
					break;
			}

			// These values are replaced at 433–434 by the stack totals, so the stack extremes
			// always decide the final Y range.
			switch (yAxis.RangeType)
			{
				case AxisRangeType.Automatic:
					yAxis.Maximum	= data.GetDataMax();
					yAxis.Minimum	= data.GetDataMin();
					break;
				case AxisRangeType.Custom:
					yAxis.Maximum	= yAxis.RangeMax;
					yAxis.Minimum	= yAxis.RangeMin;
					break;
			}

			// jpoon BR14282
			// MD 3/7/05 - BR02611
			if(data.GetDataMax() <= 0 && data.GetDataMin() <= 0)
			{
				// All data is zero or negative: the top is the largest (non-positive) cell, and
				// the bottom is the most negative row sum.
				stackTotalMax	= data.GetDataMax();
				stackTotalMin	= getStackedMinNegativeSeries(data);
			}

			yAxis.Maximum	= stackTotalMax;
			yAxis.Minimum	= stackTotalMin;

			int xindex						= 0;			// x coordinate = dataset x index + x spacing.
			ArrayList primitives			= new ArrayList();

			// jm 1st loop is series.
			// 2nd is classifications.
			for(int series = 0; series < rows; series++)
			{
				float YValue				= 0;
				double stackMultiplier		= 1;

				double stackTotalValue = 0;

				// Positive stacks pin the axis minimum to 0, otherwise the maximum is pinned to 0.
				// In Percent mode the multiplier stretches each row to the extreme, e.g.
				// stackTotalMax 100 and row sum 40 give 2.5, so the top of the row reaches 100.
				if (stackTotalMax > 0)
				{
					stackTotalMin		= 0;
					yAxis.Minimum	= stackTotalMin;

					if (stackStyle == StackStyle.Percent && ColumnLayer.getStackedValueForColumnSeries(data,series) != 0)
					{
						stackMultiplier = stackTotalMax / ColumnLayer.getStackedValueForColumnSeries(data,series);
					}			
				}
				else
				{

					stackTotalMax		= 0;
					yAxis.Maximum	= stackTotalMax;

					if (stackStyle == StackStyle.Percent && ColumnLayer.getStackedValueForColumnSeries(data,series) != 0)
					{
						stackMultiplier = getStackedMinNegativeSeries(data) / ColumnLayer.getStackedValueForColumnSeries(data,series);
					}
				}

				// The slot is series + xindex, and xindex grows by colSpacingValue per row. With
				// spacing 1, row 0 spans 0..1 and row 1 spans 2..3.
				int xValueMin	= (int)xAxis.Map(series + xindex);
				int xValueMax	= (int)xAxis.Map(series + xindex + 1);
				int width		= xValueMax - xValueMin;

				int yOffset;
				// The stack starts at the pixel for 0; each cell's box runs from the previous
				// cumulative pixel to the new one.
				int yValue		= (int)yAxis.Map(0);

				for(int col = 0; col < colCount; col++)
				{
					stackTotalValue = data.GetValue(series,col);
					// YValue is the unscaled running total of the row; only its mapped pixel is
					// scaled by stackMultiplier.
					YValue			= (float)stackTotalValue + YValue;
					yOffset			= yValue;
					yValue			= (int)yAxis.Map((YValue * stackMultiplier));

					Box box = null;
					// The Y axis maps bottom-to-top, so for a positive running total the new pixel
					// is above the previous one and the box starts at yValue.
					if (YValue > 0) 
					{
						box = new Box(new Point(xValueMin, yValue), width, yOffset - yValue);
					} 
					else 
					{
						box = new Box(new Point(xValueMin, yOffset), width, yValue - yOffset);
					}
					box.drawColor	= colorModel.getOutlineColor(series, col, YValue);
					box.fillColor	= colorModel.getFillColor(series, col, YValue);
					box.Row			= series;
					box.Column		= col;
					box.Caps		= PCaps.All;
					box.Chart		= this.ChartCore.ChartType;
					box.Layer		= this;
					box.Value		= YValue;
					box.Path		= this.Path;
					// Value holds the running total up to this cell, while
					// AccumulatedElementsValue holds this cell's own value.
					box.AccumulatedElementsValue	= stackTotalValue;

					primitives.Add(box);
				}

				// AS 5/14/04 WTR1371
				if (useLimits == false || minVal <= YValue && maxVal >= YValue)
				{
					// With UseMinMax on, a whole row is kept or dropped based on its final running
					// total lying within MinValue..MaxValue.
					foreach(Box b in primitives)
					{
						scene.Add(b);
					}
				}

				// The list is reused for the next row, so it must be emptied here.
				primitives.Clear();
				
				// AS 7/7/04 UWCH263
				xindex = xindex + colSpacingValue;
			}
		}

		/// <summary>
		/// Each cell gets slot series*colCount+col, shifted by xindex, which collects column
		/// spacing within a row and series spacing between rows.
		/// </summary>
		private void FillSceneGraphRegularAdvance(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			DataAppearance dataApp		= (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			ColumnChartAppearance columnApp		= (ColumnChartAppearance)GetAppearance();
			this.nullHandler = columnApp.NullHandling;
			double minVal				= dataApp.MinValue;
			double maxVal				= dataApp.MaxValue;
			bool   useLimits			= dataApp.UseMinMax;

			IAdvanceAxis xAxis	= (IAdvanceAxis)Grid["X"];
			IAdvanceAxis yAxis	= (IAdvanceAxis)Grid["Y"];
			xAxis.MapMinimum	= this.outerBounds.Left;
			xAxis.MapMaximum	= this.outerBounds.Right;
			yAxis.MapMinimum	= this.outerBounds.Bottom;
			yAxis.MapMaximum	= this.outerBounds.Top;

			// This is the totals of all series in a row of data.
			int rows		= data.GetRowCount();
			int colCount	= data.GetColumnCount();

			int seriesSpacingValue		= columnApp.SeriesSpacing;
			int colSpacingValue			= columnApp.ColumnSpacing;
			// Example: 2 rows, 3 columns, series spacing 1, column spacing 1 give 6 + 1 + 2*1*2 =
			// 11 units.
			int totalX					= (rows * colCount) + (rows - 1) * seriesSpacingValue + (colCount - 1) * colSpacingValue * rows;

			int beginIndex;
			int endIndex;
			int indexColumn;
			int totalScrollIndex;
		
	
			switch(xAxis.RangeType)
			{
				case AxisRangeType.Automatic:
					xAxis.Maximum	= totalX;
					xAxis.Minimum	= 0;
					break;
				// The first row's columns from firstColumn onward, full rows in between and the
				// last row's columns are summed, each column costing colSpacingValue+1 units, with
				// seriesSpacingValue added per row.
				case AxisRangeType.Custom:
					beginIndex = 0;
					for (indexColumn = (int)xAxis.RangeMin; indexColumn > colCount; indexColumn = indexColumn - colCount)
					{
						beginIndex += 1;
					}
					int firstColumn = indexColumn;
					endIndex = rows - 1;
					for (indexColumn = (int)xAxis.RangeMax; indexColumn > colCount; indexColumn = indexColumn - colCount)
					{
						endIndex += 1;
					}
					totalScrollIndex = 0;
					int temp_index = firstColumn;
					for(int temp_colIndex=beginIndex;temp_colIndex<endIndex;temp_colIndex++)
					{ 
						if ( temp_index >= 0 )
						{
						  	totalScrollIndex +=  ( colCount - temp_index - 1 ) * ( colSpacingValue + 1 );
							temp_index = -1;
						}
						else
							totalScrollIndex  += colCount * ( colSpacingValue + 1 );
						totalScrollIndex += seriesSpacingValue;
					}
					totalScrollIndex = totalScrollIndex + ( colCount - indexColumn - 1 ) * ( colSpacingValue + 1 );
				
					
					xAxis.Maximum = totalScrollIndex;
					xAxis.Minimum = 0;
					break;
			}

			// maxArea and minArea keep the final Y range for choosing the baseline below.
			double maxArea		= 0;
			double minArea		= 0;

			switch (yAxis.RangeType)
			{
				case AxisRangeType.Automatic:
					yAxis.Maximum	= maxArea = data.GetDataMax();
					yAxis.Minimum	= minArea = data.GetDataMin();
					break;
				case AxisRangeType.Custom:
					yAxis.Maximum	= maxArea = yAxis.RangeMax;
					yAxis.Minimum	= minArea = yAxis.RangeMin;
					break;
			}

			// Baseline: 0 when the range spans zero, the maximum when all values are negative, the
			// minimum when all are positive. For example, a range of 5..20 makes columns rise from
			// 5.
			double minValue			= 0.0;

			// tell me where the zero is
			if( minArea * maxArea < 0.0)
			{
				minValue			= 0.0;
			}
			else if( maxArea < 0.0)
			{
				minValue			= maxArea;
			}
			else if( minArea > 0.0 )
			{
				minValue			= minArea;
			}
			
			// A log axis can never reach 0, so the baseline is taken as the value at the bottom
			// pixel.
			if(yAxis.RulerType == NumericAxisType.Logarithmic)
			{
				// if the minArea > 0.0....i need the bottom of the picture be that minArea
				// in the Log Scale transit this value to the bottom of the inner rectangle with same value 
				// if not - the log function never can return 0, but say something like a 0.000001
				minValue		= (double)yAxis.MapInverse(yAxis.MapMinimum);
			}
			
			double value;
			int xindex				= 0;		// x coordinate = dataset x index + x spacing.
			// Every box in the loop shares this baseline pixel.
			int yValueOrigin		= (int)Math.Round(yAxis.Map(minValue));
			object objValue = null;

			// AS 3/9/05 About BR02430
			// Values that don't change from iteration to iteration are
			// computed outside the loop below.
			Box	box = null;
		    bool existChartTextAppearance = columnApp.ChartText.Count > 0;
		    int j;

			for (int series = 0; series < rows; series++)
			{
				objValue	= null;

				for (int col = 0; col < colCount; col++)
				{
					int index = series * colCount + col;

					// A cell is drawn if either edge of its slot is visible on the axis.
					if (xAxis.ItemVisible(index + 1 + xindex)
						|| xAxis.ItemVisible(index + xindex))
					{
						int xValueMin	= (int)Math.Round(xAxis.Map((double)(index + xindex)));
						int xValueMax	= (int)Math.Round(xAxis.Map((double)(index + 1 + xindex)));

						objValue = data.GetObjectValue(series, col);

						value   = 0;
						if(objValue != null)
						{
							value	= data.GetValue(series, col);
						}
						else 
						{
							switch(this.nullHandler) 
							{
								// DontPlot skips the box. The continue also skips the spacing step
								// at 729, so the spacing is added here instead.
								case NullHandling.DontPlot:
									if (col != colCount -1)
									{
										xindex += colSpacingValue;
									}
									continue;
								case NullHandling.Zero:
									value = 0;// if it is null then lets make them zero until another method found 
									break;
								default:
									break;
							}
						}
						int yValue		= (int)Math.Round(yAxis.Map(value));

						// A pixel below the origin means the value is below the baseline, so the
						// box hangs downward from yValueOrigin.
						if (yValue > yValueOrigin)
						{
							// AS 5/12/05 BR03760 - The box is essentially written bottom (yValue) to top (yValueOrigin)
							// so our height is yValue - yValueOrigin
							box = new Box(new Rectangle(xValueMin, yValueOrigin, xValueMax - xValueMin, yValue - yValueOrigin));
						}
						else
						{
							// AS 5/12/05 BR03760
							// The box is essentially drawn from yValueOrigin (which is below)
							// to yValue so our height is really yValueOrigin - yValue
							box = new Box(new Rectangle(xValueMin, yValue, xValueMax - xValueMin, yValueOrigin - yValue));
						}

						box.drawColor	= colorModel.getOutlineColor(series, col, value);
						box.fillColor	= colorModel.getFillColor(series, col, value);
                        
                        box.Row			= series;
						box.Column		= col;
						box.Chart		= this.ChartCore.ChartType;
						box.Layer		= this;
						box.Caps		= PCaps.All;
						box.Value		= value;

						// Boxes outside MinValue..MaxValue are left out of the scene, but the text
						// block below still runs for them.
						if(useLimits == false || (minVal <= value && maxVal >= value))
						{	
							scene.Add(box);
						}

						if(existChartTextAppearance)
						{						
							// Every visible ChartText entry matching this row and column adds its
							// own label, so duplicate entries give duplicate labels.
							for (j = 0; j < columnApp.ChartText.Count; j++)
							{
								if (series == columnApp.ChartText[j].Row && 
									col == columnApp.ChartText[j].Column &&
									columnApp.ChartText[j].Visible == true)
								{
									ChartTextAppearance chart_text = columnApp.ChartText[j];
									putText(box, scene, chart_text);
								}
							}
						}
					}

					// Column spacing goes only between a row's columns; series spacing is added
					// once after each row.
					if (col != colCount -1)
					{
						xindex += colSpacingValue;
					}

				}
				xindex	+= seriesSpacingValue;
			}
		}

		private void putText(Box b1, SceneGraph scene, ChartTextAppearance chartTextAppearance)
		{
			// JJD 3/20/06
			// Added the x and y coordinate which are used when putting text at a
			// custom location. But for now they are set to 0
			int x					= 0;
			int y					= 0;
			string formatString		= chartTextAppearance.ItemFormatString;
			// The environment values must be set before replaceKeywords, which reads them to fill
			// the format string.
			ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = b1.Value;
			ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetColumnLabel(b1.Column);
			ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = data.GetRowLabel(b1.Row);
			string s				= LabelFormatter.replaceKeywords(formatString);
			
			// Platform methods can be very computionally expensive. Try to throttle calls
			SizeF sizef				= Platform.GetStringSizePixels(s, chartTextAppearance.ChartTextFont);
			
			int textStringHeight	= (int)sizef.Height;
			LabelStyle ls = new LabelStyle();  
			ls.Font				= chartTextAppearance.ChartTextFont;
			ls.FontColor		= chartTextAppearance.FontColor;
			ls.VerticalAlign	= chartTextAppearance.VerticalAlign;
			ls.HorizontalAlign	= chartTextAppearance.HorizontalAlign;
			// Far anchors x at the box's left edge, Center at its middle and Near at its right
			// edge.
			switch (chartTextAppearance.HorizontalAlign)
			{
					// AS 5/12/05 Fixed the boundary calculation
				case StringAlignment.Far:
					x = b1.rect.X;
					break;
				case StringAlignment.Center:
					x = b1.rect.X + (b1.rect.Width/2);
					break;
				case StringAlignment.Near :
					x = b1.rect.X + b1.rect.Width;
					break;
			}
			// Far puts the text one text height above the box top, clamped at 0; Center moves it
			// up half a text height; Near puts it one text height below the top edge.
			switch (chartTextAppearance.VerticalAlign)
			{
				case StringAlignment.Far:
					
					// AS 5/12/05
					// The y value is the location of the top of the text
					// and we want the text above the box
					y = Math.Max(0, b1.rect.Y - textStringHeight-1);
					break;

					// SJM 6/2/05 - NAS2005; Proper BR fix for inner text center
				case StringAlignment.Center :
					// AS 5/12/05 Fixed the boundary calculation
					y = Math.Max(0, b1.rect.Y - textStringHeight/2);
					break;

					// SJM 6/2/05 - NAS2005; Proper BR fix for inner text top
				case StringAlignment.Near:
					
					// AS 5/12/05
					// The y value is the location of the top of the text
					// and we want the text below the box
					y = b1.rect.Y + textStringHeight+1;
					break;

			}
			Point pt				= new Point(x, y);
			Text t					= new Text(pt, s, ls);

			scene.Add(t);
		}

		/// <summary>
		/// Sum of every column value in one row, accumulated as float.
		/// </summary>
		internal static float getStackedValueForColumnSeries(IChartData data, int rowno)
		{
			int columns			= data.GetColumnCount();
			float stackTotalValue	= 0;
			for (int i = 0; i < columns; i++)
			{
				stackTotalValue	= (float)data.GetValue(rowno,i) + stackTotalValue;
			}
			return stackTotalValue;
		}

		/// <summary>
		/// Largest row sum, starting from 0, so if every row sums negative the result is 0.
		/// </summary>
		internal static float getStackedMaxSeries(IChartData data)
		{
			int rows			= data.GetRowCount();
			int columns			= data.GetColumnCount();
			float stackMaxValue	= 0;
			float stackTotalValue	= 0;
			for (int i = 0; i < rows; i++)
			{
				stackTotalValue	= 0;
				for (int j = 0; j < columns; j++)
				{
					stackTotalValue	= (float)data.GetValue(i,j) + stackTotalValue;
				}

				if (stackTotalValue > stackMaxValue)
				{
					stackMaxValue	= stackTotalValue;
				}
			}
			return stackMaxValue;
		}
		
		/// <summary>
		/// Smallest row sum, seeded with the largest row sum so the first lower row replaces it.
		/// </summary>
		internal static float getStackedMinSeries(IChartData data)
		{
			int rows				= data.GetRowCount();
			int columns				= data.GetColumnCount();
			float stackMinValue		= (float)getStackedMaxSeries(data);
			float stackTotalValue	= 0;
			for (int i = 0; i < rows; i++)
			{
				stackTotalValue	= 0;
				for (int j = 0; j < columns; j++)
				{
					stackTotalValue	= (float)data.GetValue(i,j) + stackTotalValue;
				}

				if (stackTotalValue < stackMinValue)
				{
					stackMinValue	= stackTotalValue;
				}
			}
			return stackMinValue;
		}

		/// <summary>
		/// Seeded with the smallest single cell, so the result is at most that cell. For example,
		/// row sums -5 and -8 with a smallest cell of -6 give -8.
		/// </summary>
		internal static float getStackedMinNegativeSeries(IChartData data)
		{
			int rows				= data.GetRowCount();
			int columns				= data.GetColumnCount();
			float stackMinValue		= (float)data.GetDataMin();
			float stackTotalValue	= 0;

			for (int i = 0; i < rows; i++)
			{
				stackTotalValue		= 0;

				for (int j = 0; j < columns; j++)
				{
					stackTotalValue	= (float)data.GetValue(i,j) + stackTotalValue;
				}

				if (stackTotalValue < stackMinValue)
				{
					stackMinValue	= stackTotalValue;
				}
			}
			return stackMinValue;
		}

		/// <summary>
		/// Seeded with row 0's sum rather than 0, so the result is the largest row sum even when
		/// every sum is negative.
		/// </summary>
		internal static float getStackedMaxNegativeSeries(IChartData data)
		{
			int rows				= data.GetRowCount();
			int columns				= data.GetColumnCount();
			float stackMaxValue		= 0;
			float stackTotalValue	= 0;


			for (int i = 0; i < columns; i++)
			{
				stackMaxValue		= (float)data.GetValue(0,i) + stackMaxValue;
			}
			for (int i = 0; i < rows; i++)
			{
				stackTotalValue		= 0;

				for (int j = 0; j < columns; j++)
				{
					stackTotalValue	= (float)data.GetValue(i,j) + stackTotalValue;
				}

				if (stackTotalValue > stackMaxValue)
				{
					stackMaxValue	= stackTotalValue;
				}
			}
			return stackMaxValue;
		}
	}
}
