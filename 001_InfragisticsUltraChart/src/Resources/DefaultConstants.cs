using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Default values of the chart, and the keys of ChartCore.Environment, the keywords of label format strings.
	/// </summary>
	public class DefaultConstants
	{
		#region Environment keys

		/// <summary>Key of the value of a data item: &lt;DATA_VALUE&gt;.</summary>
		public const string ENV_DATA_VALUE = "DATA_VALUE";
		/// <summary>Key of the row of a data item.</summary>
		public const string ENV_DATA_ROW = "DATA_ROW";
		/// <summary>Key of the column of a data item.</summary>
		public const string ENV_DATA_COLUMN = "DATA_COLUMN";
		/// <summary>Key of the label of a data item or axis item: &lt;ITEM_LABEL&gt;.</summary>
		public const string ENV_ITEM_LABEL = "ITEM_LABEL";
		/// <summary>Key of the label of a series: &lt;SERIES_LABEL&gt;.</summary>
		public const string ENV_SERIES_LABEL = "SERIES_LABEL";
		/// <summary>Key of the percentage of a data item in its whole: &lt;PERCENT_VALUE&gt;.</summary>
		public const string ENV_PERCENT_VALUE = "PERCENT_VALUE";
		/// <summary>Key of the X value of a data item.</summary>
		public const string ENV_DATA_VALUE_X = "DATA_VALUE_X";
		/// <summary>Key of the Y value of a data item.</summary>
		public const string ENV_DATA_VALUE_Y = "DATA_VALUE_Y";
		/// <summary>Key of the radius value of a bubble.</summary>
		public const string ENV_DATA_VALUE_RADIUS = "DATA_VALUE_RADIUS";
		/// <summary>Key of the accumulated value of a stacked data item.</summary>
		public const string ENV_DATA_VALUE_ACCUMULATED_ELEMENT = "DATA_VALUE_ACCUMULATED_ELEMENT";
		/// <summary>Key of the left value of a data item.</summary>
		public const string ENV_DATA_VALUE_LEFT = "DATA_VALUE_LEFT";
		/// <summary>Key of the right value of a data item.</summary>
		public const string ENV_DATA_VALUE_RIGHT = "DATA_VALUE_RIGHT";
		/// <summary>Key of the inner left value of a data item.</summary>
		public const string ENV_DATA_VALUE_INNERLEFT = "DATA_VALUE_INNERLEFT";
		/// <summary>Key of the inner right value of a data item.</summary>
		public const string ENV_DATA_VALUE_INNERRIGHT = "DATA_VALUE_INNERRIGHT";
		/// <summary>Key of the outer left value of a data item.</summary>
		public const string ENV_DATA_VALUE_OUTERLEFT = "DATA_VALUE_OUTERLEFT";
		/// <summary>Key of the outer right value of a data item.</summary>
		public const string ENV_DATA_VALUE_OUTERRIGHT = "DATA_VALUE_OUTERRIGHT";
		/// <summary>Key of the top left value of a data item.</summary>
		public const string ENV_DATA_VALUE_TOPLEFT = "DATA_VALUE_TOPLEFT";
		/// <summary>Key of the top right value of a data item.</summary>
		public const string ENV_DATA_VALUE_TOPRIGHT = "DATA_VALUE_TOPRIGHT";
		/// <summary>Key of the bottom left value of a data item.</summary>
		public const string ENV_DATA_VALUE_BOTTOMLEFT = "DATA_VALUE_BOTTOMLEFT";
		/// <summary>Key of the bottom right value of a data item.</summary>
		public const string ENV_DATA_VALUE_BOTTOMRIGHT = "DATA_VALUE_BOTTOMRIGHT";
		/// <summary>Key of today's date.</summary>
		public const string ENV_TODAY_DATE = "TODAY_DATE";
		/// <summary>Key of the date and time now.</summary>
		public const string ENV_TODAY_DATETIME = "TODAY_DATETIME";

		#endregion

		#region Label formats and styles

		/// <summary>Default label format of a numeric axis.</summary>
		public const string D_AxisLabelFormatLinear = "<DATA_VALUE:00.##>";
		/// <summary>Default item label format of an axis of labels.</summary>
		public const string D_AxisLabelFormatSet = "<ITEM_LABEL>";
		/// <summary>Default series label format of an axis of labels.</summary>
		public const string D_AxisLabelFormatSeries = "<SERIES_LABEL>";

		/// <summary>Default font of labels.</summary>
		public static readonly Font D_LabelFont = new Font("Microsoft Sans Serif", 7.8f);
		/// <summary>Default font of chart texts.</summary>
		public static readonly Font D_ChartTextFont = new Font("Microsoft Sans Serif", 7.8f);
		/// <summary>Font of the message drawn instead of a chart that can't be drawn.</summary>
		public static readonly Font D_ChartErrorFont = new Font("Microsoft Sans Serif", 10f);

		/// <summary>Default label style of the X axis: vertical, from the axis down.</summary>
		public static readonly LabelStyle D_AxisXLabelStyle = AxisLabelStyle(TextOrientation.VerticalLeftFacing, StringAlignment.Near);
		/// <summary>Default label style of the X2 axis: vertical, from the axis up.</summary>
		public static readonly LabelStyle D_AxisX2LabelStyle = AxisLabelStyle(TextOrientation.VerticalLeftFacing, StringAlignment.Far);
		/// <summary>Default label style of the Y axis: horizontal, right-aligned to the axis.</summary>
		public static readonly LabelStyle D_AxisYLabelStyle = AxisLabelStyle(TextOrientation.Horizontal, StringAlignment.Far);
		/// <summary>Default label style of the Y2 axis: horizontal, left-aligned to the axis.</summary>
		public static readonly LabelStyle D_AxisY2LabelStyle = AxisLabelStyle(TextOrientation.Horizontal, StringAlignment.Near);

		private static LabelStyle AxisLabelStyle(TextOrientation orientation, StringAlignment horizontalAlign)
		{
			LabelStyle style = new LabelStyle();
			style.Font = D_LabelFont;
			style.FontColor = Color.Black;
			style.Orientation = orientation;
			style.HorizontalAlign = horizontalAlign;
			style.VerticalAlign = StringAlignment.Center;
			return style;
		}

		#endregion

		#region Other defaults

		/// <summary>Default background colour of the chart.</summary>
		public static readonly Color D_TitleLayerBackgroundColor = Color.White;
		/// <summary>Default fit of the background image.</summary>
		public const ImageFitStyle D_BackImageFitStyle = ImageFitStyle.StretchedFit;
		/// <summary>Default handling of empty cells.</summary>
		public const NullHandling D_NullHandler = NullHandling.DontPlot;
		/// <summary>Default space between the columns (bars) of a series, in column widths.</summary>
		public const int D_BarColumnInterSpacing = 0;
		/// <summary>Largest space between the columns (bars) of a series.</summary>
		public const int D_BarColumnInterSpacingMax = 10;
		/// <summary>Data column of a pie chart drawn from demo data.</summary>
		public const int D_PieChartDataColIndex = 0;
		/// <summary>X column of a scatter chart drawn from demo data.</summary>
		public const int D_ScatterChartColumnX = 0;
		/// <summary>Y column of a scatter chart drawn from demo data.</summary>
		public const int D_ScatterChartColumnY = 1;
		/// <summary>Seed of the random demo data, so the same demo chart is drawn each time.</summary>
		public const int D_RandomSeed = 7;

		#endregion
	}
}
