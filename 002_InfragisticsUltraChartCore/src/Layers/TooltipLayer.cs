namespace Infragistics.UltraChart.Core.Layers // ChartCore\Layers
{
	using System;
	using System.Collections;
	using System.Drawing;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Shared.Events;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Resources.Appearance;


	/// <summary>
	/// TooltipLayer draws a tooltip
	/// </summary>
	public class TooltipLayer : Layer
	{
		#region Private Data

		/// <summary>
		/// Tooltip Buffer
		/// </summary>
		private int buffer = 5;

		/// <summary>
		/// The current tooltip text
		/// </summary>
		private string tooltiptext = string.Empty;

		#endregion Private Data

		#region Constructor

		/// <summary>
		/// Constructor for TooltipLayer
		/// </summary>
		/// <param name="component">The chart component</param>
		/// <param name="core">The chart Core</param>
		public TooltipLayer( IChartComponent component, ChartCore core ) : base( component, core )
		{
			// These checks run after the base constructor has already received the arguments.
			if ( component == null )
			{
				throw new System.ArgumentNullException( "component" );
			}

			if ( core == null )
			{
				throw new System.ArgumentNullException( "core" );
			}
		}
		#endregion Constructor

		#region Render Methods

		/// <summary>
		/// Returns the WinTooltipAppearance for the layer.
		/// </summary>
		public override Resources.Appearance.ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance( Resources.Appearance.ChartAppearanceTypes.Tooltip );
		}

		/// <summary>
		/// Given the text string, the tooltip will fill the SceneGraph
		/// with the necessary primitives (box & text).
		/// </summary>
		/// <param name="scene">The SceneGraph</param>
		/// <param name="text">The text for the tooltip</param>
		public void FillSceneGraph( SceneGraph scene, string text )
		{
			WinTooltipAppearance n = (WinTooltipAppearance)GetAppearance();

			// The box and the text share one rectangle at the origin, sized to the measured text
			// plus the buffer; the pixel sizes are truncated before the buffer is added. For
			// example, text measuring 42.7 x 13.2 gives a 47 x 18 box and 48 x 19 outer bounds.
			SizeF size = Platform.GetStringSizePixels( text, n.Font );

			int width = (int) (size.Width) + buffer;
			int height = (int) (size.Height) + buffer;
			Rectangle bounds = new Rectangle( 0, 0, width, height );

			outerBounds = bounds;

			// add 1 pixel to the bounds towards left and bottom
			// which is needed since GDI+ FillRectangle does not fill till the 
			// edge of the rectangle 
			// add this, otherwise the anti-aliased gradient edge would be seen
			outerBounds.Width += 1;
			outerBounds.Height += 1;

			LineStyle ls = new LineStyle();
			ls.DrawStyle = n.BorderStyle;
			Box b = new Box( bounds, ls );

			// Without a border the outline takes the back color at the alpha level
			if ( n.BorderThickness == 0 )
			{
				b.drawColor = Color.FromArgb( n.AlphaLevel, n.BackColor );
			}
			else
			{
				// borders will be shown for tooltips with the indicated BorderColor
				// and alpha level
				b.drawColor = Color.FromArgb( n.AlphaLevel, n.BorderColor );
			}

			b.fillColor = n.BackColor;
			b.PE.StrokeWidth = n.BorderThickness;

			// Use the appearance's paint element when one is set
			if ( n.PE != null )
			{
				// This is assigned after the stroke width on purpose. A paint element from the
				// appearance replaces the box's own one whole, along with the stroke width just
				// set on it.
				b.PE = n.PE;
			}

			scene.Add( b );

			LabelStyle pe = new LabelStyle();
			pe.Font = n.Font;
			pe.FontColor = n.FontColor;
			pe.VerticalAlign = StringAlignment.Center;
			pe.HorizontalAlign = StringAlignment.Center;
			Text t = new Text( bounds, text, pe );
			scene.Add( t );

			// This is stored only after both primitives are added, so Text always matches the last
			// string drawn.
			tooltiptext = text;
		}

		/// <summary>
		/// Returns the tooltip format string prepared for the given chart type
		/// and the primitive under observation.
		/// </summary>
		/// <param name="currentChart">The current chart type</param>
		/// <param name="primitiveUnderObservation">The primitive under which the mouse is hovering</param>
		/// <returns>The format string, or an empty string if no tooltip is displayed.</returns>
		private string GetTooltipFormat( ChartType currentChart, Primitive primitiveUnderObservation )
		{
			WinTooltipAppearance n = (WinTooltipAppearance)GetAppearance();

			// A display of Never, a null format and an empty format all give an empty result, and
			// the caller then draws no tooltip.
			if ( n.Display == TooltipDisplay.Never || n.FormatString == null )
			{
				return string.Empty;
			}

			if ( n.FormatString == string.Empty )
			{
				return string.Empty;
			}

			string format = n.FormatString;
			ChartDataEventArgs eventArgs;

			switch ( currentChart )
			{
				case ChartType.ScatterChart:
					format = DrawScatterSpecificToolTips( format, primitiveUnderObservation );
					break;

				case ChartType.PieChart:
				case ChartType.ChartWithPie:
					if ( format.IndexOf( "<DATA_VALUE" ) != -1 )
					{
						eventArgs = this.Core.GetChartInfoFromPrimitive( primitiveUnderObservation );
						// Only a primitive whose Row equals the data's row count gets the joined
						// value list. Every other wedge keeps the format unchanged.
						if ( eventArgs != null && primitiveUnderObservation.Row == this.Core.GetChartLayer().GetData().GetRowCount() )
						{
							format = DoMultiValueLabellingForPieChartsToolTips( format, primitiveUnderObservation );
						}
					}
					break;

				case ChartType.PieChart3D:
					// This branch is the same as the 2D pie case;
					// DoMultiValueLabellingForPieChartsToolTips picks the 3D layer from the chart
					// type.
					if ( format.IndexOf( "<DATA_VALUE" ) != -1 )
					{
						eventArgs = this.Core.GetChartInfoFromPrimitive( primitiveUnderObservation );
						if ( eventArgs != null && primitiveUnderObservation.Row == this.Core.GetChartLayer().GetData().GetRowCount() )
						{
							format = DoMultiValueLabellingForPieChartsToolTips( format, primitiveUnderObservation );
						}
					}
					break;

				case ChartType.AreaChart:
				case ChartType.StackAreaChart:
					format = DrawAreaSpecificToolTips( format, primitiveUnderObservation );
					break;

				case ChartType.AreaChart3D:
					format = DrawArea3DSpecificToolTips( format, primitiveUnderObservation );
					break;

				case ChartType.BubbleChart:
					format = DrawBubbleSpecificToolTips( format, primitiveUnderObservation );
					break;

				case ChartType.HeatMapChart:
					format = DrawHeatMapSpecificToolTips( format, primitiveUnderObservation );
					break;

				case ChartType.HeatMapChart3D:
					format = DrawHeatMap3DSpecificToolTips( format, primitiveUnderObservation );
					break;

				case ChartType.StackBarChart:
				case ChartType.StackColumnChart:
					format = DrawStackSpecificToolTips( format, primitiveUnderObservation );
					break;
			}

			// Chart types not listed above return the format unchanged and keep the environment
			// values set by the caller.
			return format;
		}

		/// <summary>
		/// Given the text string, the tooltip will fill the SceneGraph
		/// with the necessary primitives (box & text).
		/// </summary>
		/// <param name="scene">The SceneGraph</param>
		/// <param name="primitiveUnderObservation">The primitive under which the mouse is hovering</param>
		/// <remarks>
		/// Use this overload of the method FillSceneGraph if you want to give the ability to
		/// generate primitive specific tootips in the UI.
		/// Use the tooltip keyword <DATA_VALUE> to display the Primitive specific data
		/// point value.
		/// For a candlestick and openclose these keyword behave as following:-
		/// 	<DATA_VALUE_LO> - Displays Low Value.
		///     <DATA_VALUE_OPEN> - Displays Open Value.
		///		<DATA_VALUE_CLOSE> - Displays Close Value.
		///     <DATA_VALUE_HI> Displays High Value.
		/// This is in addition to the keywords specified in the FillSceneGraph(SceneGraph scene, string text) method.
		/// </remarks>
		public void FillSceneGraph( SceneGraph scene, Primitive primitiveUnderObservation )
		{
			string result = null;
			// Text is cleared first so that it reads empty when nothing is drawn, that is, when
			// the primitive yields no chart info or the format comes back empty.
			tooltiptext = string.Empty;

			ChartDataEventArgs eventArgs = this.Core.GetChartInfoFromPrimitive( primitiveUnderObservation );

			if ( eventArgs != null )
			{
				ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = eventArgs.RowLabel;
				ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = eventArgs.DataValue;
				ChartCore.Environment[DefaultConstants.ENV_DATA_ROW] = eventArgs.DataRow;
				ChartCore.Environment[DefaultConstants.ENV_DATA_COLUMN] = eventArgs.DataColumn;

				if ( this.Core.GetChartLayer() is PieLayer )
				{
					// When the chart layer is a PieLayer, the primitive must be a Wedge, and a
					// Wedge3D for a Pie3DLayer. Any other primitive makes these casts throw.
					ChartCore.Environment[DefaultConstants.ENV_PERCENT_VALUE] = ( (Wedge) primitiveUnderObservation ).Percent;
				}
				else if ( this.Core.GetChartLayer() is Pie3DLayer )
				{ 
					ChartCore.Environment[DefaultConstants.ENV_PERCENT_VALUE] = ( (Wedge3D) primitiveUnderObservation ).Percent;
				}
				

				ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = eventArgs.RowLabel;

				
				// The labels written above are overwritten here. Pie layers and swapped data use
				// the row label as the item and the column label as the series; all other charts
				// use the reverse.
				DataAppearance data = (DataAppearance) component.GetChartAppearance( Resources.Appearance.ChartAppearanceTypes.Data );
				if ( data.SwapRowsAndColumns || this.Core.GetChartLayer() is PieLayer || this.Core.GetChartLayer() is Pie3DLayer )
				{
					ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = eventArgs.RowLabel;
					ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = eventArgs.ColumnLabel;
				}
				else
				{
					ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = eventArgs.ColumnLabel;
					ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = eventArgs.RowLabel;
				}

				ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Internal;

				// after the item's values, so that the chart type's own values (scatter Y, ...) win
				result = GetTooltipFormat( ChartCore.ChartType, primitiveUnderObservation );
				if ( result.Length > 0 )
				{
					// Keywords are resolved against the values just put in ChartCore.Environment,
					// so every environment write must come before this call.
					FillSceneGraph( scene, LabelFormatter.replaceKeywords( result ) );
				}
			}
		}
		#endregion // Render Methods

		#region standard formtter spcific methods

		/// <summary>
		/// Returns the bounds in an outer radius boundary
		/// </summary>
		/// <returns>The outer bounds rectangle</returns>
		public override Rectangle GetOuterBounds()
		{
			// These are the bounds from the last FillSceneGraph that drew text, one pixel wider
			// and taller than the drawn box.
			return outerBounds;
		}

		#endregion

		#region Helper Methods for ToolTip Generation For Different Charts

		/// <summary>
		/// Method to handle tool tips for Stacked chart types.
		/// </summary>
		/// <param name="toolTipFormatString">The string defining the tool tip string.
		/// </param>
		/// <param name="primitiveUnderObservation">The primitive under observation.
		/// </param>
		private string DrawStackSpecificToolTips( string toolTipFormatString, Primitive primitiveUnderObservation )
		{
			// This overwrites the data value taken from the chart info with the stacked
			// primitive's own value.
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = primitiveUnderObservation.Value;
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_ACCUMULATED_ELEMENT] = primitiveUnderObservation.AccumulatedElementsValue;

			return toolTipFormatString;
		}

		/// <summary>
		/// Methods to handle tooltips for the HeatMap 3D charts.
		/// </summary>
		/// <param name="toolTipFormatString">The string defining the tool tip string.
		/// </param>
		/// <param name="primitiveUnderObservation">The primitive under observation.
		/// </param>
		private string DrawHeatMap3DSpecificToolTips( string toolTipFormatString, Primitive primitiveUnderObservation )
		{
			//Remove all datavalue related keyword
			object[] data = null;
			// Value must be an object array of at least four slots in the order inner right, outer
			// right, inner left, outer left. The tooltip's data value is the inner left slot.
			data = (object[]) primitiveUnderObservation.Value;

			int pos = 0;
			int pos2 = 0;
			string chk = string.Empty;	
	
			if ( data[0] == null )
			{
				// For a null slot, the keyword is cut out from its start up to the next '>', so
				// any format suffix inside the tag goes too. Replace then removes every identical
				// copy of it. The environment entry is not written in that case, so a value left
				// from an earlier tooltip stays there but is no longer shown.
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_INNERRIGHT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_INNERRIGHT] = data[0];
			}

			if ( data[1] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_OUTERRIGHT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_OUTERRIGHT] = data[1];
			}

			if ( data[2] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_INNERLEFT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_INNERLEFT] = data[2];
			}
			
			if ( data[3] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_OUTERLEFT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_OUTERLEFT] = data[3];
			}
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = data[2];

			return toolTipFormatString;
		}

		/// <summary>
		/// Methods to handle tooltips for the Scatter charts.
		/// </summary>
		/// <param name="toolTipFormatString">The string defining the tool tip string.
		/// </param>
		/// <param name="primitiveUnderObservation">The primitive under observation.
		/// </param>
		private string DrawScatterSpecificToolTips( string toolTipFormatString, Primitive primitiveUnderObservation )
		{
			object[] data = null;

			// Value must be an object array of X then Y. The tooltip's data value is Y.
			data = (object[]) primitiveUnderObservation.Value;
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_X] = data[0];
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_Y] = data[1];

			// Scatter Charts are a special case since they are always numeric axis and hence there
			// can never be a seriesstacking or group stacking going on.
			//given a data value can never be null.
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = data[1];

			return toolTipFormatString;
		}

		/// <summary>
		/// Methods to handle tooltips for the Bubble charts.
		/// </summary>
		/// <param name="toolTipFormatString">The string defining the tool tip string.
		/// </param>
		/// <param name="primitiveUnderObservation">The primitive under observation.
		/// </param>
		private string DrawBubbleSpecificToolTips( string toolTipFormatString, Primitive primitiveUnderObservation )
		{
			object[] data = null;
			// Value must be an object array of X, Y and radius in that order. The tooltip's data
			// value is the radius.
			data = (object[]) primitiveUnderObservation.Value;
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_X] = data[0];
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_RADIUS] = data[2];
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_Y] = data[1];
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = data[2];

			return toolTipFormatString;
		}

		/// <summary>
		/// Methods to handle tooltips for the Area charts.
		/// </summary>
		/// <param name="toolTipFormatString">The string defining the tool tip string.
		/// </param>
		/// <param name="primitiveUnderObservation">The primitive under observation.
		/// </param>
		private string DrawAreaSpecificToolTips( string toolTipFormatString, Primitive primitiveUnderObservation )
		{
			//Remove all datavalue related keyword
			object[] data = null;

			// Unlike the other helpers, a Value that is not an object array leaves the format and
			// the environment untouched instead of throwing.
			data = primitiveUnderObservation.Value as object[];
			if ( data == null ) return toolTipFormatString;

			int pos = 0;
			int pos2 = 0;
			string chk = string.Empty;

			// Slots are left, current and right. The left and right keywords are dropped when
			// their neighbour is null, and the current slot always becomes the data value.
			if ( data[0] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_LEFT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, string.Empty );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_LEFT] = data[0];
			}

			if ( data[2] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_RIGHT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_RIGHT] = data[2];
			}

			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = data[1];

			return toolTipFormatString;
		}

		/// <summary>
		/// Methods to handle tooltips for the Area3D charts.
		/// </summary>
		/// <param name="toolTipFormatString">The string defining the tool tip string.
		/// </param>
		/// <param name="primitiveUnderObservation">The primitive under observation.
		/// </param>
		private string DrawArea3DSpecificToolTips( string toolTipFormatString, Primitive primitiveUnderObservation )
		{
			//Remove all datavalue related keyword
			object[] data = null;

			// Value must be an object array of left then right. The tooltip's data value is the
			// left slot, even when it is null.
			data = (object[]) primitiveUnderObservation.Value;

			int pos = 0;
			int pos2 = 0;
			string chk = "";
			if ( data[0] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_LEFT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_LEFT] = data[0];
			}

			if ( data[1] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_RIGHT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_RIGHT] = data[1];
			}

			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = data[0];

			return toolTipFormatString;
		}

		/// <summary>
		/// Method to handle tooltips for the Heatmap charts.
		/// </summary>
		/// <param name="toolTipFormatString">The string defining the tool tip string.
		/// </param>
		/// <param name="primitiveUnderObservation">The primitive under observation.
		/// </param>
		private string DrawHeatMapSpecificToolTips( string toolTipFormatString, Primitive primitiveUnderObservation )
		{
			//Remove all datavalue related keyword
			object[] data = null;
			// Value must be an object array of four corners in the order top left, top right,
			// bottom left, bottom right. The data value is the top left corner.
			data = (object[]) primitiveUnderObservation.Value;

			int pos = 0;
			int pos2 = 0;
			string chk = string.Empty;

			if ( data[0] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_TOPLEFT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_TOPLEFT] = data[0];
			}

			if ( data[1] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_TOPRIGHT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_TOPRIGHT] = data[1];
			}

			if ( data[2] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_BOTTOMLEFT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_BOTTOMLEFT] = data[2];
			}

			if ( data[3] == null )
			{
				pos = toolTipFormatString.IndexOf( "<DATA_VALUE_BOTTOMRIGHT" );
				if ( pos > -1 )
				{
					pos2 = toolTipFormatString.IndexOf( ">", pos );
					chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );
					toolTipFormatString = toolTipFormatString.Replace( chk, "" );
				}
			}
			else
			{
				Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_BOTTOMRIGHT] = data[3];
			}

			// HeatMap charts are a special case since they are always numeric axis 
			// and hence there can never be a seriesstacking or group stacking going on.
			//given a data value can never be null.
			Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = data[0];

			return toolTipFormatString;
		}

		/// <summary>
		/// Method to handle tooltips for the Pie charts and Pie3D chart types.
		/// </summary>
		/// <param name="toolTipFormatString">The string defining the tool tip string.
		/// </param>
		/// <param name="primitiveUnderObservation">The primitive under observation.
		/// </param>
		private string DoMultiValueLabellingForPieChartsToolTips( string toolTipFormatString, Primitive primitiveUnderObservation )
		{
			PieLayer layer;
			Pie3DLayer layer3d;
			ArrayList list;

			// This is called only for pie chart types. PieChart and ChartWithPie use a PieLayer,
			// and every other caller must have a Pie3DLayer.
			if ( Core.ChartType == ChartType.PieChart || Core.ChartType == ChartType.ChartWithPie )
			{
				layer = (PieLayer) Core.GetChartLayer();
				list = layer.GetOthersListValue();
			}
			else
			{
				layer3d = (Pie3DLayer) Core.GetChartLayer();
				list = layer3d.GetOthersListValue();
			}

			string strOtherValues = string.Empty;
			if ( list != null && list.Count > 0 )
			{
				System.Collections.IEnumerator myEnumerator = list.GetEnumerator();
				int pos = toolTipFormatString.IndexOf( "<DATA_VALUE" );
				int pos2 = toolTipFormatString.IndexOf( ">", pos );
				// The whole first data value tag is kept, format suffix included, so each listed
				// value is formatted the same way as the tag.
				string chk = toolTipFormatString.Substring( pos, pos2 - pos + 1 );

				while ( myEnumerator.MoveNext() )
				{
					// Each list item must be a boxed double, or the unboxing cast throws. After
					// the loop, the environment holds the last item.
					Infragistics.UltraChart.Core.ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = (double) myEnumerator.Current;
					strOtherValues += LabelFormatter.replaceKeywords( chk ) + ", ";
				}
				// This drops the trailing ", " left by the loop. For example, values 3 and 4 with
				// "<DATA_VALUE:0>" become "3, 4", which then replaces every copy of that tag.
				strOtherValues = strOtherValues.Remove( strOtherValues.Length - 2, 2 );
				toolTipFormatString = toolTipFormatString.Replace( chk, strOtherValues );
			}
			return toolTipFormatString;
		}

		#endregion //Helper Methods for ToolTip Generation For Different Charts

		#region Properties

		/// <summary>
		/// Returns the current tooltip contents as text.
		/// </summary>
		public string Text
		{
			get
			{
				return tooltiptext;
			}
		}
		#endregion
	}
}
