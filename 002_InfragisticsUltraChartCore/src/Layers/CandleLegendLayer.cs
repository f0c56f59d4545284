#region Using directives

using System;
using System.Drawing;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.ColorModel;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Util;


#endregion // Using directives
namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// CandleChart LegendLayer.
	/// </summary>
	public class CandleLegendLayer : LegendLayer
	{
		public CandleLegendLayer(IChartComponent component, ChartCore core) : base (component, core)
		{
		}
		/// <summary>
		/// Fills the scenegraph with objects representative of the legend.
		/// </summary>
		/// <param name="scene"></param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			LegendAppearance legendApp = (LegendAppearance)GetAppearance();
			
			Rectangle outerDrawRect = GetOuterDrawRect();
			// Inset the outer rectangle by boundsBuffer on every side. When no width or height is
			// left, only what base.FillSceneGraph added is drawn.
			Rectangle drawRect = new Rectangle(outerDrawRect.X + boundsBuffer, outerDrawRect.Y + boundsBuffer, outerDrawRect.Width - boundsBuffer * 2, outerDrawRect.Height - boundsBuffer * 2);
			if (drawRect.Width <= 0 || drawRect.Height <= 0)
				return;
			int numLegends = GetTotalLegendsCount();

			// Lane and row sizes come from the text height of the legend font, so the icons scale
			// with the font.
			SizeF sizef = Platform.GetStringSizePixels("Test String", legendApp.Font);
			SizeF sizef2 = Platform.GetStringSizePixels("T", legendApp.Font);

            int maxTextHeight = (int)sizef.Height;
			string[] strings = new string[numLegends];
			
			for (int i = 0; i < numLegends; i++)
				strings[i] = GetLabel(i);
			int averageWidth = Platform.GetStringArrayAverageSizePixels(strings, legendApp.Font, 80);

			// AS 8/19/04 Use fixed pixel width for the display icon.
			int laneWidth = maxTextHeight;
			// With a text height of 14, the icon lane is 14 wide and padded by 14, so laneOffset
			// is 28.
			int lanePadding = laneWidth;
			int laneOffset = laneWidth + lanePadding;
			int rowOffset = 0;		
			int row = 0;

			// Rows are spaced one and a half text heights apart, e.g. 14 becomes 21. This must
			// come after laneWidth has taken the unscaled height.
			maxTextHeight = maxTextHeight * 3 / 2;

			System.String str = SR.GetString("SR_27");

			for (int index = 0; index < numLegends; index++)
			{
				// When the next row would pass the bottom, a new column starts to the right. With
				// averageWidth 80, rowOffset advances by 80 + 14 + 28 = 122.
				if (row * maxTextHeight + maxTextHeight > drawRect.Height)
				{
					rowOffset += averageWidth + laneWidth + laneOffset;
					// If the new column has no room for its text, a small 7pt notice is placed at
					// the lower-right corner and the remaining entries are not drawn.
					if (rowOffset + averageWidth > drawRect.Width)
					{
						Font waterFont = new Font(System.Drawing.FontFamily.GenericSansSerif, 7.0f);
						SizeF sizef0 = Platform.GetStringSizePixels(str, waterFont);
						Text water = new Text(new Point(drawRect.Right - (int)sizef0.Width, drawRect.Bottom - (int)sizef0.Height + 5), str);
						water.GetLabelStyle().Font = waterFont;
						water.Path = this.Path;
						scene.Add(water);
						return;
					}

					row = 0;
				}
				
				// draw the legend icons
				PrimitiveShape legendRect = DrawLegendIcons(drawRect.X, rowOffset, drawRect.Y, maxTextHeight, row, laneWidth, lanePadding, index);
				legendRect.Path = this.Path;
				scene.Add(legendRect);

				// The label starts right after the icon lane, and its width leaves out the width
				// of one character.
				Rectangle rect = new Rectangle(drawRect.X + rowOffset + laneWidth, drawRect.Y + maxTextHeight * row, drawRect.Width - (int)sizef2.Width, drawRect.Height);
				Text text = new Text(rect, GetLabel(index), new LabelStyle());

				text.labelStyle = new LabelStyle();
				text.labelStyle.Font = legendApp.Font;
				text.labelStyle.FontColor = legendApp.FontColor;
				text.labelStyle.HorizontalAlign = StringAlignment.Near;
				text.labelStyle.VerticalAlign = StringAlignment.Near;
				text.Path = Path;
				scene.Add(text);
				
				row++;
			}
		}

		// AS 8/19/04 Do not use hardcoded strings
		// this method returns strings for the supplied legend
		private string GetLabel(int i)
		{
			// Only entries 0 to 3 have a label. Entry 4 and any other number get an empty string.
			string label = "";
			int numOfSeries	= i;
			switch (numOfSeries)
			{
				case 0:				// Decreasing Bar
					label = SR.GetString("SR_21");
					break;
				case 1:				// Increasing Bar
					label = SR.GetString("SR_22");
					break;
				case 2:				// Wick
					label	= SR.GetString("SR_23");
					break;
				case 3:				// Data line
					label	= SR.GetString("SR_20");
					break;
			}
			return label;
		}

		/// <summary>
		/// Returns a color used to represent the color used to fill this dataseries when shown in charts
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		private Color GetFillColor(int i)
		{
			// Entries 3 and 4 share VolumeColor. Any other number returns Color.Empty.
			CandleChartAppearance chartApp = (CandleChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Candle);

			Color fillColor = Color.Empty;

			int numOfSeries = i;
			switch (numOfSeries)
			{
				case 0:			// Decreasing Bar
					fillColor = chartApp.NegativeRangeColor;
					break;
				case 1:			// Increasing Bar
					fillColor = chartApp.PositiveRangeColor;
					break;
				case 2:			// Wick
					fillColor = chartApp.WickColor;
					break;
				case 3:
					fillColor = chartApp.VolumeColor;
					break;
				case 4:
					fillColor = chartApp.VolumeColor;
					break;
			}

			return fillColor;
		}

		/// <summary>
		/// return a color used to represent the color used to draw the outline for items in the specified cell.
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		private Color GetOutlineColor(int i)
		{
			// Outline colors come from the color model's row 0, with the entry number as the
			// column and a value of 0.
			return colorModel.getOutlineColor(0, i, 0);
		}

		/// <summary>
		/// Gets whether colors should be given out by rows.
		/// </summary>
		/// <returns></returns>
		private bool GetColorByRow()
		{
			// Throws InvalidCastException when colorModel is not a SimpleColorModel.
			return ((SimpleColorModel)colorModel).GetColorByRow();
		}

		/// <summary>
		/// Gets the number of Legends seen in a Candle Chart
		/// </summary>
		/// <returns></returns>
		private int GetTotalLegendsCount()
		{
			// Fixed at five entries. GetLabel, GetFillColor and DrawLegendIcons switch on 0 to 4,
			// so a different count needs matching cases there.
			return 5;
		}

		/// <summary>
		/// Returns the Primitive Shape for the icon at a location in the legend.
		/// </summary>
		/// <param name="drawRectX"></param>
		/// <param name="rowOffsetX"></param>
		/// <param name="drawRectY"></param>
		/// <param name="textHeight"></param>
		/// <param name="rowNumber"></param>
		/// <param name="innerWidth"></param>
		/// <param name="innerHeight"></param>
		/// <param name="legendNo"></param>
		/// <returns></returns>
		private PrimitiveShape DrawLegendIcons(int drawRectX, int rowOffsetX, int drawRectY, int textHeight, int rowNumber, int innerWidth, int innerHeight, int legendNo)
		{
			// Stays null for numbers outside 0 to 4, and FillSceneGraph sets Path on the result,
			// so callers pass only numbers below GetTotalLegendsCount.
			PrimitiveShape ret = null;

			// "Decreasing Bar" & "Increasing Bar"
			if (legendNo == 0 || legendNo == 1)
			{
				// Bar icons are half the lane wide and are anchored at the top of the row.
				Box box = new Box(new Point(drawRectX + rowOffsetX, drawRectY + textHeight * rowNumber), innerWidth/2, innerHeight);
				box.drawColor = GetOutlineColor(legendNo);
				box.fillColor = GetFillColor(legendNo);
				ret = box;
			}

			// Wick Line
			else if (legendNo == 2)
			{
				// The wick is a horizontal line across the full lane at the row's vertical middle,
				// using the chart's wick color and thickness.
				Line line =new Line(new Point(drawRectX + rowOffsetX, drawRectY + textHeight * rowNumber + textHeight / 2),
					new Point(drawRectX + rowOffsetX + innerWidth, drawRectY + textHeight * rowNumber + textHeight / 2));
				line.drawColor = ((CandleChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Candle)).WickColor;
				line.PE.StrokeWidth = ((CandleChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Candle)).WickThickness;
				ret = line;
			}

			// volume
			else if (legendNo == 3)
			{
				Box box = new Box(new Point(drawRectX + rowOffsetX, drawRectY + textHeight * rowNumber), innerWidth, innerHeight);
				box.drawColor = GetOutlineColor(legendNo);
				box.fillColor = GetFillColor(legendNo);
				ret = box;
			}
			else if (legendNo == 4)
			{
				// Entry 4 is a zero-width box placed at drawRectX, without the column offset.
				Box box = new Box(new Point(drawRectX , drawRectY + textHeight * rowNumber), 0, innerHeight);
				box.drawColor = GetOutlineColor(legendNo);
				box.fillColor = GetFillColor(legendNo);
				ret = box;
			}

			return ret;
		}
	}
}
