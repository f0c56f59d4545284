using System;
using System.Drawing;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A text shown on the data item of a given row and column of a chart.
	/// </summary>
	public class ChartTextAppearance : ChartAppearance, IComparable
	{
		#region Members

		private int row = 0;
		private int column = 0;
		private bool visible = true;
		private Font chartTextFont = DefaultConstants.D_ChartTextFont;
		private Color fontColor = Color.Black;
		private string itemFormatString = "<DATA_VALUE:00.##>";
		private StringAlignment horizontalAlign = StringAlignment.Center;
		private StringAlignment verticalAlign = StringAlignment.Center;
		private int positionFromRadius = 50;

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public ChartTextAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ChartTextAppearance(IChartComponent component) : base(component) {}

		/// <summary>
		/// A constructor setting every property.
		/// </summary>
		public ChartTextAppearance(IChartComponent component, int row, int column, bool visible, Font font, Color fontColor,
			string itemFormatString, StringAlignment horizontalAlign, StringAlignment verticalAlign, int positionFromRadius) : base(component)
		{
			this.row = row;
			this.column = column;
			this.visible = visible;
			this.chartTextFont = font;
			this.fontColor = fontColor;
			this.itemFormatString = itemFormatString;
			this.horizontalAlign = horizontalAlign;
			this.verticalAlign = verticalAlign;
			this.positionFromRadius = positionFromRadius;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the row of the data item.
		/// </summary>
		public int Row
		{
			get { return this.row; }
			set { this.row = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the column of the data item.
		/// </summary>
		public int Column
		{
			get { return this.column; }
			set { this.column = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the text is shown.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the font of the text.
		/// </summary>
		public Font ChartTextFont
		{
			get { return this.chartTextFont; }
			set { this.chartTextFont = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colour of the text.
		/// </summary>
		public Color FontColor
		{
			get { return this.fontColor; }
			set { this.fontColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the format string of the text, e.g. "&lt;DATA_VALUE:00.##&gt;".
		/// </summary>
		public string ItemFormatString
		{
			get { return this.itemFormatString; }
			set { this.itemFormatString = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the text.
		/// </summary>
		public StringAlignment HorizontalAlign
		{
			get { return this.horizontalAlign; }
			set { this.horizontalAlign = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the vertical alignment of the text.
		/// </summary>
		public StringAlignment VerticalAlign
		{
			get { return this.verticalAlign; }
			set { this.verticalAlign = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the distance of the text from a pie's centre, in percent of the radius.
		/// </summary>
		public int PositionFromRadius
		{
			get { return this.positionFromRadius; }
			set { this.positionFromRadius = value; this.UpdateAll(false, true); }
		}

		#endregion Properties

		/// <summary>
		/// Orders texts by row, then column, the hidden ones last (a layer's queue stops at the first hidden one).
		/// </summary>
		public int CompareTo(object obj)
		{
			ChartTextAppearance other = (ChartTextAppearance)obj;
			if (this.visible != other.visible)
			{
				return this.visible ? -1 : 1;
			}
			return this.row != other.row ? this.row.CompareTo(other.row) : this.column.CompareTo(other.column);
		}
	}
}
