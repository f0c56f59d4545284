namespace Infragistics.UltraChart.Core.Layers
{
    using System.Drawing;
    using System.Collections;

    using Infragistics.UltraChart.Core;
    using Infragistics.UltraChart.Core.ColorModel;
    using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.UltraChart.Data;
    using Infragistics.UltraChart.Shared.Styles;
    using Infragistics.UltraChart.Core.Util;
    using Infragistics.UltraChart.Core.Primitives;
    using Infragistics.UltraChart.Resources;

    /// <summary>
    /// A ChartLayer that fills a SceneGraph with instructions to draw the Legend
    /// </summary>
    public class DiscreteColorLegendLayer : LegendLayer
	{		
		// Rows To show.
		ArrayList rowsToShow = null;
		// Row where the others value is located.
		int othersRow = -1;

		public DiscreteColorLegendLayer ( IChartComponent component, ChartCore core) : base ( component, core )
		{
		}


		/// <summary>
		/// Legend layout for pie charts. When Others grouping applies, only rows at or above the
		/// threshold get an entry, followed by one last entry for all grouped rows.
		/// </summary>
		private void FillSceneGraphPie ( SceneGraph scene )
		{
			// Determine if some values need to be grouped under Others category.
			bool bIsOthersEnabled = PieHelper(scene);
			
			// Get the number of records to display.
			int[] rowsToDisplay = new int[rowsToShow.Count];
			// rowsToShow is rebuilt by PieHelper just above, so this copy must stay after that
			// call.
			rowsToShow.CopyTo ( rowsToDisplay );
			
			// Get the formatting information.
			LegendAppearance la = (LegendAppearance) GetAppearance();

			// Get the dimensions of the legend area
			Rectangle r = GetOuterDrawRect();

			// Add space for bounds
			Rectangle rlegend = new Rectangle(r.X + boundsBuffer,
												r.Y + boundsBuffer,
												r.Width - (boundsBuffer * 2),
												r.Height - (boundsBuffer * 2));
			// When the bounds buffer uses up the whole area, nothing is drawn, so no negative
			// sizes reach the layout below.
			if (rlegend.Width <= 0 || rlegend.Height <= 0)
			{
				return;
			}
			// The width of the color boxes
			int nSquarePercent = 10;

			// The width of the text
			int nTextPercent = 100 - nSquarePercent;

			// Get the color by row
			bool byRow = GetColorByRow();

			// Set the number of squares
			int nSquares = (byRow) ? this.data.GetRowCount() :
									this.data.GetColumnCount();
			if (bIsOthersEnabled)
			{
				// In the grouped layout the last index, nSquares - 1, always stands for the
				// grouped entry. Example: 4 rows with 2 grouped gives 2 shown rows + 1 grouped
				// entry = 3 entries.
				nSquares = rowsToDisplay.Length + 1;
			}

			// Determine square size in pixels
			int nLegendSquareSize = (nSquarePercent * rlegend.Width) / 100;
			int nLegendTextSize = (nTextPercent  * rlegend.Width) / 100;

			// Divide the available height among the squares/text
			int nHeightDiv = rlegend.Height / System.Math.Max(nSquares, 1);

			// Retreive the size of a legend string (arbitrary)
			SizeF sizeTestStr = Platform.GetStringSizePixels("Test String", la.Font);
			SizeF sizeOneChar = Platform.GetStringSizePixels("T", la.Font);

			int nTextHeight = (int) sizeTestStr.Height;

			// Get the array of legend strings for the strings in the Data
			// Determine the average size, and use that for the width of each box.
			string[] strlabels = new string[nSquares];
			for (int x = 0; x < nSquares; x++)
			{
				// These labels are taken by plain index x and only feed the average-width measure.
				// The labels actually drawn are built again per entry below.
				strlabels[x] = GetLabel(x, la.FormatString);
			}
			// Every column is as wide as the average label, not the longest, so long labels can
			// run into the next column.
			nLegendTextSize = Platform.GetStringArrayAverageSizePixels ( strlabels, la.Font, 80 );

			// The color boxes are square, sized to the height of the text.
			nLegendSquareSize = nTextHeight;
			// The column step is text width + box size + twice the box size. Example: 60 px text
			// and a 14 px box move the next column 60 + 14 + 28 = 102 px right.
			int xaxistextpadding = nLegendSquareSize;
			int yaxistextpadding = nLegendSquareSize * 2;
			int xposition = 0;
			int yposition = 0;

			// Row pitch is 1.5 times the text height while the box keeps the unscaled height.
			// Example: 14 px text gives 14 px boxes on 21 px rows.
			nTextHeight += nTextHeight / 2;

			string strNotVisibleMessage = SR.GetString("SR_27");

			for (int x = 0; x < nSquares; x++)
			{
				// Start a new column when the next row would reach past the bottom of the legend
				// area.
				if (nTextHeight * yposition + nTextHeight > rlegend.Height)
				{

					// The first entry never shifts, so the first column always starts at the left
					// edge even if no row fits.
					if (x != 0)
						xposition += nLegendTextSize + xaxistextpadding + yaxistextpadding;
										
					// If the next column cannot fit, a small notice from resources is drawn at the
					// lower-right corner and the remaining entries are dropped.
					if ((xposition + nLegendTextSize) > rlegend.Width)
					{
						
						Font labelFont = new Font(FontFamily.GenericSansSerif, 7);
						SizeF strLblSize = Platform.GetStringSizePixels(strNotVisibleMessage, labelFont);
					
						// The notice is anchored by its measured size from the bottom-right
						// corner, then moved 5 px down.
						Text msgnotvisible = new Text ( new Point(rlegend.Right - (int) strLblSize.Width, rlegend.Bottom - (int) strLblSize.Height + 5), strNotVisibleMessage);
						
						msgnotvisible.GetLabelStyle().Font = labelFont;						
						msgnotvisible.Path = Path;

						scene.Add(msgnotvisible);
						return;
						
					}
					yposition = 0;
				}
				// Coords
				Point ptTopLeft = new Point(rlegend.X + xposition,
											rlegend.Y + nTextHeight * yposition);

				Infragistics.UltraChart.Core.Primitives.Box box = new Infragistics.UltraChart.Core.Primitives.Box(ptTopLeft,
													   nLegendSquareSize,
													   nLegendSquareSize);
				// Without grouping, entry x takes the colors of index x. With grouping, the
				// grouped entry takes the colors of othersRow (the last grouped row) and the
				// others take their real row index.
				if (!bIsOthersEnabled)
				{
					box.drawColor = GetOutlineColor(x);
					box.fillColor = GetFillColor(x);												   					
				}
				else if (bIsOthersEnabled && x == nSquares - 1)
				{
					box.drawColor = GetOutlineColor(othersRow);
					box.fillColor = GetFillColor(othersRow);
				}
				else
				{
					box.drawColor = GetOutlineColor(rowsToDisplay[x]);
					box.fillColor = GetFillColor(rowsToDisplay[x]);
				}

				box.Path = Path;
				// The grouped entry is tagged with GetRowCount(), one past the last real row.
				// PieLayer tags its Others wedge with the same value.
				box.Row = box.Column = !bIsOthersEnabled ? x : x == nSquares - 1 ? data.GetRowCount() : rowsToDisplay[x];
				box.Caps = PCaps.Skin;

				scene.Add(box);

				// Create the text string
				Text strLabel = null;
				// The text starts right after the box and may span the legend width less one
				// character.
				if (!bIsOthersEnabled)
					strLabel =  new Text ( new Rectangle(rlegend.X + xposition + nLegendSquareSize,
													rlegend.Y + nTextHeight * yposition,
													rlegend.Width - (int) sizeOneChar.Width,
													rlegend.Height),
												GetLabel(x, la.FormatString), new LabelStyle()
					);
				else if (bIsOthersEnabled && x == nSquares - 1)
					strLabel = new Text ( new Rectangle(rlegend.X + xposition + nLegendSquareSize,
														rlegend.Y + nTextHeight * yposition,
														rlegend.Width - (int) sizeOneChar.Width,
														rlegend.Height),
											SR.GetString("SR_19"), new LabelStyle() );
				else
					strLabel = new Text ( new Rectangle(rlegend.X + xposition + nLegendSquareSize,
													rlegend.Y + nTextHeight * yposition,
													rlegend.Width - (int) sizeOneChar.Width,
													rlegend.Height),
												GetLabel(rowsToDisplay[x], la.FormatString), new LabelStyle()
					);

				// This replaces the style passed to the constructor; font and color come from the
				// legend appearance.
				strLabel.labelStyle = new LabelStyle();
				strLabel.labelStyle.Font = la.Font;
				strLabel.labelStyle.FontColor = la.FontColor;
				// Set alignments
				strLabel.labelStyle.HorizontalAlign = StringAlignment.Near;
				strLabel.labelStyle.VerticalAlign = StringAlignment.Near;
				strLabel.Path = Path;
				scene.Add(strLabel);
				yposition++;
			}
		}


		/// <summary>
		/// Repeats PieLayer's grouping rule: a row is grouped when its share of the absolute total
		/// is below OthersCategoryPercent. Fills rowsToShow and othersRow, and returns true only
		/// when a nonzero amount was grouped and the threshold is positive.
		/// </summary>
		private bool PieHelper ( SceneGraph scene )
		{
			rowsToShow = new ArrayList();
			PieChartAppearance ca = null;
			// Any chart that is not a PieLayer is cast to Pie3DLayer. The caller only gets here
			// for PieLayer or Pie3DLayer; DoughnutLayer passes as a PieLayer.
			if ( chart is PieLayer )
			{
				PieLayer pl = (PieLayer) chart;
				ca = (PieChartAppearance)pl.GetAppearance();
			}
			else
			{
				Pie3DLayer pl = (Pie3DLayer)chart;
				ca = (PieChartAppearance)pl.GetAppearance();
			}

			double othercumulativeTotal = 0;
			int column = ca.ColumnIndex;

			// CHECK TO SEE IF FILTERED OR NOT
			int filteredColumns = data.GetColumnCount();
			
			IChartDataFilter cdf = null;
			if (data is IChartDataFilter)
			{
				cdf = (IChartDataFilter)data;
				IChartData cd = cdf.GetRawData();
				int rawColumns = cd.GetColumnCount();
				// Maps the configured column into the filtered data. If that column is filtered
				// out, column 0 is used and written back to the appearance.
				column = cdf.GetFilteredColumnNumber(ca.ColumnIndex);
				if ( column == -1)
				{
					column = 0;
					ca.SetDataColumnIndex(column);
				}
			}
			else if ( data is ChartDemoData)
			{
				// Demo data always uses a fixed column.
				column = DefaultConstants.D_PieChartDataColIndex;
			}
			int numOfRows = data.GetRowCount();

			//first loop through to get the total to normalize by
			double total = 0;
			for (int r = 0; r < numOfRows; r++)
			{
				total += System.Math.Abs(data.GetValue(r, column));
			}
			
			double val = 0;		
		
			//now collect the slice info
			othercumulativeTotal = 0;
			for (int r = 0; r < numOfRows; r++)
			{
				val = data.GetValue ( r, column );
				// When every value is zero, 0 / 0 gives NaN. The comparison below is then false,
				// so every row is shown and nothing is grouped.
				double percent = System.Math.Abs(val) * 100 / total;

				if (percent < ca.OthersCategoryPercent)
				{
					othercumulativeTotal += System.Math.Abs(val);
					// othersRow ends up as the last grouped row.
					othersRow = r;
				}
				else
				{								
					rowsToShow.Add ( r );
				}
			}
			
			// Example: values 50, 45, 3 and 2 with a 5 percent threshold give total 100. Rows 2
			// and 3 are grouped, othersRow is 3, and the method returns true.
			if ( othercumulativeTotal > 0 && ca.OthersCategoryPercent > 0 )
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Called by RenderEngine which gives ChartLayers to SceneGraph.
		/// </summary>
		/// <param name="scene"></param>
		public override void FillSceneGraph ( SceneGraph scene )
		{		
			// Base content is added first, so the pie path's early returns still keep it.
			base.FillSceneGraph ( scene );

			// if pie or doughnut then we have separate code
			if ( chart is PieLayer || chart is Pie3DLayer )
			{
				FillSceneGraphPie(scene);		
				return;
			}

			// Get the formatting information.
			LegendAppearance la = (LegendAppearance ) GetAppearance();

			// Get the dimensions of the legend area
			Rectangle r = GetOuterDrawRect();

			// Add space for bounds
			Rectangle rlegend = new Rectangle(r.X + boundsBuffer,
											r.Y + boundsBuffer,
											r.Width - (boundsBuffer * 2),
											r.Height - (boundsBuffer * 2));
			if (rlegend.Width <= 0 || rlegend.Height <= 0)
			{
				return;
			}
			// The width of the color boxes
			int nSquarePercent = 10;

			// The width of the text
			int nTextPercent = 100 - nSquarePercent;

			// Get the color by row
			bool byRow = GetColorByRow();

			// Set the number of squares
			int nSquares = (byRow) ? this.data.GetRowCount() :
				this.data.GetColumnCount();

			// Determine square size in pixels
			int nLegendSquareSize = (nSquarePercent * rlegend.Width) / 100;
			int nLegendTextSize = (nTextPercent  * rlegend.Width) / 100;

			// Divide the available height among the squares/text
			int nHeightDiv = rlegend.Height / System.Math.Max(nSquares, 1);

			// Retreive the size of a legend string (arbitrary)
			SizeF sizeTestStr = Platform.GetStringSizePixels("Test String", la.Font);
			SizeF sizeOneChar = Platform.GetStringSizePixels("T", la.Font);


			int nTextHeight = (int) sizeTestStr.Height;

			// Get the array of legend strings for the strings in the Data
			// Determine the average size, and use that for the width of each box.
			string[] strlabels = new string[nSquares];
			// Here cols maps each entry to its own index.
			int[] cols = new int[nSquares];				
			for (int x = 0; x < nSquares; x++)
			{
				strlabels[x] = GetLabel(x, la.FormatString);			
				cols[x] = x;
			}

			nLegendTextSize = Platform.GetStringArrayAverageSizePixels ( strlabels, la.Font, 80 );

			// The color boxes are square, sized to the height of the text.
			nLegendSquareSize = nTextHeight;
			int xaxistextpadding = nLegendSquareSize;
			int yaxistextpadding = nLegendSquareSize * 2;
			int xposition = 0;
			int yposition = 0;

			nTextHeight += nTextHeight / 2;

			string strNotVisibleMessage = SR.GetString("SR_27");

			for (int x = 0; x < nSquares; x++)
			{
				if (nTextHeight * yposition + nTextHeight > rlegend.Height)
				{

					if (x != 0)
						xposition += nLegendTextSize + xaxistextpadding + yaxistextpadding;
										
					if ((xposition + nLegendTextSize) > rlegend.Width)
					{
						
						Font labelFont = new Font(FontFamily.GenericSansSerif, 7);
						SizeF strLblSize = Platform.GetStringSizePixels(strNotVisibleMessage, labelFont);
					
						Text msgnotvisible = new Text ( new Point(rlegend.Right - (int) strLblSize.Width, rlegend.Bottom - (int) strLblSize.Height + 5), strNotVisibleMessage);
						
						msgnotvisible.GetLabelStyle().Font = labelFont;						
						msgnotvisible.Path = Path;

						scene.Add(msgnotvisible);
						return;
						
					}
					yposition = 0;
				}
				// Coords
				Point ptTopLeft = new Point(rlegend.X + xposition,
											rlegend.Y + nTextHeight * yposition);

				Infragistics.UltraChart.Core.Primitives.Box box = new Infragistics.UltraChart.Core.Primitives.Box(ptTopLeft,
													   nLegendSquareSize,
													   nLegendSquareSize);
				box.drawColor = GetOutlineColor(cols[x]);
				// Alpha is forced to 255 so legend boxes stay opaque even when the series fill
				// color is translucent.
				box.fillColor = Color.FromArgb ( 255, GetFillColor ( cols[x] ) );
												   
				
				box.Path = Path;
				box.Caps = PCaps.Skin;
				box.Row = box.Column = cols[x];
				scene.Add(box);

				// Create the text string
				Text strLabel = new Text ( new Rectangle(rlegend.X + xposition + nLegendSquareSize,
												rlegend.Y + nTextHeight * yposition,
												rlegend.Width - (int) sizeOneChar.Width,
												rlegend.Height),
											strlabels[x], new LabelStyle()
				);
				strLabel.labelStyle.Font = la.Font;
				strLabel.labelStyle.FontColor = la.FontColor;
				// Set alignments
				strLabel.labelStyle.HorizontalAlign = StringAlignment.Near;
				strLabel.labelStyle.VerticalAlign = StringAlignment.Near;
				strLabel.Path = Path;
				scene.Add(strLabel);
				yposition++;
			}
		}

		private string GetLabel ( int i, string format )
		{
			// These Environment keys are shared state read by replaceKeywords, so they must be set
			// before the call. ITEM_LABEL comes from the row or the column label, following the
			// color mode.
			ChartCore.Environment[ "LABEL_RENDER_LOCATION" ] = LabelRenderLocation.Plot;
			ChartCore.Environment[ "ITEM_NUMBER" ] = i; //i goes up to nSquares - 1 (rows or columns)
			if ( GetColorByRow() )
			{			
				ChartCore.Environment[ "ITEM_LABEL" ] = data.GetRowLabel ( i );
			}
			else
			{
				ChartCore.Environment[ "ITEM_LABEL" ] = data.GetColumnLabel ( i );
			}
			return LabelFormatter.replaceKeywords ( format );
		}

		private Color GetFillColor ( int i )
		{
			// The same index is passed as row and column, with value 0.
			return colorModel.getFillColor ( i, i, 0);
		}

		private Color GetOutlineColor ( int i)
		{
			return colorModel.getOutlineColor ( i, i, 0 );
		}

		private bool GetColorByRow ()
		{
			SimpleColorModel scm = (SimpleColorModel) colorModel;
			// Line charts always color by row.
			return scm.GetColorByRow () || chart is LineLayer; 
		}
	} // ending class
} // ending namespace
