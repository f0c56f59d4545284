/*
 * Turns the bound data into scatter-chart primitives. It checks that two numeric columns are
 * chosen for X and Y, maps each row through the X and Y axes onto the layer's outer bounds, and
 * adds one point set per series to the scene, with optional connecting polylines and per-row text.
 * A series is either the single default series or one group of rows sharing the same group-by
 * string; the groups are counted in a hashtable whose keys the fill pass walks in order. The fill
 * pass also stores the series count and labels in fields, and the public getters read them back
 * afterwards. The constructor picks a random starting symbol icon and, for the scatter-line chart
 * type, makes LayerID report the scatter chart's id.
 */
#region Using directives

using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Shared.Styles;

#endregion

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Summary description for ScatterLayer.
	/// </summary>
	public class ScatterLayer : XYChartLayer
	{
		#region Private Vars

		/// <summary>
		/// Maps each group-by key string to the number of rows with that key. CreateSeriesHashtable
		/// rebuilds it, and the fill passes use it to size each series' point array and to fix the
		/// order of the series.
		/// </summary>
		private Hashtable map;
		/// <summary>
		/// Holds 1 until a fill pass runs with grouping on; after that it is the number of distinct
		/// group keys.
		/// </summary>
		private int seriesCount;
		/// <summary>
		/// Stays null until a fill pass sizes it to the series count.
		/// </summary>
		private object[] seriesLabels;
		private SymbolIcon firstIcon = SymbolIcon.Dot;
		private SymbolIcon lastIcon = SymbolIcon.Star;
		/// <summary>
		/// The number of icons from firstIcon to lastIcon, both included. GetSeriesSymbolIcon uses
		/// it as the modulus when it cycles icons.
		/// </summary>
		private int symbolIconCount;
		private SymbolIcon randomStartIcon;
		/// <summary>
		/// Icon size thresholds used when IconSize is Auto, compared with the total row count.
		/// </summary>
		public const int SmallIconPointCount = 25;
		public const int MediumIconPointCount = 100;
		/// <summary>
		/// The LayerID getter calls through this delegate; the constructor picks which id method it
		/// points to.
		/// </summary>
		private getLayerID goGetLayerID;
		#endregion

		#region Constructors

		public ScatterLayer( IChartComponent component, ChartCore core ) : base( component, core )
		{
			map = new Hashtable();

			seriesCount = 1;
			seriesLabels = null;

			Random random = new Random();
			// Random.Next excludes its upper bound, so the start value comes from the icons before
			// lastIcon.
			randomStartIcon = (SymbolIcon) random.Next( (int) firstIcon, (int) lastIcon );
			symbolIconCount = ( (int) lastIcon - (int) firstIcon ) + 1;
			goGetLayerID = new getLayerID( getLayerStandardID );
			// A scatter-line chart builds its scatter part with this layer, so the layer reports
			// the scatter chart's id instead of the base id.
			if( core != null && core.ChartType == ChartType.ScatterLineChart )
				goGetLayerID = new getLayerID( getLayerHybridID );
		}

		#endregion

		#region GetAppearance
		/// <summary>
		/// return the appropriate appearance for the chart type
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			// Every chart type other than ScatterChart is treated as scatter-line, and the scatter
			// appearance nested inside it is returned. The cast fails if the component returns a
			// different appearance type.
			if( this.Core.ChartType == ChartType.ScatterChart )
				return component.GetChartAppearance( ChartAppearanceTypes.Scatter );

			return ( (ScatterLineAppearance) component.GetChartAppearance( ChartAppearanceTypes.ScatterLine ) ).Scatter;
		}
		#endregion GetAppearance

		#region SetupDataFilter
		public override void SetupDataFilter()
		{
			base.SetupDataFilter();

			ScatterChartAppearance sca = (ScatterChartAppearance) GetAppearance();
			if( data is IChartDataFilter )
			{
				IChartDataFilter cdf = (IChartDataFilter) data;
				// When the filter swaps rows and columns, the configured X and Y indices are
				// resolved as real row numbers instead of column numbers.
				if( cdf.GetSwapRowsAndColumns() )
				{
					sca.columnXVar = cdf.GetRealRowNumber( sca.ColumnX );
					sca.columnYVar = cdf.GetRealRowNumber( sca.ColumnY );
				}
				else
				{
					sca.columnXVar = cdf.GetRealColumnNumber( sca.ColumnX );
					sca.columnYVar = cdf.GetRealColumnNumber( sca.ColumnY );
				}
			}
		}
		#endregion SetupDataFilter

		#region ValidateDataForChart
		protected override void ValidateDataForChart()
		{
			// Invalid data sets dataIsValid to false instead of throwing, and the method returns
			// early.
			int dataColumnCount = data.GetColumnCount();
			// Must have two columns and at least one row to work.
			if( dataColumnCount < 2 || data.GetRowCount() < 1 )
			{
				dataIsValid = false;
				return;
			}
			// Use the IsColumnNumeric function on the numeric columns.
			ScatterChartAppearance sca = (ScatterChartAppearance) GetAppearance();
			int columnX = sca.ColumnX, columnY = sca.ColumnY;
			if( data is IChartDataFilter )
			{
				columnX = ( (IChartDataFilter) data ).GetFilteredColumnNumber( sca.ColumnX );
				columnY = ( (IChartDataFilter) data ).GetFilteredColumnNumber( sca.ColumnY );
				// A filtered index of -1 for either column makes the code fall back to the first
				// two columns, the same fallback used when filling the scene.
				if( columnX == -1 || columnY == -1 )
				{
					columnX = 0;
					columnY = 1;
				}
			}
			// Indices past the last column are invalid; for example, with 3 columns a ColumnY of 3
			// fails.
			if( columnX > ( dataColumnCount - 1 ) || columnY > ( dataColumnCount - 1 ) )
			{
				dataIsValid = false;
				return;
			}
			if( data.IsColumnNumeric( 0, columnX ) && data.IsColumnNumeric( 0, columnY ) )
				 dataIsValid = true;
			else
				dataIsValid = false;
		}

        /// <summary>
        /// Gets a string describing why the data in the binding is not valid for this layer type
        /// </summary>
		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_17");
		}
		#endregion ValidateDataForChart

		#region Internal Chart Ids

		private delegate string getLayerID();

		private string getLayerStandardID()
		{
			return base.LayerID;
		}

		private string getLayerHybridID()
		{
			// "D2" formats the numeric enum value with at least two digits, so a value of 5 would
			// give "05".
			return ( (int) ChartType.ScatterChart ).ToString( "D2" );
		}

		#endregion

		#region LayerID
		/// <summary>
		/// gets or sets an identifier for the layer
		/// </summary>
		public override string LayerID
		{
			get
			{
				// The setter always writes the base id, so in hybrid mode a value that was set is
				// not what the getter returns.
				return goGetLayerID();
			}
			set
			{
				base.LayerID = value;
			}
		}
		#endregion LayerID

		#region FillSceneGraph
		public override void FillSceneGraph( SceneGraph scene )
		{
			base.FillSceneGraph( scene );

			ScatterChartAppearance sca = (ScatterChartAppearance) GetAppearance();

			NullHandling nullHandling = sca.NullHandling;
			IAdvanceAxis rangeX = (IAdvanceAxis) Grid[ "X" ];
			IAdvanceAxis rangeY = (IAdvanceAxis) Grid[ "Y" ];

			// The axes map data onto pixel bounds. Y's minimum goes to the bottom edge because
			// screen Y grows downward.
			rangeX.MapMinimum = outerBounds.Left;
			rangeX.MapMaximum = outerBounds.Right;
			rangeY.MapMinimum = outerBounds.Bottom;
			rangeY.MapMaximum = outerBounds.Top;

			int columnNumberX = sca.ColumnX;
			int columnNumberY = sca.ColumnY;

#region Scatter Demo Data Settings
			// Demo data ignores the configured columns and uses the default scatter columns.
			if( data is ChartDemoData )
			{
				columnNumberX = DefaultConstants.D_ScatterChartColumnX;
				columnNumberY = DefaultConstants.D_ScatterChartColumnY;
			}
			else if( data is IChartDataFilter )
			{
				IChartDataFilter cdf = (IChartDataFilter) data;
				columnNumberX = cdf.GetFilteredColumnNumber( sca.ColumnX );
				columnNumberY = cdf.GetFilteredColumnNumber( sca.ColumnY );
				if( columnNumberX == -1 || columnNumberY == -1 )
				{
					columnNumberX = 0;
					columnNumberY = 1;
				}
			}
#endregion Scatter Demo Data Settings

			double margin = 5;

			// The range is set from the data first so the margin below can read TotalRange. Range
			// types that are neither Automatic nor Custom keep these raw limits.
			rangeX.Maximum = this.data.GetDataMaxColumn( columnNumberX );
			rangeX.Minimum = this.data.GetDataMinColumn( columnNumberX );

			rangeY.Maximum = data.GetDataMaxColumn( columnNumberY );
			rangeY.Minimum = data.GetDataMinColumn( columnNumberY );

			double marginSpace;

			switch( rangeY.RangeType )
			{
				case AxisRangeType.Automatic:
					rangeY.Maximum = data.GetDataMaxColumn( columnNumberY );
					rangeY.Minimum = data.GetDataMinColumn( columnNumberY );
					// The margin is 5% of the range. If TotalRange is 20 (data from 10 to 30), the
					// margin is 1 and the axis spans 9 to 31.
					marginSpace = margin * (double)rangeY.TotalRange / 100.0;
					rangeY.Maximum = data.GetDataMaxColumn( columnNumberY ) + marginSpace;
					rangeY.Minimum = data.GetDataMinColumn( columnNumberY ) - marginSpace;
					break;
				case AxisRangeType.Custom:
					rangeY.Maximum = rangeY.RangeMax;
					rangeY.Minimum = rangeY.RangeMin;
					break;
			}

			double marginSpace2;

			switch( rangeX.RangeType )
			{
				case AxisRangeType.Automatic:
					rangeX.Maximum = data.GetDataMaxColumn( columnNumberX );
					rangeX.Minimum = data.GetDataMinColumn( columnNumberX );
					marginSpace2 = margin * (double)rangeX.TotalRange / 100.0;
					rangeX.Maximum = data.GetDataMaxColumn( columnNumberX ) + marginSpace2;
					rangeX.Minimum = data.GetDataMinColumn( columnNumberX ) - marginSpace2;
					break;
				case AxisRangeType.Custom:
					rangeX.Maximum = rangeX.RangeMax;
					rangeX.Minimum = rangeX.RangeMin;
					break;
			}

			int numOfDataPoints = data.GetRowCount();
			int vunused = data.GetColumnCount();

			PointSet ps = null;
			DataPoint[] point = null;

			// Grouping makes one series per distinct group key; without it, every row goes into a
			// single series.
			if( sca.UseGroupByColumn == true )
				seriesCount = CreateSeriesHashtable( sca );
			else
				seriesCount = 1;

			this.seriesLabels = new string[ seriesCount ];
			
			if( seriesCount == 1 )
				seriesCount = 1;

			// The enumerator starts on the first key and moves forward once per series, so series
			// order, and with it colour and icon, follows the hashtable's key order, not the row
			// order.
			IEnumerator iEnumerator = map.Keys.GetEnumerator();
			iEnumerator.Reset();
			iEnumerator.MoveNext();

			// Without grouping, the single series is named after the Y column's label.
			object currentVal = data.GetColumnLabel( columnNumberY );
			object seriesName = "";
			int columnModifier = 1;

			for( int i = 0; i < seriesCount; ++i )
			{
				if( sca.UseGroupByColumn == true )
				{
					seriesName = iEnumerator.Current.ToString();
					// The array is sized to the row count of this group, so each slot can hold one
					// of its rows.
					point = new DataPoint[ (int) map[ seriesName ] ];
				}
				else
				{
					seriesName = currentVal;
					point = new DataPoint[ numOfDataPoints ];
				}

				int pointCount = 0;
				object xValue = null;
				object yValue = null;
				for( int j = 0; j < numOfDataPoints; ++j )
				{
					if(sca.UseGroupByColumn == true )
					{
						IChartDataFilter cdf = (IChartDataFilter) data;
						IChartData cd = cdf.GetRawData();
						// The group value is read from the raw data, so grouping needs data that
						// implements IChartDataFilter. Empty strings become "_empty" to match the
						// keys built by CreateSeriesHashtable.
						currentVal = cd.GetStringValue( j , sca.GroupByColumn ).ToString();
						if( ( (string) currentVal ).Length == 0 )
							currentVal = "_empty";
					}
					if( ( sca.UseGroupByColumn == true && ( (string)currentVal ).Equals( (string) (seriesName) ) ) || !sca.UseGroupByColumn )
					{
						// Rows whose X or Y value the axis reports as not visible are skipped.
						// Slots at the end of the array then stay null, which is why later loops
						// test for null.
						if( rangeX.ItemVisible( data.GetValue( j , columnNumberX ) ) && rangeY.ItemVisible( data.GetValue( j , columnNumberY ) ) )
						{
							xValue = data.GetObjectValue( j , columnNumberX );
							yValue = data.GetObjectValue( j , columnNumberY );

							// DontPlot skips the row through the continue of the row loop, Zero
							// plots a null as 0.0, and any other mode passes the values to Map
							// unchanged.
							switch( nullHandling )
							{
								case NullHandling.DontPlot:
									if( xValue == null ) continue;
									if( yValue == null ) continue;
									break;
								case NullHandling.Zero:
									if( xValue == null )
										xValue = 0.0;
									if( yValue == null )
										yValue = 0.0;
									break;
							}

							
							point[ pointCount ] = new DataPoint();
							point[ pointCount ].point.X = (int) rangeX.Map( xValue );
							point[ pointCount ].point.Y = (int) rangeY.Map( yValue );
							point[ pointCount ].Row = j;
							point[ pointCount ].Column = columnNumberX;
							point[ pointCount ].Caps = PCaps.All & ~PCaps.DDValue;
							point[ pointCount ].Chart = this.ChartCore.ChartType;
							point[ pointCount ].Layer = this;
							// Stores the X,Y pair that DrawScatterSpecificToolTips later publishes
							// for label formatting.
							point[ pointCount ].Value = new object[] { data.GetValue( j , columnNumberX ) , data.GetValue( j , columnNumberY ) };
							++pointCount;
						}
					}
				}

				// A name that is null or only whitespace gets the label "Series #" plus the series
				// index, for example "Series #0".
				string seriesLabel = "";
				if( seriesName != null )
					seriesLabel = seriesName.ToString().Trim();

				if( seriesLabel.Length > 0 )
					seriesLabel = seriesName.ToString();
				else
					seriesLabel = "Series #" + i;

				this.seriesLabels[ i ] = seriesLabel;

				
				// Character mode draws a text glyph instead of a symbol. Every point is shifted up
				// and left by half the glyph size so the glyph is centred on the data point.
				if( sca.Icon != SymbolIcon.Character )
				{
					SymbolIcon icon = GetSeriesSymbolIcon( i , sca );

					SymbolIconSize iconSize = sca.IconSize;
					// Auto size uses the total row count, not this series' count: under 25 rows is
					// Small, under 100 is Medium, anything else is Large, so 60 rows gives Medium.
					if( sca.IconSize == SymbolIconSize.Auto )
					{
						if( numOfDataPoints < ScatterLayer.SmallIconPointCount )
							iconSize = SymbolIconSize.Small;
                        else if (numOfDataPoints < ScatterLayer.MediumIconPointCount)
							iconSize = SymbolIconSize.Medium;
						else
							iconSize = SymbolIconSize.Large;
					}

					ps = new PointSet( point , icon , iconSize );
				}
				else
				{
					// Each series gets a different glyph because the series index is added to the
					// configured character.
					char character = GetSeriesCharacter( i , sca.Character );
					SizeF size = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels( character.ToString() , sca.CharacterFont );
					for( int z = 0; z < point.Length; ++z )
					{
						if( point[ z ] == null )
							continue;
						point[ z ].point.X -= (int) size.Width / 2;
						point[ z ].point.Y -= (int) size.Height / 2;
					}
					ps = new PointSet( point , sca.CharacterFont , character );
				}
				// Colours come from the series index. The outline is the fill darkened by 0.2, or
				// the model's outline colour when the fill is transparent.
				ps.fillColor = colorModel.getFillColor( i * columnModifier , 0 , 0.0 );
				if( ps.fillColor != Color.Transparent )
					ps.drawColor = MiscFunctions.DarkenColor( ps.fillColor , 0.2 );
				else
					ps.drawColor = colorModel.getOutlineColor( i * columnModifier , 0 , 0.0 );

				ps.Path = Path;
				ps.Caps = ( PCaps.All & ~PCaps.DDValue );
				ps.Chart = this.ChartCore.ChartType;
				ps.Layer = this;
				scene.Add( ps );

				// Moves to the next group key for the next series.
				iEnumerator.MoveNext();

				if( sca.ConnectWithLines && ps.points.Length > 1 )
				{
					Polyline polyline = new Polyline( ps.points );
					polyline.drawColor = ps.drawColor;
					polyline.fillColor = ps.fillColor;
					polyline.splineTension = sca.LineAppearance.SplineTension;
					polyline.lineStyle.DrawStyle = sca.LineAppearance.DrawStyle;
					polyline.PE.StrokeWidth = sca.LineAppearance.Thickness;
					polyline.Path = this.Path;
					scene.Add( polyline );
				}

				// Adds every visible chart-text item whose Row equals a plotted point's row,
				// placing it at that point.
				for( int ix = 0; ix < ps.points.Length; ++ix )
					for( int j = 0; j < sca.ChartText.Count; j++ )
						if( ps.points[ ix ] != null && ps.points[ ix ].Row == sca.ChartText[ j ].Row )
							if( sca.ChartText[ j ].Visible )
								this.putText( ps.points[ ix ] , scene , sca.ChartText[ j ] );
			}
		}
		#endregion FillSceneGraph

        #region FillSceneGraph1
		/// <summary>
		/// Fills the scene without using the axis objects. It computes its own X and Y limits with
		/// a 5% margin and maps each row onto outerBounds with Axis.dataToPointLinearPlane.
		/// </summary>
		public void FillSceneGraph1( SceneGraph scene )
		{
			base.FillSceneGraph( scene );

			ScatterChartAppearance sca = (ScatterChartAppearance) GetAppearance();

			int columnNumberX = sca.ColumnX;
			int columnNumberY = sca.ColumnY;

#region Scatter Demo Data Settings
			if( data is ChartDemoData )
			{
				columnNumberX = DefaultConstants.D_ScatterChartColumnX;
				columnNumberY = DefaultConstants.D_ScatterChartColumnY;
			}
			else if( data is IChartDataFilter )
			{
				IChartDataFilter cdf = (IChartDataFilter) data;
				columnNumberX = cdf.GetFilteredColumnNumber( sca.ColumnX );
				columnNumberY = cdf.GetFilteredColumnNumber( sca.ColumnY );
				if( columnNumberX == -1 || columnNumberY == -1 )
				{
					columnNumberX = 0;
					columnNumberY = 1;
				}
			}
#endregion Scatter Demo Data Settings

			double x1 = this.data.GetDataMinColumn( columnNumberX );
			double x2 = this.data.GetDataMaxColumn( columnNumberX );

			// A zero span widens the maximum by 0.1. Because the margin comes from the zero diff,
			// it adds nothing, so a constant X of 4 spans 4 to 4.1.
			double diff = Math.Abs( x2 - x1 );
			if( diff == 0.0 )
				x2 = x1 + 0.1;

			const double xMargin = 5;

			double marginSpace = diff * xMargin / 100.0;

			x2 += marginSpace;
			x1 -= marginSpace;

			double y1 = data.GetDataMinColumn( columnNumberY );
			double y2 = data.GetDataMaxColumn( columnNumberY );

			diff = Math.Abs( y2 - y1 );
			if( diff == 0.0 )
				y2 = y1 + 0.1;

			const double yMargin = 5;

			marginSpace = diff * yMargin / 100.0;
			y2 += marginSpace;
			y1 -= marginSpace;

			Point UpperLeftCorner = outerBounds.Location;
			Point LowerRightCorner = new Point( outerBounds.Right , outerBounds.Bottom );

			int numOfDataPoints = data.GetRowCount();
			int vunused = data.GetColumnCount();

			PointSet ps = null;
			DataPoint[] point = null;

			if( sca.UseGroupByColumn == true )
				seriesCount = CreateSeriesHashtable( sca );
			else
				seriesCount = 1;

			this.seriesLabels = new string[ seriesCount ];
			
			if( seriesCount == 1 )
				seriesCount = 1;

			IEnumerator iEnumerator = map.Keys.GetEnumerator();
			iEnumerator.Reset();
			iEnumerator.MoveNext();

			object currentVal = data.GetColumnLabel( columnNumberY );
			object seriesName = "";
			int columnModifier = 1;

			for( int i = 0; i < seriesCount; ++i )
			{
				if( sca.UseGroupByColumn == true )
				{
					seriesName = iEnumerator.Current.ToString();
					point = new DataPoint[ (int) map[ seriesName ] ];
				}
				else
				{
					seriesName = currentVal;
					point = new DataPoint[ numOfDataPoints ];
				}

				int pointCount = 0;

				for( int j = 0; j < numOfDataPoints; ++j )
				{
					if(sca.UseGroupByColumn == true )
					{
						IChartDataFilter cdf = (IChartDataFilter) data;
						IChartData cd = cdf.GetRawData();
						currentVal = cd.GetStringValue( j , sca.GroupByColumn ).ToString();
						if( ( (string) currentVal ).Length == 0 )
							currentVal = "_empty";
					}
					// Unlike FillSceneGraph, no visibility or null filtering is done here; every
					// row in the series is plotted.
					if( ( sca.UseGroupByColumn == true && ( (string)currentVal ).Equals( (string) seriesName ) ) || !sca.UseGroupByColumn )
					{
						
						point[ pointCount ] = new DataPoint( Axis.dataToPointLinearPlane( x1 , x2 , y1 , y2 , UpperLeftCorner , LowerRightCorner , data.GetValue( j , columnNumberX ) , data.GetValue( j , columnNumberY ) ) );
						point[ pointCount ].Row = j;
						point[ pointCount ].Column = columnNumberX;
						point[ pointCount ].Caps = PCaps.All & ~PCaps.DDValue;
						point[ pointCount ].Chart = this.ChartCore.ChartType;
						point[ pointCount ].Layer = this;
						point[ pointCount ].Value = new object[] { data.GetValue( j , columnNumberX ) , data.GetValue( j , columnNumberY ) };
						++pointCount;
					}
				}

				// With grouping, the label is "Series #" plus the key, so key "A" gives "Series
				// #A".
				if( sca.UseGroupByColumn == true )
					seriesName = "Series #" + seriesName;
					
				this.seriesLabels[ i ] = seriesName.ToString();

				
				// Here symbols are used unless Icon is None; only None switches to character mode.
				if( sca.Icon != SymbolIcon.None )
				{
					SymbolIcon icon = GetSeriesSymbolIcon( i , sca );

					SymbolIconSize iconSize = sca.IconSize;
					if( sca.IconSize == SymbolIconSize.Auto )
					{
						if( numOfDataPoints < ScatterLayer.SmallIconPointCount )
							iconSize = SymbolIconSize.Small;
						else if( numOfDataPoints < ScatterLayer.MediumIconPointCount)
							iconSize = SymbolIconSize.Medium;
						else
							iconSize = SymbolIconSize.Large;
					}

					ps = new PointSet( point , icon , iconSize );
				}
				else
				{
					char character = GetSeriesCharacter( i , sca.Character );
					SizeF size = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels( character.ToString() , sca.CharacterFont );
					for( int z = 0; z < point.Length; ++z )
					{
						point[ z ].point.X -= (int) size.Width / 2;
						point[ z ].point.Y -= (int) size.Height / 2;
					}
					ps = new PointSet( point , sca.CharacterFont , character );
				}
				ps.fillColor = colorModel.getFillColor( i * columnModifier , 0 , 0.0 );
				if( ps.fillColor != Color.Transparent )
					ps.drawColor = MiscFunctions.DarkenColor( ps.fillColor , 0.2 );
				else
					ps.drawColor = colorModel.getOutlineColor( i * columnModifier , 0 , 0.0 );

				ps.Path = this.Path;
				ps.Caps = ( PCaps.All & ~PCaps.DDValue );
				ps.Chart = this.ChartCore.ChartType;
				ps.Layer = this;
				scene.Add( ps );

				iEnumerator.MoveNext();

				if( sca.ConnectWithLines && ps.points.Length > 1 )
				{
					Polyline polyline = new Polyline( ps.points );
					polyline.drawColor = ps.drawColor;
					polyline.fillColor = ps.fillColor;
					polyline.splineTension = sca.LineAppearance.SplineTension;
					polyline.lineStyle.DrawStyle = sca.LineAppearance.DrawStyle;
					polyline.PE.StrokeWidth = sca.LineAppearance.Thickness;
					polyline.Path = this.Path;
					scene.Add( polyline );
				}

				for( int ix = 0; ix < ps.points.Length; ++ix )
					for( int j = 0; j < sca.ChartText.Count; j++ )
						if( ps.points[ ix ].Row == sca.ChartText[ j ].Row )
							if( sca.ChartText[ j ].Visible )
								this.putText( ps.points[ ix ] , scene , sca.ChartText[ j ] );
			}
		}
        #endregion FillSceneGraph1

		#region putText

		/// <summary>
		/// Publishes the point's X and Y values into the environment first, then lets
		/// replaceKeywords expand the format string. The text is placed at the point using the
		/// appearance's font, colour and alignment.
		/// </summary>
		private void putText( DataPoint b1  , SceneGraph scene , Infragistics.UltraChart.Resources.Appearance.ChartTextAppearance chartTextAppearance )
		{
			string s1 = chartTextAppearance.ItemFormatString;
			
			s1 = DrawScatterSpecificToolTips( s1 , b1.Value );
			string text = Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords( s1 );

			SizeF size = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels( text , chartTextAppearance.ChartTextFont );
			int tWidth = (int) size.Width;
			int tHeight = (int) size.Height;

			LabelStyle style = new LabelStyle();
			style.Font = chartTextAppearance.ChartTextFont;
			style.FontColor = chartTextAppearance.FontColor;
			style.VerticalAlign = chartTextAppearance.VerticalAlign;
			style.HorizontalAlign = chartTextAppearance.HorizontalAlign;

			Infragistics.UltraChart.Core.Primitives.Text text1 = new Infragistics.UltraChart.Core.Primitives.Text( b1.point , text , style );

			scene.Add( text1 );
		}

		/// <summary>
		/// Must run before replaceKeywords reads the environment. The generic data value is set to
		/// X, and the format string is returned unchanged.
		/// </summary>
		private string DrawScatterSpecificToolTips( string toolTipFormatString , object vals )
		{
			object[] values = (object[]) vals;
			ChartCore.Environment[ Infragistics.UltraChart.Resources.DefaultConstants.ENV_DATA_VALUE_X ] = values[ 0 ];
			ChartCore.Environment[ Infragistics.UltraChart.Resources.DefaultConstants.ENV_DATA_VALUE_Y ] = values[ 1 ];

			ChartCore.Environment[ Infragistics.UltraChart.Resources.DefaultConstants.ENV_DATA_VALUE ] = values[ 0 ];
			return toolTipFormatString;
		}
		#endregion putText

		#region CreateSeriesHashtable

		/// <summary>
		/// Counts rows per group key; a null value becomes "_null" and an empty one "_empty". It
		/// returns the number of distinct keys, so keys A, B, A give {A:2, B:1} and return 2.
		/// </summary>
		protected int CreateSeriesHashtable( ScatterChartAppearance scatterApp )
		{
			map.Clear();
			for( int i = 0; i < data.GetRowCount(); ++i )
			{
				IChartDataFilter cdf = (IChartDataFilter) data;
				IChartData cd = cdf.GetRawData();
				string s = cd.GetStringValue(i, scatterApp.GroupByColumn).ToString();
				if( s == null )
					s = "_null";
				else if( s.Length == 0 )
					s = "_empty";
				if( map.ContainsKey( s ) )
					map[ s ] = (int) map[ s ] + 1;
				else
					map.Add( s , 1 );
			}
			return map.Count;
		}
		#endregion CreateSeriesHashtable

		#region GetSeriesSymbolIcon
		/// <summary>
		/// In Random mode, consecutive series get consecutive icons from the random start, wrapping
		/// modulo symbolIconCount and shifted by firstIcon. Otherwise every series uses the
		/// configured icon.
		/// </summary>
		public SymbolIcon GetSeriesSymbolIcon( int seriesNumber , ScatterChartAppearance scatterApp )
		{
			if( scatterApp.Icon == SymbolIcon.Random )
			{
				int iconVal = ( ( (int) randomStartIcon ) + seriesNumber ) % this.symbolIconCount;
				iconVal += (int) firstIcon;
				return (SymbolIcon) iconVal;
			}
			else
				return scatterApp.Icon;
		}
		#endregion GetSeriesSymbolIcon

		#region GetSeriesCharacter
		/// <summary>
		/// Adds the series index to the character code, so 'A' with series 2 gives 'C'. A negative
		/// index makes Convert.ToUInt16 throw.
		/// </summary>
		public char GetSeriesCharacter( int series , char character )
		{
			ushort num = (ushort) ( Convert.ToUInt16( character ) + Convert.ToUInt16( series ) );
			return Convert.ToChar( num );
		}
		#endregion GetSeriesCharacter

		#region Get Series Identification Methods

		/// <summary>
		/// Reflects the most recent fill pass.
		/// </summary>
		public int GetSeriesCount()
		{
			return this.seriesCount;
		}

		public object GetSeriesLabel( int index )
		{
			// The index must be below the series count from the last fill; before any fill the
			// array is null.
			return this.seriesLabels[ index ];
		}

		public object[] GetSeriesLabels()
		{
			return this.seriesLabels;
		}

        #endregion
    }
}
