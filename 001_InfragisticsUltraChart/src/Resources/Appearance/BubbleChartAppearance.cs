namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Bubble chart: the data columns of the X and Y positions and of the radius.
	/// </summary>
	public class BubbleChartAppearance : ChartTypeAppearance
	{
		private int columnX = 0;
		private int columnY = 1;
		private int columnZ = 2;
		private ChartTextCollection chartText;

		/// <summary>
		/// A constructor
		/// </summary>
		public BubbleChartAppearance() : this(null) {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public BubbleChartAppearance(IChartComponent component) : base(component)
		{
			this.chartText = new ChartTextCollection(this);
		}

		/// <summary>
		/// Gets the texts shown on the bubbles.
		/// </summary>
		public ChartTextCollection ChartText
		{
			get { return this.chartText; }
		}

		/// <summary>
		/// Gets or sets the data column of the X values.
		/// </summary>
		public int ColumnX
		{
			get { return this.columnX; }
			set { this.columnX = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the data column of the Y values.
		/// </summary>
		public int ColumnY
		{
			get { return this.columnY; }
			set { this.columnY = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the data column of the bubble radii.
		/// </summary>
		public int ColumnZ
		{
			get { return this.columnZ; }
			set { this.columnZ = value; this.UpdateAll(false, true); }
		}
	}
}
