namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Column chart types: the column settings of ColumnChart3DAppearance plus the spacing
	/// between series and the chart texts.
	/// </summary>
	public class ColumnChartAppearance : ColumnChart3DAppearance
	{
		private int seriesSpacing = 1;
		private ChartTextCollection chartText;

		/// <summary>
		/// A constructor
		/// </summary>
		public ColumnChartAppearance() : this(null) {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ColumnChartAppearance(IChartComponent component) : base(component)
		{
			this.chartText = new ChartTextCollection(this);
		}

		/// <summary>
		/// Gets or sets the space between series, in column widths.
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
		/// Resets SeriesSpacing.
		/// </summary>
		public void ResetSeriesSpacing() { this.SeriesSpacing = 1; }

		/// <summary>
		/// Gets the texts shown on the columns.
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
