#region Using directives

using System;
using System.Drawing;
using System.Text;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;

#endregion

namespace Infragistics.UltraChart.Core.Layers {
	/// <summary>
	/// <para>
	/// LegendLayer is responsible for emitting primitives which will
	/// draw a legend.  You have a few options with legend layers and
	/// its the job of LegendLayer and its extended classes to implement
	/// the most useful ones.  One will let you draw a serie with an
	/// icon, color, and label.  One will draw just icons for a common
	/// label, etc.
	/// </para>
	/// </summary>
	public class IconLegendLayer : LegendLayer 
	{
		public IconLegendLayer( Resources.IChartComponent component, ChartCore core ) : base( component, core ){}

		/// <summary>
		/// Draws the legend within the FillSceneGraph call.
		/// </summary>
		public override void FillSceneGraph( SceneGraph scene )
		{
			// The base call comes before the guard, so whatever the base emits is added even when
			// no chart, color model or data is set.
			base.FillSceneGraph( scene );

			//Check the assumptions made.
			if( chart == null || colorModel == null || data == null )
				return;

			//Split the chart layer to peform the correct drawing op.
			if( chart is ScatterLayer )
			{
				// The first matching type wins, so a layer that passes more than one test takes
				// the earliest branch. Any other layer type adds nothing here.
				FillSceneGraphScatter( scene );
			}
			else if( chart is BubbleLayer )
			{
				FillSceneGraphBubble( scene );
			}
			else if( chart is HeatMapLayer )
			{
				FillSceneGraphHeatMap( scene, false );
			}
			else if( chart is Heatmap3DLayer )
			{
				FillSceneGraphHeatMap( scene, true );
			}
		}
		
		
		#region Scatter Chart Specific Logic

		/// <summary>
		/// Builds the legend for a scatter chart using icons.
		/// </summary>
		protected void FillSceneGraphScatter( SceneGraph scene )
		{
			//Get the simple variable names.
			ScatterLayer sLayer						= (ScatterLayer)chart;
			ScatterChartAppearance sAppearance		= (ScatterChartAppearance)sLayer.GetAppearance();
			LegendAppearance lAppearance			= (LegendAppearance)GetAppearance();
			SymbolIcon si;
			SymbolIconSize icnSize					= sAppearance.IconSize;
			int seriesCount							= sLayer.GetSeriesCount();

			// Also keeps the division by seriesCount below from dividing by zero.
			if( seriesCount <= 0 )
				return;

			//Get a size for the icon
			if( icnSize == SymbolIconSize.Auto )
			{
				// Auto size: 1 to 4 series give Large, 5 to 9 Medium, and 10 or more Small.
				if( seriesCount < 5 )
					icnSize = SymbolIconSize.Large;
				else if( seriesCount < 10 )
					icnSize = SymbolIconSize.Medium;
				else
					icnSize = SymbolIconSize.Small;
			}

			//Determine the minimum and maximum size of the icons.
			Rectangle rect = GetInnerDrawRect();
			if( rect.Width <= 0 || rect.Height <= 0 )
				return;

			//Determine the maximum font size for the labels and figure out how big the entire width of a legend item is.
			int iconBuffer		= 10;
			int itemWidth		= 100-iconBuffer;
			int iconSize		= (int)icnSize;
			int itemCountWidth	= (itemWidth * rect.Width / 100);
			int countPerCol		= rect.Height / seriesCount;

			SizeF szString		= Platform.GetStringSizePixels( "Test String", lAppearance.Font );
			SizeF szDot			= Platform.GetStringSizePixels( "T", lAppearance.Font );

			int itemHeight		= (int)szString.Height;
			int labelWidth		= Platform.GetStringArrayAverageSizePixels( sLayer.GetSeriesLabels(), lAppearance.Font, 80 );
			
			// The icon cell follows the label text height; icnSize is still what Symbol receives.
			iconSize			= itemHeight;
			int offset			= iconSize;
			// The row pitch is 1.5 times the text height, e.g. 14 px text gives 21 px rows.
			itemHeight		   += itemHeight / 2;

			int offsetX		= ( iconSize * 3 );
			int x			= 0;
			int y			= 0;

			//Use the color model tricks so that we're sure that colors
			//are used consistantly between two layers which are created
			//using the same style.
			int colorModelMult = 1;

			string strPlotNote = SR.GetString("SR_27");

			//Loop through and draw the icons.
			for( int i=0; i<seriesCount; i++ )
			{
				//Check to see if we need to create a new column.
				if( itemHeight * y + itemHeight > rect.Height )
				{
					x += labelWidth + iconSize + offsetX;
					// When another column would not fit, the remaining series are not listed. A
					// note goes in the bottom-right corner and the method stops.
					if( x + labelWidth > rect.Width )
					{
						Font fontNote		= new Font( FontFamily.GenericSansSerif, 7f );
						SizeF sizeNote		= Platform.GetStringSizePixels( strPlotNote, fontNote );
						Text textNote		= new Text( new Point( rect.Right - (int)sizeNote.Width, rect.Bottom - (int)sizeNote.Height + 5 ), strPlotNote );
						textNote.GetLabelStyle().Font		= fontNote;
						textNote.Path						= Path;
						scene.Add( textNote );
						return;
					}
					y = 0;
				}

				//Draw the icon
				if( sAppearance.Icon == SymbolIcon.Character )
				{
					char chrIcon		= sLayer.GetSeriesCharacter( i, sAppearance.Character );
					Text symbolChar		= new Text( new Point( rect.X + x, rect.Y + itemHeight * y ), chrIcon.ToString() );
					Font charFont		= new Font( sAppearance.CharacterFont.FontFamily, sAppearance.CharacterFont.SizeInPoints, sAppearance.CharacterFont.Style );
					symbolChar.GetLabelStyle().Font	= charFont;
					Color drawColor		= colorModel.getFillColor( i*colorModelMult, 0, 0 );
					// A transparent fill falls back to black so the character stays visible.
					if( drawColor == Color.Transparent )
						symbolChar.GetLabelStyle().FontColor	= Color.Black;
					else
						symbolChar.GetLabelStyle().FontColor	= drawColor;
					symbolChar.GetLabelStyle().VerticalAlign	= System.Drawing.StringAlignment.Near;
					symbolChar.GetLabelStyle().HorizontalAlign	= System.Drawing.StringAlignment.Near;
					symbolChar.Path		= Path;
					scene.Add( symbolChar );
				}
				else
				{
					si					= sLayer.GetSeriesSymbolIcon( i, sAppearance );
					// The symbol is centred in the icon cell, so its position is offset by half
					// the cell.
					Symbol symbol		= new Symbol( new Point( rect.X + x + iconSize/2, rect.Y + itemHeight * y + offset/2 ), si, icnSize );
					symbol.fillColor	= colorModel.getFillColor( i*colorModelMult, 0, 0 );
					// A transparent fill gets a black outline; otherwise the outline is the fill
					// darkened by 0.2.
					if( symbol.fillColor == Color.Transparent )
						symbol.drawColor = Color.Black;
					else
						symbol.drawColor	= MiscFunctions.DarkenColor( symbol.fillColor, 0.2 );
					symbol.Path			= Path;
					scene.Add( symbol );
				}

				//Add the label so that the user has a nice idea what they are looking at.
				string strText		= sLayer.GetSeriesLabel( i ).ToString();
				Rectangle rectText	= new Rectangle( rect.X + x + iconSize, rect.Y + itemHeight * y, rect.Width - (int)szDot.Width, rect.Height );
				Text t				= new Text( rectText, strText, new LabelStyle() );
				t.labelStyle		= new LabelStyle();
				t.labelStyle.Font	= lAppearance.Font;
				t.labelStyle.FontColor= lAppearance.FontColor;
				t.labelStyle.HorizontalAlign = System.Drawing.StringAlignment.Near;
				t.labelStyle.VerticalAlign = System.Drawing.StringAlignment.Near;
				t.Path				= Path;
				scene.Add( t );

				y++;
			}
		}

		#endregion //Scatter Chart Specific Logic

		#region Bubble Chart Specific Logic

		/// <summary>
		/// Builds the legend for a bubble chart using icons.
		/// </summary>
		protected void FillSceneGraphBubble( SceneGraph scene )
		{
			//Get the simple variable names.
			BubbleLayer bLayer					= (BubbleLayer)chart;
			BubbleChartAppearance bAppearance	= (BubbleChartAppearance)bLayer.GetAppearance();
			LegendAppearance lAppearance		= (LegendAppearance)GetAppearance();

			//Determine the minimum and maximum size of the icons.
			Rectangle rect = GetInnerDrawRect();
			
			if( rect.Width <= 0 || rect.Height <= 0 )
				return;

			Ellipse ellipse;
			LabelStyle ls				= new LabelStyle();
			ls.FontColor				= lAppearance.FontColor;
			ls.Font						= DefaultConstants.D_LabelFont;
			int xColumn					= bAppearance.ColumnX;
			int yColumn					= bAppearance.ColumnY;
			int zColumn					= bAppearance.ColumnZ;

			// Demo data always uses columns 0, 1 and 2. Filtered data maps the configured columns
			// and falls back to 0, 1 and 2 if any of them maps to -1.
			if( GetData() is ChartDemoData ){
				xColumn					= 0;
				yColumn					= 1;
				zColumn					= 2;
			}else if( data is IChartDataFilter ){
				IChartDataFilter filter	= (IChartDataFilter)data;
				xColumn					= filter.GetFilteredColumnNumber( xColumn );
				yColumn					= filter.GetFilteredColumnNumber( yColumn );
				zColumn					= filter.GetFilteredColumnNumber( zColumn );
				if( xColumn == -1 || yColumn == -1 || zColumn == -1 ){
					xColumn				= 0;
					yColumn				= 1;
					zColumn				= 2;
				}
			}

			// The legend range comes from the z column only.
			double min					= data.GetDataMinColumn( zColumn );
			double max					= data.GetDataMaxColumn( zColumn );

			if( lAppearance.Location == LegendLocation.Left || lAppearance.Location == LegendLocation.Right )
			{
				// The largest radius is 10% of the height, capped so the bubble fits the width
				// inside the buffers. With a height of 300, a width of 50 and a boundsBuffer of 5,
				// the result is min(30, 20) = 20.
				int maxRadius			= (int)(rect.Height * 0.1);
				if( maxRadius > ( rect.Width - boundsBuffer - boundsBuffer )/2 )
					maxRadius			= ( rect.Width - boundsBuffer - boundsBuffer ) / 2;
				// Keeps the largest radius for placing the labels after the loop shrinks
				// maxRadius.
				int curRadius			= maxRadius;

				double scale			= .2;
				int buf					= boundsBuffer;

				Point p					= new Point( rect.X + maxRadius + boundsBuffer, rect.Bottom - maxRadius - boundsBuffer );
				Point line				= new Point( p.X, p.Y );

				//Keep drawing the ellipses until we go beyond the vertical bounds.
				while( p.Y > rect.Y + maxRadius + boundsBuffer )
				{
					ellipse				= new Ellipse( p, maxRadius );
					ellipse.drawColor	= colorModel.getOutlineColor( 0,0,0 );
					ellipse.fillColor	= colorModel.getFillColor( 0,0,0 );
					ellipse.Path		= Path;
					scene.Add( ellipse );

					// Each step moves up by the old radius plus the new radius plus buf, so
					// neighbouring bubbles are separated by buf. The radius shrinks by 20% with
					// truncation, e.g. 30, 24, 20, 16. Below 5 the truncated shrink is 0, so from
					// then on only the bounds test ends the loop.
					p.Y			   -= maxRadius;
					maxRadius		-= (int)( maxRadius * scale );
					p.Y			   -= maxRadius;
					p.Y				-= buf;

					//If we are getting too small, get out.
					if( maxRadius < 2 )
						break;
				}

				//Add some nice lines and labels.
				Point pText			= new Point( p.X, p.Y + maxRadius + maxRadius + boundsBuffer );
				ls.HorizontalAlign	= StringAlignment.Center;
				ls.VerticalAlign	= StringAlignment.Center;
				// Places the labels midway between the largest bubble's right side plus iconBuffer
				// and the right edge. The max label sits level with the largest bubble.
				pText.X			   += iconBuffer + curRadius;
				pText.X				+= ( rect.Right - pText.X ) / 2;
				line.X				= pText.X;
			
				Text tMin			= new Text( pText, min.ToString( "0.00" ), ls );
				Text tMax			= new Text( line, max.ToString( "0.00" ), ls );

				tMin.Path			= tMax.Path							= Path;

				scene.Add( tMin );
				scene.Add( tMax );

				SizeF stringSize	= Platform.GetStringSizePixels( "Top Label", ls.Font );
				LineStyle ls2		= new LineStyle();
				ls2.EndStyle		= LineCapStyle.ArrowAnchor;
				pText.Y			   += (int)stringSize.Height + 2;
				line.Y				-= (int)stringSize.Height - 2;
				Line endLine		= new Line( pText, line, ls2 );
				endLine.PE.StrokeWidth= 5;
				endLine.Path		= Path;
				scene.Add( endLine );
			}
			else
			{
				// Horizontal layout: the radius leaves iconBuffer below for the labels. Bubbles
				// march left from the top-right corner with a gap of five boundsBuffers.
				int maxRadius			= ( rect.Height - boundsBuffer - boundsBuffer - iconBuffer ) / 2;

				if( maxRadius > ( rect.Width - boundsBuffer - boundsBuffer )/2 )
					maxRadius			= ( rect.Width - boundsBuffer - boundsBuffer ) / 2;
				int curRadius			= maxRadius;

				double scale			= .2;
				int buf					= boundsBuffer * 5;

				Point p					= new Point( rect.Right - maxRadius - boundsBuffer, rect.Top + maxRadius + boundsBuffer );
				Point line				= new Point( p.X, p.Y );

				//Keep drawing the ellipses until we go beyond the vertical bounds.
				while( p.X > rect.X + maxRadius + boundsBuffer )
				{
					ellipse				= new Ellipse( p, maxRadius );
					ellipse.drawColor	= colorModel.getOutlineColor( 0,0,0 );
					ellipse.fillColor	= colorModel.getFillColor( 0,0,0 );
					ellipse.Path		= Path;
					scene.Add( ellipse );

					p.X			   -= maxRadius;
					maxRadius		-= (int)( maxRadius * scale );
					p.X			   -= maxRadius;
					p.X				-= buf;

					//If we are getting too small, get out.
					if( maxRadius < 2 )
						break;
				}

				//Add some nice lines and labels.
				Point pText			= new Point( p.X + maxRadius + maxRadius + boundsBuffer + buf, p.Y );
				ls.HorizontalAlign	= StringAlignment.Center;
				ls.VerticalAlign	= StringAlignment.Center;
				pText.Y			   += iconBuffer + curRadius;
				pText.Y				+= ( rect.Bottom - pText.Y ) / 2;
				line.Y				= pText.Y;

				string strMinLabel	= min.ToString( "0.00" );
				string strMaxLabel	= max.ToString( "0.00" );
				Text tMin			= new Text( pText, strMinLabel, ls );
				Text tMax			= new Text( line, strMaxLabel, ls );

				tMin.Path			= tMax.Path							= Path;

				scene.Add( tMin );
				scene.Add( tMax );

				LineStyle ls2		= new LineStyle();
				ls2.EndStyle		= LineCapStyle.ArrowAnchor;
				SizeF stringSize	= Platform.GetStringSizePixels( strMinLabel, ls.Font );
				pText.X			   += (int)stringSize.Width + 2;
				stringSize			= Platform.GetStringSizePixels( strMaxLabel, ls.Font );
				line.X				-= (int)stringSize.Width - 2;
				Line endLine		= new Line( pText, line, ls2 );
				endLine.PE.StrokeWidth= 5;
				endLine.Path		= Path;
				scene.Add( endLine );
			}
		}

		#endregion //Bubble Chart Specific Logic

		#region Heat Map Specific Logic

		/// <summary>
		/// Builds the legend for a heat map chart using up to three cells.
		/// </summary>
		protected void FillSceneGraphHeatMap( SceneGraph scene, bool is3D )
		{
			//Get the simple variable names.
			Heatmap3DLayer hm3Layer;
			HeatMapLayer hmLayer;
			// is3D must match the chart's actual type, or the cast throws.
			if (is3D)
			{
				hm3Layer = (Heatmap3DLayer)chart;
				HeatMapChartAppearance hmAppearance = (HeatMapChartAppearance)hm3Layer.GetAppearance();
			}
			else
			{
				hmLayer = (HeatMapLayer)chart;
				HeatMapChartAppearance hmAppearance = (HeatMapChartAppearance)hmLayer.GetAppearance();
			}

			LegendAppearance lAppearance		= (LegendAppearance)GetAppearance();

			//Determine the minimum and maximum size of the icons.
			Rectangle rect = GetInnerDrawRect();
			
			if( rect.Width <= 0 || rect.Height <= 0 )
				return;

			Box box									= null;
			Text minText							= null;
			Text middleText							= null;
			Text maxText							= null;

			//Get the min/max numbers and determine the colors.
			double dataMin							= data.GetDataMin();
			double dataMax							= data.GetDataMax();
			// The middle label is the midpoint, e.g. min 10 and max 30 give 20.
			double middle							= ( dataMax + dataMin ) / 2;
			Color minColor							= colorModel.getFillColor( 0, 0, 0 );
			// The max color is sampled at the last row and column with dataMax, and the min color
			// at 0, 0, 0.
			Color maxColor							= colorModel.getFillColor( data.GetRowCount() - 1, data.GetColumnCount() - 1, dataMax );

			//Figure out the text bounds.
			LabelStyle ls = new LabelStyle();
			ls.HorizontalAlign	= StringAlignment.Center;
			ls.VerticalAlign	= StringAlignment.Center;
			ls.Font				= lAppearance.Font;
			ls.FontColor		= lAppearance.FontColor;
			// The height of the min value's text is reused for all three labels.
			SizeF szMin			= Platform.GetStringSizePixels( dataMin.ToString(), ls.Font );

			//Vertical legend - we need horizontal cells with labels across the top.
			if( lAppearance.Location    == LegendLocation.Left  ||
				lAppearance.Location == LegendLocation.Right )
			{
				//Create a legend box
				box								= new Box( rect );
				box.PE.FillGradientStyle		= GradientStyle.Vertical;
				// the 3D heat map's value axis goes up: its maximum is at the top
				box.PE.Fill						= is3D ? maxColor : minColor;
				box.PE.FillStopColor			= is3D ? minColor : maxColor;

                Rectangle rectText				= new Rectangle( rect.Left, rect.Top + boundsBuffer, rect.Width, (int)szMin.Height );
                // "#.00" drops the leading zero, e.g. 0.5 gives ".50" and 0 gives ".00".
                minText = new Text(rectText, (is3D ? dataMax : dataMin).ToString("#.00"), ls);

                rectText = new Rectangle(rect.Left, rect.Top - boundsBuffer + rect.Height / 2, rect.Width, (int)szMin.Height);
                middleText = new Text(rectText, middle.ToString("#.00"), ls);

                rectText = new Rectangle(rect.Left, rect.Bottom - boundsBuffer - (int)szMin.Height, rect.Width, (int)szMin.Height);
                maxText = new Text(rectText, (is3D ? dataMin : dataMax).ToString("#.00"), ls);
			}
			else
			{
				box								= new Box( rect );
				box.PE.FillGradientStyle		= GradientStyle.Horizontal;
				box.PE.Fill						= minColor;
				box.PE.FillStopColor			= maxColor;

                // Labels are rotated here, so each label rectangle is as wide as the text height.
                ls.Orientation = TextOrientation.VerticalLeftFacing;

                Rectangle rectText = new Rectangle(rect.Left, rect.Top, (int)szMin.Height, rect.Height);
                // "#0.0#" keeps one to two decimals, e.g. 0.5 gives "0.5" and 1.234 gives "1.23".
                minText = new Text(rectText, dataMin.ToString("#0.0#"), ls);

                rectText = new Rectangle(rect.Left + rect.Width / 2 - boundsBuffer, rect.Top, (int)szMin.Height, rect.Height);
                middleText = new Text(rectText, middle.ToString("#0.0#"), ls);

                rectText = new Rectangle(rect.Right - (int)szMin.Height - boundsBuffer, rect.Top, (int)szMin.Height, rect.Height);
                maxText = new Text(rectText, dataMax.ToString("#0.0#"), ls);
			}

			box.Path		= minText.Path		= maxText.Path		= middleText.Path		= Path;

			scene.Add( box );
			scene.Add( minText );
			scene.Add( middleText );
			scene.Add( maxText );
		}

		#endregion //Heat Map Specific Logic
	}
}
