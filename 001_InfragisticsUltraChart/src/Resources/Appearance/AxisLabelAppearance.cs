using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the labels of an axis.
	/// </summary>
	public class AxisLabelAppearance : ChartAppearance
	{
		/// <summary>
		/// No default here: the constructor always sets it, to the set format when the
		/// parameterless constructor is used.
		/// </summary>
		private string itemFormatString;
		private string seriesFormatString = DefaultConstants.D_AxisLabelFormatSeries;
		private Font font = DefaultConstants.D_LabelFont;
		private Color fontColor = Color.Black;
		private bool visible = true;
		/// <summary>
		/// AxisAppearance turns this to VerticalLeftFacing for the X and X2 axes.
		/// </summary>
		private TextOrientation orientation = TextOrientation.Horizontal;

		/// <summary>
		/// A constructor
		/// </summary>
		public AxisLabelAppearance() : this(null, DefaultConstants.D_AxisLabelFormatSet) {}

		/// <summary>
		/// A constructor accepting a component object and the item format string.
		/// </summary>
		public AxisLabelAppearance(IChartComponent component, string itemFormatString) : base(component)
		{
			// Stored as given; a null format string is not replaced.
			this.itemFormatString = itemFormatString;
		}

		/// <summary>
		/// Gets or sets the format string of the item labels, e.g. "&lt;ITEM_LABEL&gt;" or "&lt;DATA_VALUE:00.##&gt;".
		/// </summary>
		public string ItemFormatString
		{
			get { return this.itemFormatString; }
			set { this.itemFormatString = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the format string of the series labels.
		/// </summary>
		public string SeriesFormatString
		{
			get { return this.seriesFormatString; }
			set { this.seriesFormatString = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the font of the labels.
		/// </summary>
		public Font Font
		{
			get { return this.font; }
			set { this.font = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colour of the labels.
		/// </summary>
		public Color FontColor
		{
			get { return this.fontColor; }
			set { this.fontColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the labels are visible.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the orientation of the labels.
		/// </summary>
		public TextOrientation Orientation
		{
			get { return this.orientation; }
			set { this.orientation = value; this.UpdateAll(false, true); }
		}
	}
}
