/*
 * Turns the layer's data grid into line series for the scene, plotting column index along X and
 * cell value along Y, with one or more polylines per data row. FillSceneGraph picks the axes
 * (X2/Y2 on hybrid charts), maps them onto the layer's outer bounds and sets their ranges. It then
 * walks each row, collecting mapped DataPoints in a list that RenderPointsToScene turns into a
 * Polyline and clears. Under NotPlot null handling, a null cell flushes the list early, which
 * splits the row into separate segments. putText adds value labels for cells matched by the
 * appearance's ChartText entries.
 */
using System;
using System.Drawing;

using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using UC = Infragistics.UltraChart.Core.ChartCore;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// <p>Used to plot data as lines.</p>
	/// </summary>
	public class LineLayer : ChartLayer
	{
		//INFO: special loader for hybrid charts
		delegate string getLayerID();
		/// <summary>
		/// Chosen once in the constructor; the LayerID getter calls it on every read.
		/// </summary>
		private getLayerID goGetLayerID;

		/// <summary>
		/// Creates a line layer for the given component and chart core.
		/// </summary>
		/// <param name="component">The owning chart component.</param>
		/// <param name="core">The chart core the layer belongs to.</param>
		public LineLayer( IChartComponent component, ChartCore core): base( component, core )
		{
			//default
			this.goGetLayerID = new getLayerID( this.getLayerStandardID );
			if( core != null )
			{
				//INFO: special handling for hybrid charts
				if( core.ChartType == ChartType.Hybrid || core.ChartType == ChartType.HybridStacked )
				{
					// Hybrid charts replace the default, so LayerID reports a fixed id instead of
					// the base one.
					this.goGetLayerID = new getLayerID( this.getLayerHybridID );
				}
			}
		}

		/// <summary>
		/// Retrieves string describing failure to validate data.
		/// </summary>
		/// <returns></returns>
		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_14");
		}

		/// <summary>
		/// Copied onto every Polyline in RenderPointsToScene; nothing in this class changes it from
		/// 0.
		/// </summary>
		protected float splineTension = 0f;

		/// <summary>
		/// control scheme for null-values.
		/// </summary>
		protected NullHandling nullHandler = NullHandling.PlotAsZero;
		
		private string getLayerStandardID()
		{
			return base.LayerID;
		}
		private string getLayerHybridID()
		{
			// "D2" pads to two digits, giving "03" whatever the base LayerID holds.
			return 3.ToString("D2");
		}
		public override string LayerID
		{
			get	{ return goGetLayerID(); }
			// Writes the base ID; in hybrid mode the getter ignores this value.
			set { base.LayerID = value; }
		}

		#region GetAppearance()
		/// <summary>
		/// A Line chart uses the line appearance, HybridStacked uses the Line part of the
		/// scatter-line appearance, and every other chart type, Hybrid included, uses the Line part
		/// of the column-line appearance. FillSceneGraph casts the result to LineChartAppearance.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			if( this.Core.ChartType == ChartType.Line )
				return component.GetChartAppearance( ChartAppearanceTypes.Line );
			else if( this.Core.ChartType == ChartType.HybridStacked )
			{
				return ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).Line;
			}
			else
                return ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).Line;
		}
		#endregion GetAppearance()

		#region FillSceneGraph()
		public override void FillSceneGraph( SceneGraph scene )
		{
			base.FillSceneGraph( scene );

			LineChartAppearance lineChartAppearance = (LineChartAppearance)GetAppearance();
			
			// obtain reference to axes...
			bool bIsHybridChart = this.ChartCore.ChartType == ChartType.HybridStacked || this.ChartCore.ChartType == ChartType.Hybrid;

			// Hybrid charts plot this layer against the secondary axes.
			IAdvanceAxis X = (IAdvanceAxis)this.Grid[ bIsHybridChart ? "X2" : "X" ];
			IAdvanceAxis Y = (IAdvanceAxis)this.Grid[ bIsHybridChart ? "Y2" : "Y" ];
			
			// configure the map view of the axes...
			X.MapMinimum = this.outerBounds.Left;
			X.MapMaximum = this.outerBounds.Right;		
			// The Y map minimum is the bottom edge, so larger values map to smaller pixel Y and
			// draw higher.
			Y.MapMinimum = this.outerBounds.Bottom;
			Y.MapMaximum = this.outerBounds.Top;	
			
			// establish null-handling...
			this.nullHandler = lineChartAppearance.NullHandling;		

			#region Auto-Range Axes...
			int intDataRowCount = this.data.GetRowCount();						
			int intDataColCount = this.data.GetColumnCount();
			// A single column still gets an auto X range of 0 to 1 instead of 0 to 0; five columns
			// give 0 to 4.
			int intMaxGraphIndex = intDataColCount == 1 ? 2 : intDataColCount;
			double dblVal = 0;
			object objValue = null;

			// Range types other than Auto and Custom leave the axis minimum and maximum as they
			// are.
			switch( Y.RangeType )
			{
				case AxisRangeType.Auto:
					Y.Maximum = this.data.GetDataMax();
					Y.Minimum = this.data.GetDataMin();
					break;
				case AxisRangeType.Custom:
					Y.Maximum = Y.RangeMax;
					Y.Minimum = Y.RangeMin;
					break;
			}

			switch (X.RangeType)
			{
				case AxisRangeType.Auto:
					X.Maximum = intMaxGraphIndex - 1;
					X.Minimum = 0;
					break;
				case AxisRangeType.Custom:
					X.Maximum = X.RangeMax;
					X.Minimum = X.RangeMin;
					break;
			}
			#endregion Auto-Range Axes...

			// identify origin for use as line base...
			double dblMax = (double) Y.Maximum;
			double dblMin = (double) Y.Minimum;
			double dblOrigin = 0.0;

			// An all-positive range uses its minimum, an all-negative range its maximum, and a
			// range spanning zero uses 0; e.g. min -10, max 50 gives 0, and min 20, max 80 gives
			// 20.
			if (dblMax >= 0 && dblMin >= 0)
				dblOrigin = dblMin;
			else if (dblMax <= 0 && dblMin <= 0)
				dblOrigin = dblMax;
			else if (dblMax >= 0 && dblMin <= 0)
				dblOrigin = 0;
			
			int iBaseLineData = (int) Y.Map( dblOrigin );

			// iterate each Row (Series of item within the data grid)
			for( int intRow = 0; intRow < intDataRowCount; intRow ++ )
			{				
				objValue = null;
				DataPoint[] pt = new DataPoint[intMaxGraphIndex];
				
				// Holds the points of the segment being built; RenderPointsToScene empties it
				// after emitting a line.
				System.Collections.ArrayList pointsForLineUnderConstruction = new System.Collections.ArrayList();
				
				for( int intCol = 0; intCol < intDataColCount; intCol ++ )
				{
					objValue = this.data.GetObjectValue( intRow, intCol );
					dblVal = 0;

					if (objValue == null)
					{
						switch( this.nullHandler )
						{
							// Emits the points gathered so far and skips this cell, so the null
							// leaves a gap between two polylines.
							case NullHandling.NotPlot:
								this.RenderPointsToScene(lineChartAppearance, scene, pointsForLineUnderConstruction, 
									intRow, iBaseLineData);
								continue;
							// Any other null mode also plots 0, because dblVal was reset above.
							case NullHandling.PlotAsZero:
								dblVal = 0.0;
								break;
						}
					}
					else
						dblVal = this.data.GetValue( intRow, intCol );
				
					DataPoint dsp = new DataPoint();
					// X maps the column index, not a data value.
					dsp.point.X = (int) X.Map( intCol );
					dsp.point.Y = (int) Y.Map( dblVal );
					dsp.Row = intRow;
					dsp.Column = intCol;
					dsp.Caps = PCaps.All;
					dsp.Chart = this.ChartCore.ChartType;
					dsp.Layer = this;
					dsp.Value = this.data.GetValue(intRow, intCol);
					pointsForLineUnderConstruction.Add(dsp);

					// check to see if the text is to be drawn...
					for (int i = 0; i < lineChartAppearance.ChartText.Count; i++)
					{
						// Each visible ChartText entry that matches this cell adds its own label,
						// so duplicates give duplicate labels.
						if (intRow == lineChartAppearance.ChartText[i].Row 
							&& intCol == lineChartAppearance.ChartText[i].Column
							&& lineChartAppearance.ChartText[i].Visible == true) 
						{
							putText( 
								dsp,
								scene, 
								lineChartAppearance.ChartText[i] );
						}
					}
				}

				// Flushes whatever segment remains at the end of the row.
				RenderPointsToScene(lineChartAppearance, scene, pointsForLineUnderConstruction, 
					intRow, iBaseLineData);

			}// end for - rows..
		}// end FillSceneGraph()

		/// <summary>
		/// Adds the collected points to the scene as a single polyline,
		/// then clears the collection.
		/// </summary>
		/// <param name="lineApp"></param>
		/// <param name="scene"></param>
		/// <param name="pointsForLineUnderConstruction"></param>
		private void RenderPointsToScene(
			LineChartAppearance lineApp,
			SceneGraph scene, 
			System.Collections.ArrayList pointsForLineUnderConstruction,
			int row, int baseLineDataMapped)
		{
			// An empty list adds nothing, so consecutive nulls or a leading null produce no empty
			// polylines.
			if (pointsForLineUnderConstruction.Count > 0)
			{
				DataPoint[] pt = (DataPoint[])pointsForLineUnderConstruction.ToArray(typeof(DataPoint));
				LineStyle ls = new LineStyle(lineApp.StartStyle, lineApp.EndStyle, lineApp.DrawStyle);
				ls.MidPointAnchors = lineApp.MidPointAnchors;

				Polyline pl = new Polyline(pt, ls);
				pl.Chart = ChartType.Line;
				pl.PE.StrokeWidth = lineApp.Thickness;

				// Colors are chosen by row, giving each series its own outline and fill.
				pl.drawColor = this.colorModel.getOutlineColor(row, row, 0);
				pl.fillColor = this.colorModel.getFillColor(row, row, 0);
				pl.lineStyle = new LineStyle(lineApp.StartStyle, lineApp.EndStyle,lineApp.DrawStyle);
				pl.lineStyle.MidPointAnchors = lineApp.MidPointAnchors;
				pl.splineTension = this.splineTension;
				pl.Path = this.Path;
				pl.Caps = PCaps.All;
				pl.Chart = this.ChartCore.ChartType;
				pl.Layer = this;
				pl.HighLightLine = lineApp.HighLightLines;
				// Both Row and Column carry the row index.
				pl.Column		= pl.Row = row;
				scene.Add(pl);
				// Cleared so the caller's same list starts the next segment empty.
				pointsForLineUnderConstruction.Clear();
			}
			
		}
		#endregion FillSceneGraph()

		#region giveOnlyVisiblePoints()
		/// <summary>
		/// Returns the contiguous run of points from the first visible item, plus one point before
		/// and one after it. This lets the line reach the page edges. E.g. with 6 points and items
		/// 2–3 visible, it adds pt[1] and pt[2] at i=2, then pt[3] and pt[4] at i=3, and stops. If
		/// nothing is visible, or pt has one point, pt comes back unchanged. The loop stops at
		/// Length-2, so pt[i+1] stays in range.
		/// </summary>
		internal static DataPoint[] giveOnlyVisiblePoints( DataPoint[] pt, IAdvanceAxis X )
		{
			System.Collections.ArrayList l = new System.Collections.ArrayList();
			bool bFoundPageStart = false;
			
			for( int i = 0; i < pt.Length - 1; i++ )
			{
				if( bFoundPageStart == false && X.ItemVisible(i) == true )
				{
					if( i - 1 > -1 )
						l.Add( pt[ i - 1 ] );
					bFoundPageStart = true;
				}

				if( bFoundPageStart == true )
				{
					l.Add( pt[ i ] );
					if( i == pt.Length - 2 || X.ItemVisible(i+1) == false )
					{
						l.Add( pt[ i + 1 ] );
						break;
					}
				}
			}

			if( l.Count == 0 )
				return pt;

			return (DataPoint[])l.ToArray( typeof( DataPoint ) );
		}// end DataPoint[] giveOnlyVisiblePoints(..)
		#endregion giveOnlyVisiblePoints()

		// Put text for the point

		#region putText(..)
		private void putText( DataPoint b1, SceneGraph scene, ChartTextAppearance chartTextAppearance )
		{
			// format value...
			string sfmt = chartTextAppearance.ItemFormatString;
			// The value goes into the environment before keyword replacement, so the format
			// string's value keyword resolves to this point.
			UC.Environment[ DefaultConstants.ENV_DATA_VALUE ] = b1.Value;
			string s = LabelFormatter.replaceKeywords( sfmt );


			// measure text...
			SizeF szSize = Platform.GetStringSizePixels( s, chartTextAppearance.ChartTextFont );
			int iTxtWidth = (int)szSize.Width;
			int iTxtHeight = (int)szSize.Height;

			// establish style and draw text
			LabelStyle ls = new LabelStyle();
			ls.Font = chartTextAppearance.ChartTextFont;
			ls.FontColor = chartTextAppearance.FontColor;
			ls.VerticalAlign = chartTextAppearance.VerticalAlign;
			ls.HorizontalAlign = chartTextAppearance.HorizontalAlign;

			// The label is anchored at the point's pixel location and aligned as the appearance
			// specifies.
			Text txt = new Text( b1.point, s, ls );
			scene.Add( txt );

		}// end putText(..)
		#endregion putText(..)
	} //LineLayer
}
