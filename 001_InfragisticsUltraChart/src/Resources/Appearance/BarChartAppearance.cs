namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Bar chart types: the bar settings of BarChart3DAppearance plus the spacing
	/// between series and the chart texts.
	/// </summary>
	public class BarChartAppearance : BarChart3DAppearance
	{
		private int seriesSpacing = 1;
		private ChartTextCollection chartText;

		/// <summary>
		/// A constructor
		/// </summary>
		public BarChartAppearance() : this(null) {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public BarChartAppearance(IChartComponent component) : base(component)
		{
			this.chartText = new ChartTextCollection(this);
		}

		/// <summary>
		/// Gets or sets the space between series, in bar widths.
		/// </summary>
		public int SeriesSpacing
		{
			get { return this.seriesSpacing; }
			set
			{
				this.ValidatePropertyInt("SeriesSpacing", value, 0, DefaultConstants.D_BarColumnInterSpacingMax);
				this.seriesSpacing = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Gets the texts shown on the bars.
		/// </summary>
		public ChartTextCollection ChartText
		{
			get { return this.chartText; }
		}

		/// <summary>
		/// Returns true if at least one property has a non-default value (used by the PropertyGrid).
		/// </summary>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this.seriesSpacing != 1 || this.chartText.Count > 0;
		}
	}
}
