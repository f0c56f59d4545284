/*
 * Builds the drawable boxes for a horizontal bar chart. Each data row becomes a group of bars
 * placed along the vertical axis, and each bar's length is mapped on the horizontal axis from the
 * zero line out to its value. FillSceneGraph uses the Stacked flag to choose between the stacked
 * pass and the side-by-side pass. Both passes call the base layer first, read the data and bar
 * appearances, map the X and Y axes onto outerBounds and set the axis ranges. They then add one
 * Box per cell, filtered by the data appearance's min/max when it is enabled. putText adds a Text
 * label for each cell listed in the appearance's ChartText collection, formatting it through the
 * shared ChartCore.Environment.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	using System;
	using System.Drawing;
	
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;

	/// <summary>
	/// Summary description for BarLayer.
	/// </summary>
	public class BarLayer : ChartLayer
	{
		/// <summary>
		/// Set from the stack appearance at the start of each stacked pass; Percentages makes every
		/// row's bar scale out to the axis extreme.
		/// </summary>
		private StackStyle stackStyle;
		/// <summary>
		/// Starts as Zero and is overwritten from the bar appearance at the start of the
		/// side-by-side pass. DontPlot skips a null cell; Zero draws it as a zero-length bar.
		/// </summary>
		private NullHandling nullHandler = NullHandling.Zero;

		public BarLayer( IChartComponent component, ChartCore core )
			: base( component, core )
		{
		}
		
		/// <summary>
		/// The fill methods cast this result to BarChartAppearance, so it must stay a bar chart
		/// appearance.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance( ChartAppearanceTypes.BAR_CHART );
		}

		/// <summary>
		/// Stacked bars accumulate from zero in one direction, so stacked data must lie entirely on
		/// one side of zero. For example, a min of -2 and a max of 5 makes stacked data invalid,
		/// while the same values stay valid for side-by-side bars.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			// The base check runs first; if it has already rejected the data, that result is kept.
			base.ValidateDataForChart();
			if ( !dataIsValid )
				return;

			//handle data invalid differently for stacked bar layer
			BarChartAppearance barChartAppearance = (BarChartAppearance)component.GetChartAppearance( ChartAppearanceTypes.BAR_CHART );
			double dataMin = data.GetDataMin();
			double dataMax = data.GetDataMax();

			if ( this.Stacked && dataMin < 0 && dataMax > 0 )
			{
				dataIsValid = false;
				return;
			}

			this.dataIsValid = true;
		}

		/// <summary>
		/// Stacked data with at least one column gets the stacked-specific resource message, with
		/// "Bar" inserted as its argument; every other case gets the generic invalid-data message.
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			//handle data invalid message differently for stacked bar layer
			BarChartAppearance barChartAppearance = (BarChartAppearance)component.GetChartAppearance( ChartAppearanceTypes.BAR_CHART );

			if ( this.Stacked && data != null && data.GetColumnCount() > 0 )
			{
				return string.Format( SR.GetString("SR_30"), "Bar" );

			}

			return SR.GetString("SR_8");
		}

		public override void FillSceneGraph( SceneGraph scene )
		{
			// Stacked data takes its own layout and returns early, so the side-by-side pass never
			// runs for it.
			if ( this.Stacked == true )
			{
				this.FillSceneGraphStacked( scene );
				return;
			}

            this.FillSceneGraphRegularAdvance(scene);
		}

        /// <summary>
        /// Every cell takes one unit on the Y axis. Bars within a row are separated by barSpacing
        /// units and rows are separated by itemSpacing units. A cell's Y unit is row*columns +
        /// column + yItemSpacing, where yItemSpacing is the spacing accumulated so far.
        /// </summary>
        private void FillSceneGraphRegularAdvance(SceneGraph scene)
        {
            base.FillSceneGraph(scene);

            DataAppearance da = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.DATA);
            double minValue = da.MinValue;
            double maxValue = da.MaxValue;
            bool useMinMaxValues = da.UseMinMax;

            //get the bar chart appearance object from the appearance holder
            BarChartAppearance barChartAppearance = (BarChartAppearance)GetAppearance();
            this.nullHandler = barChartAppearance.NullHandling;

            //use advance axis to place data
            IAdvanceAxis xAxis = (IAdvanceAxis)Grid["X"];
            IAdvanceAxis yAxis = (IAdvanceAxis)Grid["Y"];

            // X maps left to right, while Y maps Bottom to Top, so increasing unit positions move
            // upward and row 0 is drawn lowest.
            xAxis.MapMinimum = outerBounds.Left;
            xAxis.MapMaximum = outerBounds.Right;

            int rows = data.GetRowCount();
            int columns = data.GetColumnCount();

            yAxis.MapMinimum = outerBounds.Bottom;
            yAxis.MapMaximum = outerBounds.Top;

            int itemSpacing = barChartAppearance.SeriesSpacing;
            int barSpacing = barChartAppearance.BarSpacing;

            // Total units needed for every bar plus all gaps. With 2 rows, 3 columns, itemSpacing
            // 2 and barSpacing 1, this is 6 + 2 + 2*1*2 = 12. The loop below places the last bar
            // at units 11 to 12, which matches.
            int minLabelSpacing = rows * columns + (rows - 1) * itemSpacing + (columns - 1) * barSpacing * rows;

            switch(yAxis.RangeType)
            {
                case AxisRangeType.Automatic:
                    yAxis.Maximum = minLabelSpacing;
                    yAxis.Minimum = 0;
                    break;
                // Whole groups of columns are stripped from RangeMin and RangeMax and counted as
                // group adjustments. Each group from minAdjustment up to maxAdjustment then adds
                // its bar units (only the part after yMin for the first group) plus itemSpacing,
                // and the last group adds the part past yMax. For example, with columns 3, rows 2,
                // barSpacing 1, itemSpacing 2, RangeMin 0 and RangeMax 2, the first group adds
                // (3-0-1)*2 = 4, then 2 for spacing, then (3-2-1)*2 = 0, giving a maximum of 6.
                case AxisRangeType.Custom:
                    //account for the range min
                    int minAdjustment = 0;
                    int yMin = (int)yAxis.RangeMin;
                            
                    while(yMin > columns)
                    {
                        minAdjustment += 1;
                        yMin -= columns;
                    }

                    int maxAdjustment = rows - 1;
                    int yMax = (int)yAxis.RangeMax;
                    while(yMax > columns)
                    {
                        maxAdjustment += 1;
                        yMax -= columns;

                    }
                    int maximum = 0;
                    int adjustMin = yMin;
                    for(int adjustRange = minAdjustment; adjustRange < maxAdjustment;adjustRange++)
                    {
                        if(adjustMin >= 0)
                        {
                            maximum += ((columns - adjustMin - 1) * (barSpacing + 1));
                            adjustMin = -1;
                        } else {
                            maximum += ((columns) * (barSpacing + 1));
                        }

                        maximum += itemSpacing;
                    }                    
                    maximum += ((columns - yMax - 1) * (barSpacing + 1));

                    yAxis.Maximum = maximum;
                    yAxis.Minimum = 0;
                    break;
            }

			// The automatic range spans the raw data extremes; the custom range uses the axis's
			// own RangeMin and RangeMax.
			switch(xAxis.RangeType)
			{
				case AxisRangeType.Automatic:
					xAxis.Maximum = data.GetDataMax();
					xAxis.Minimum = data.GetDataMin();
					break;
				case AxisRangeType.Custom:
					xAxis.Maximum = xAxis.RangeMax;
					xAxis.Minimum = xAxis.RangeMin;
					break;
			}
            
            object dataValue = null;

            int yItemSpacing = 0;
            //go through data and display data points
            for(int row = 0; row < rows; row++)
            {
                dataValue = null;

                for(int column = 0; column < columns; column++)
                {
                    // This is the cell's index in row-major order before any spacing units are
                    // added.
                    int dataPosition = (row* columns + column);

                    //if we are not within the min or max then skip this data
                    if(!yAxis.ItemVisible(dataPosition + 1 + yItemSpacing)
                        &&
                        !yAxis.ItemVisible(dataPosition + yItemSpacing)
                        )
                    {
                        if(column != columns - 1)
                        {
                            yItemSpacing += barSpacing;
                        }
                        continue;
                    }

                    // Because Y maps bottom to top, the higher unit gives the smaller pixel, so y1
                    // is the top edge and y2 - y1 is the positive bar height.
                    int y2 = (int)Math.Round(yAxis.Map((double)(dataPosition + yItemSpacing)));
                    int y1 = (int)Math.Round(yAxis.Map((double)(dataPosition + yItemSpacing + 1)));
                    
                    double yData = 0;

                    dataValue = data.GetObjectValue(row, column);

                    yData = 0;
                    
                    // A null cell under DontPlot still advances the bar gap before it is skipped.
                    // Under Zero, or any other NullHandling value, yData stays 0 and the cell is
                    // plotted.
                    if(dataValue == null)
                    {
						switch(nullHandler)
						{
							case NullHandling.DontPlot:
								if(column != columns - 1)
								{
									yItemSpacing += barSpacing;
								}
								continue;
							case NullHandling.Zero:
								yData = 0;
								break;
						}
                    }else
                    {
                        yData = data.GetValue(row, column);
                    }
                    
                    //if axis zero in included then start at zero

					int x0 = Math.Max( (int)Math.Round( xAxis.RulerType == NumericAxisType.Logarithmic ? xAxis.MapMinimum : xAxis.Map( 0 ) ), 
						this.outerBounds.Left );

                    // x0, the base, is the pixel for zero, or the left map edge on a logarithmic
                    // axis, and is never left of outerBounds.Left. x1 is the pixel of the value.
                    int x1 = (int)Math.Round(xAxis.Map( yData ));

					Box item;

					// A negative bar runs from x1 to x0 so its width stays positive. For example,
					// x0 = 100 and x1 = 60 give X 60 and width 40.
					if (yData < 0)
                        item = new Infragistics.UltraChart.Core.Primitives.Box(new Rectangle(x1, y1, x0 - x1, y2 - y1));
					else
                        item = new Infragistics.UltraChart.Core.Primitives.Box(new Rectangle(x0, y1, x1 - x0, y2 - y1));

                    // Colours come from the color model, keyed by row, column and the cell's
                    // value.
                    item.drawColor = colorModel.getOutlineColor(row, column, yData);
                    item.fillColor = colorModel.getFillColor(row, column, yData); 

                    item.Row = row;
                    item.Column = column;
				    item.Caps = PCaps.NO_JOIN;
                    item.Chart = ChartCore.ChartType;
                    item.Layer = this;
                    item.Value = yData;
                    // The min/max filter only keeps the box out of the scene; the label loop below
                    // still runs for that cell.
                    if(useMinMaxValues)
                    {
                        if(minValue <= yData && maxValue >= yData)
                            scene.Add( item );
                    }else
                    {
                        scene.Add( item );
                    }

                    //lets set the text for a data item(s)
                    //find the series we need to add text for
                    //if we have a list of rows and columns who should be add text 
						for (int textEnum=0;textEnum < barChartAppearance.ChartText.Count; ++textEnum)
						{
                            // Every Visible ChartText entry that matches this row and column adds
                            // its own label, so duplicate entries produce several labels.
                            if(row == barChartAppearance.ChartText[textEnum].Row && 
                                column == barChartAppearance.ChartText[textEnum].Column &&
                                barChartAppearance.ChartText[textEnum].Visible)
								putText( item, scene, barChartAppearance.ChartText[textEnum] );
						}

                    // A bar gap is added only between bars in a row; the row gap is added after
                    // each row instead.
                    if(column != columns - 1)
                    {
                        yItemSpacing += barSpacing;
                    }
                }
                yItemSpacing += itemSpacing;
                                
            }            
        }

		/// <summary>
		/// Draws one bar per row, with the columns' values laid end to end along X starting from
		/// zero. Each row takes one Y unit, and rows are separated by barSpacing units.
		/// </summary>
		private void FillSceneGraphStacked( SceneGraph scene )
		{
			base.FillSceneGraph( scene );

			//find out if the user wants to use min and max constraints for the data
			DataAppearance da = (DataAppearance)component.GetChartAppearance( ChartAppearanceTypes.DATA );
			double minValue = da.MinValue;
			double maxValue = da.MaxValue;
			bool useMinMaxValues = da.UseMinMax;

			//get the bar chart appearance object from the appearance holder
			BarChartAppearance barChartAppearance = (BarChartAppearance)GetAppearance();
			StackAppearance stackAppearance = (StackAppearance)component.GetChartAppearance( ChartAppearanceTypes.STACK );
			this.stackStyle = stackAppearance.StackStyle;

			double dataMin = data.GetDataMin();
			// Uses the largest stacked row sum as the axis maximum. When all data is zero or
			// below, the raw data maximum and the most negative stacked sum are used instead.
			double currentMax = ColumnLayer.getStackedMaxSeries( data );

			if (data.GetDataMax()<=0 && data.GetDataMin()<=0)
			{
				currentMax = data.GetDataMax();
				dataMin = ColumnLayer.getStackedMinNegativeSeries( data );
			}
			float accumulatedValue;

			double zeroPointReference = 0;
			if(currentMax < 0)
				zeroPointReference = currentMax;
			else if(dataMin > 0)
				zeroPointReference = dataMin;

            IAdvanceAxis xAxis = (IAdvanceAxis)Grid["X"];
            IAdvanceAxis yAxis = (IAdvanceAxis)Grid["Y"];

            xAxis.MapMinimum = outerBounds.Left;
            xAxis.MapMaximum = outerBounds.Right;
            yAxis.MapMinimum = outerBounds.Bottom;
            yAxis.MapMaximum = outerBounds.Top;

            int rows = data.GetRowCount();
            int columns = data.GetColumnCount();
            
            int barSpacing = barChartAppearance.BarSpacing;
            

            // For example, 3 rows with barSpacing 2 need 3 + 2*2 = 7 units.
            int minLabelSpacing = rows + (rows - 1) * barSpacing;

            switch(yAxis.RangeType)
            {
                case AxisRangeType.Automatic:
                    yAxis.Maximum = minLabelSpacing;
                    yAxis.Minimum = 0;
                    break;
                // Whole sets of rows are stripped from RangeMin and RangeMax. The maximum is then
                // the gaps plus the units between the two counts. For example, with 3 rows,
                // barSpacing 2 and a range of 0 to 2, this gives 2*2 + 3 = 7, the same as the
                // automatic value.
                case AxisRangeType.Custom:
                    //account for the range min
                    int minAdjustment = 0;
                    int yMin = (int)yAxis.RangeMin;
                            
                    while(yMin > rows)
                    {
                        minAdjustment += 1;
                        yMin -= rows;
                    }

                    int maxAdjustment = rows - 1;
                    int yMax = (int)yAxis.RangeMax;
                    while(yMax > rows)
                    {
                        maxAdjustment += 1;
                        yMax -= rows;
                    }

                    int maximum = barSpacing * (maxAdjustment - minAdjustment);
                    maximum += maxAdjustment - minAdjustment + 1;

                    yAxis.Maximum = maximum;
                    yAxis.Minimum = 0;
                    break;
            }

            switch(xAxis.RangeType)
			{
				case AxisRangeType.Automatic:
					xAxis.Maximum = currentMax;
					xAxis.Minimum = dataMin;
					break;
				case AxisRangeType.Custom:
					xAxis.Maximum = xAxis.RangeMax;
					xAxis.Minimum = xAxis.RangeMin;
					break;
			}

			int series;
            int barItemSpacing = 0;

            new System.Drawing.Point(
				(int)xAxis.Map( zeroPointReference ),
				(int)yAxis.Map( 1 )
				);
            double accumulatedElementsValue=0;

			// all of these must be stored before they are actually created
			System.Collections.ArrayList boxes = new System.Collections.ArrayList();
			for (int row = 0; row < rows; row++)
			{
				accumulatedValue = 0;
				double multiplier=1;
				// With positive stacks, X.Minimum is reset to 0 on every row, which overrides a
				// custom minimum. Under Percentages, the multiplier stretches the row to
				// currentMax: with currentMax 10 and a row value of 4, the multiplier is 2.5. A
				// row value of 0 keeps the multiplier at 1, which avoids dividing by zero.
				if(currentMax > 0)	
				{
					dataMin=0;
					xAxis.Minimum = dataMin;
					if(this.stackStyle== StackStyle.Percentages && ColumnLayer.getStackedValueForColumnSeries( data, row) != 0)
						multiplier = currentMax/ColumnLayer.getStackedValueForColumnSeries( data, row);
				}
				else
				{
					// With non-positive stacks, X.Maximum is pinned to 0, and the percentage
					// multiplier scales the row toward the most negative stacked sum.
					currentMax=0;
					xAxis.Maximum = currentMax;
					if(this.stackStyle== StackStyle.Percentages && ColumnLayer.getStackedValueForColumnSeries( data, row) != 0)
						multiplier = ColumnLayer.getStackedMinNegativeSeries( data)/ColumnLayer.getStackedValueForColumnSeries( data, row);
				}

				accumulatedElementsValue=0;
                // Row positions count down from the top: row r sits at minLabelSpacing - r -
                // barItemSpacing. With 7 units and barSpacing 2, row 0 spans units 7 to 6, row 1
                // spans 4 to 3 and row 2 spans 1 to 0. The lower unit maps to the larger pixel, so
                // height is positive.
                int opposite = (int)yAxis.Map((minLabelSpacing - row - barItemSpacing));
                int adjacent = (int)yAxis.Map((minLabelSpacing - row - barItemSpacing - 1));
                
                int height = adjacent - opposite;

				int xNewLocation;
				// The first segment starts at the pixel for zero, and each later segment starts
				// where the previous one ended.
				int xOldLocation = (int)xAxis.Map(0);
				
				// Series are walked from the last column to the first, so the last column sits
				// next to the zero line.
				for (series = columns - 1; series >= 0; series--)
				{
					// Values are read with GetValue and get no null handling in this pass.
					accumulatedElementsValue = data.GetValue(row, series);
                    accumulatedValue += (float)accumulatedElementsValue;
					
					xNewLocation = xOldLocation;
                    xOldLocation = (int)xAxis.Map((accumulatedValue * multiplier));
                    Infragistics.UltraChart.Core.Primitives.Box stackItem;
                    // A positive running total grows rightward from the previous end; otherwise
                    // the box starts at the new end so its width stays positive.
                    if(accumulatedValue > 0)
                    {
                        stackItem = new Infragistics.UltraChart.Core.Primitives.Box(new System.Drawing.Point(xNewLocation, opposite), xOldLocation - xNewLocation, height);
                    }else
                    {
                        stackItem = new Infragistics.UltraChart.Core.Primitives.Box(new System.Drawing.Point(xOldLocation, opposite), xNewLocation - xOldLocation, height);
                    }
					// Colour and Value use the running total, while AccumulatedElementsValue holds
					// only this cell's own value.
					stackItem.drawColor = colorModel.getOutlineColor(row, series, accumulatedValue);
					stackItem.fillColor = colorModel.getFillColor(row, series, accumulatedValue);
					
					stackItem.Row = row;
					stackItem.Column = series;
					stackItem.Caps = PCaps.NO_JOIN;
					stackItem.Chart = ChartCore.ChartType;
					stackItem.Layer = this;
					stackItem.Value = accumulatedValue;
					stackItem.Path = Path;
					stackItem.AccumulatedElementsValue = accumulatedElementsValue;
					stackItem.Layer = this;
					
					boxes.Add( stackItem);
					
				}
				// The filter tests the row's final total, so every segment of a row is added or
				// dropped together. For example, with min 0 and max 10, a row totalling 12 adds
				// none of its segments.
				System.Collections.IEnumerator enumerator = boxes.GetEnumerator();
				if (useMinMaxValues)
				{
					if (minValue <= (double)accumulatedValue && maxValue >= (double)accumulatedValue)
						while (enumerator.MoveNext())
							scene.Add( (Box)enumerator.Current );
				}
				else
				{
					while (enumerator.MoveNext())
						scene.Add( (Box)enumerator.Current );
				}
				// The list is cleared for the next row, and each row moves down by one more
				// barSpacing.
				boxes.Clear();
				barItemSpacing += barSpacing;
			}
		}

		//rows go into y direction and columns go in x direction
		private void FillSceneGraphRegular( SceneGraph scene )
		{
			// Lays out side-by-side bars with the Axis helpers on raw pixel bounds rather than on
			// the advance axes.
			base.FillSceneGraph( scene );

			//find out if the user wants to use min and max constraints for the data
			DataAppearance da = (DataAppearance)component.GetChartAppearance( ChartAppearanceTypes.DATA );
			double minValue = da.MinValue;
			double maxValue = da.MaxValue;
			bool useMinMaxValues = da.UseMinMax;

			//get the bar chart appearance object from the appearance holder
			BarChartAppearance barChartAppearance = (BarChartAppearance)GetAppearance();
			this.nullHandler = barChartAppearance.NullHandling;
			
			int itemSpacing = barChartAppearance.SeriesSpacing;
			int barSpacing = barChartAppearance.BarSpacing;
			// The row gap is raised to at least the bar gap.
			if (barSpacing > itemSpacing)
				itemSpacing = barSpacing;
			
			double yData;

			int rows = data.GetRowCount();
			int columns = data.GetColumnCount();

			double dataMin = data.GetDataMin();
			double dataMax = data.GetDataMax();
			double zeroPointReference = 0;
			// The base line is zero when the data has mixed signs, the data maximum when all
			// values are negative, and the data minimum when all values are positive.
			if(dataMin*dataMax<0)
				zeroPointReference = 0;
			else if(dataMax<0)
				zeroPointReference = dataMax;
			else if(dataMin>0)
				zeroPointReference = dataMin;

			// Only the X pixel of this base point is used; bars grow from it.
			System.Drawing.Point orgBasePoint = Axis.dataToPointLinearHorizontal( dataMin, dataMax,new System.Drawing.Point(this.outerBounds.X, this.outerBounds.Y),
				new System.Drawing.Point(this.outerBounds.X +this.outerBounds.Width , this.outerBounds.Y), zeroPointReference);

			
			int itemY = 0;
			// The bar thickness from the helper is rounded up to a whole pixel.
			double itemHeight = Axis.setDataItemWidth( columns * rows,
				columns, itemSpacing, barSpacing, outerBounds.Height);
			itemHeight = System.Math.Ceiling(itemHeight);
			int lastY = -1;
			int addPositiveWidth = 0;

			int position = 0;

			object objectValue=null;

			// Go through data and display data points
			for (int row = 0; row < data.GetRowCount(); row++)
			{
				itemY = 0;
				objectValue = null;

				// Series are walked from the last column to the first; a DontPlot null cell is
				// simply skipped.
				for (int series = data.GetColumnCount() - 1; series >= 0;--series)  
				{
					addPositiveWidth = 0;
					objectValue = data.GetObjectValue(row, series);
					
					yData = 0;
					//if the datavalue is null then find out how the user would like to handle it
					if(objectValue == null)
					{
						switch(nullHandler)
						{
							case NullHandling.DontPlot:
								continue;
							case NullHandling.Zero:
								yData = 0;
								break;
						}
					}else
					{
						yData = data.GetValue(row, series);
					}
                    
					position = ((row * data.GetColumnCount()) + series);

                    // Location.X is the pixel of the value across the bounds width.
                    System.Drawing.Point location = Axis.dataToPointLinearHorizontal( data.GetDataMin(), data.GetDataMax(),
                            new System.Drawing.Point(outerBounds.X, outerBounds.Y + outerBounds.Height),
                            new System.Drawing.Point(outerBounds.X + outerBounds.Width, outerBounds.Y + outerBounds.Height), yData);
                    
                    // itemY is the bar's offset from the top of the bounds for this row-major
                    // position.
                    itemY = Axis.setDataItemLinear( columns * rows,
                        columns, itemSpacing, barSpacing, outerBounds.Height, position);

					location.Y = itemY + this.outerBounds.Y;

					Infragistics.UltraChart.Core.Primitives.Box box = null;
					
					if (yData>0)
					{
						// A value equal to the base line is nudged 3 pixels so its bar does not
						// have zero length.
						if(yData - zeroPointReference==0)
						{
							//negative max
							location.X+= 3;
                        }

                        int height = (int)itemHeight;
                        // lastY starts at -1 and then holds the previous bar's Y. A bar that would
                        // reach past that Y loses one pixel of height.
                        if(location.Y + itemHeight > lastY)
                        {
                            height -= 1;
                        }
                        
						box = new Infragistics.UltraChart.Core.Primitives.Box( new System.Drawing.Point(orgBasePoint.X, location.Y), location.X-orgBasePoint.X, height);
				    }
					else
					{
						// When the value equals the base line, non-positive data moves the start
						// left, while mixed data widens the box instead.
						if(yData - zeroPointReference==0)
						{
							if(dataMin<=0 && dataMax<=0)
                                location.X -=2; //positive min
							else
                                addPositiveWidth = 2; //negative max
                        }
                        
                        int height = (int)itemHeight;
                        if(location.Y + itemHeight > lastY)
                        {
                            height -= 1;
                        }

                        // A bar at or below the base line runs from the value pixel rightward to
                        // the base.
                        box = new Infragistics.UltraChart.Core.Primitives.Box( new System.Drawing.Point(location.X, location.Y), orgBasePoint.X-location.X+addPositiveWidth, height);
					}

                    lastY = location.Y;
					box.drawColor = colorModel.getOutlineColor(row, series, yData);
					box.fillColor = colorModel.getFillColor(row, series, yData); 
					
					box.Row = row;
					box.Column = series;
					box.Caps =PCaps.NO_JOIN;
					box.Chart = ChartCore.ChartType;
					box.Layer = this;
					box.Value = yData;
					box.Path = Path;
					box.Layer = this;

					if (useMinMaxValues)
					{
						if (minValue <= yData && maxValue >= yData)
							scene.Add( box );
					}
					else
					{
						scene.Add( box );
					}

                    //lets set the text for a data item(s)
                    //find the series we need to add text for
                    //if we have a list of rows and columns who should be add text 
                    for(int i = 0; i < barChartAppearance.ChartText.Count; i++)
                    {
                        if(row == barChartAppearance.ChartText[i].Row && 
                            series == barChartAppearance.ChartText[i].Column &&
                            barChartAppearance.ChartText[i].Visible)
                            putText( box, scene, barChartAppearance.ChartText[i] );
                    }
				}
			}
		}

        /// <summary>
        /// Positions the label against the box's right edge. Near ends the text 1 pixel inside that
        /// edge, Center starts at the edge, and Far starts textWidth+1 past it. For example, with
        /// rect X 50, width 100 and text width 30, the label is placed at 119, 150 or 181. Vertical
        /// placement uses the box's top, middle or bottom.
        /// </summary>
        private void putText(Box b1, SceneGraph scene, ChartTextAppearance chartTextAppearance)
        {
            int xLocation = 0;
            int yLocation = 0;

            string formatString = chartTextAppearance.ItemFormatString;
					
            //convert the formatting string to actual strings
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = b1.Value;
            ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetColumnLabel(b1.Column);
            ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = data.GetRowLabel(b1.Row);

            string labelInformation = LabelFormatter.replaceKeywords(formatString);
            System.Drawing.SizeF textSize = Platform.GetStringSizePixels( labelInformation, chartTextAppearance.ChartTextFont);
            int textWidth = (int)textSize.Width;
            int textHeight = (int)textSize.Height;
			
					
            LabelStyle labelFormat = new LabelStyle();
             
            labelFormat.Font = chartTextAppearance.ChartTextFont;
            labelFormat.FontColor = chartTextAppearance.FontColor;
            labelFormat.VerticalAlign = chartTextAppearance.VerticalAlign;
            labelFormat.HorizontalAlign = chartTextAppearance.HorizontalAlign;
					
            switch(chartTextAppearance.HorizontalAlign)
            {
                case StringAlignment.Near: /*if the labelStyle alighnment is left */
                    xLocation = System.Math.Max((b1.rect.X + b1.rect.Width ) - textWidth -1, 0);
                    break;
                case StringAlignment.Center: /*if the labefStyle alignment is center */
                    xLocation = System.Math.Max((b1.rect.X + b1.rect.Width ), 0);
                    break;
                case StringAlignment.Far: /*if the labelStyle alignment is right */
                    xLocation = System.Math.Max((b1.rect.X + b1.rect.Width ), 0) + textWidth+1;
                    break;
            }
            switch(chartTextAppearance.VerticalAlign)
            {
                case StringAlignment.Near: /*if the labelStyle alignment is along top */
                    yLocation = b1.rect.Y;
                    break;
                case StringAlignment.Center: /*if the labelStyle alignment is along the center */
                    yLocation = (b1.rect.Y + b1.rect.Height/2);					
                    break;
                case StringAlignment.Far: /*if the labelStyle alignment if along the bottom */

                    yLocation = b1.rect.Y + b1.rect.Height;
                    break;
            }
            //set the location of the text
            System.Drawing.Point textLocation = new System.Drawing.Point(xLocation, yLocation);							
					
            //create the text object				
            Text text = new Text(textLocation, labelInformation, labelFormat);
					
            //add text to the scene graph
            scene.Add( text );
        }
    }
}
