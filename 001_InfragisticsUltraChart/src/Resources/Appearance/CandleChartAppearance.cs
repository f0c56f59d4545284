using System.Drawing;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Candle chart.
	/// </summary>
	public class CandleChartAppearance : ChartTypeAppearance
	{
		private Color wickColor = Color.Black;
		private int wickThickness = 1;
		private bool highLowVisible = true;
		private bool openCloseVisible = true;
		private Color positiveRangeColor = Color.ForestGreen;
		private Color negativeRangeColor = Color.Firebrick;
		private Color volumeColor = Color.SteelBlue;
		private bool volumeVisible = true;

		/// <summary>
		/// A constructor
		/// </summary>
		public CandleChartAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public CandleChartAppearance(IChartComponent component) : base(component) {}

		/// <summary>
		/// Gets or sets the colour of the high-low wicks.
		/// </summary>
		public Color WickColor
		{
			get { return this.wickColor; }
			set { this.wickColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the wicks in pixels.
		/// </summary>
		public int WickThickness
		{
			get { return this.wickThickness; }
			set { this.wickThickness = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the high-low wicks are drawn.
		/// </summary>
		public bool HighLowVisible
		{
			get { return this.highLowVisible; }
			set { this.highLowVisible = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the open-close bodies are drawn.
		/// </summary>
		public bool OpenCloseVisible
		{
			get { return this.openCloseVisible; }
			set { this.openCloseVisible = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colour of the candles that close higher than they open.
		/// </summary>
		public Color PositiveRangeColor
		{
			get { return this.positiveRangeColor; }
			set { this.positiveRangeColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colour of the candles that close lower than they open.
		/// </summary>
		public Color NegativeRangeColor
		{
			get { return this.negativeRangeColor; }
			set { this.negativeRangeColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colour of the volume bars.
		/// </summary>
		public Color VolumeColor
		{
			get { return this.volumeColor; }
			set { this.volumeColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the volume bars are drawn.
		/// </summary>
		public bool VolumeVisible
		{
			get { return this.volumeVisible; }
			set { this.volumeVisible = value; this.UpdateAll(false, true); }
		}
	}
}
