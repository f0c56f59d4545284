using System.Collections;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Pie chart types.
	/// </summary>
	public class PieChartAppearance : ChartTypeAppearance
	{
		#region Members

		private bool breakAllSlices = false;
		private bool breakAlternatingSlices = false;
		private bool breakOthersSlice = false;
		private int breakDistancePercentage = 10;
		private ChartTextCollection chartText;
		private int columnIndex = 0;
		private ArrayList brokenSlices = new ArrayList();
		private PieLabelAppearance labels;
		private double othersCategoryPercent = 3.0;
		private int pieThickness = 20;
		private int radiusFactor = 90;
		private double startAngle = 0.0;

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public PieChartAppearance() : this(null) {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public PieChartAppearance(IChartComponent component) : base(component)
		{
			this.chartText = new ChartTextCollection(this);
			this.labels = new PieLabelAppearance(component);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets whether every slice is pulled out of the pie.
		/// </summary>
		public bool BreakAllSlices
		{
			get { return this.breakAllSlices; }
			set { this.breakAllSlices = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether every other slice is pulled out of the pie.
		/// </summary>
		public bool BreakAlternatingSlices
		{
			get { return this.breakAlternatingSlices; }
			set { this.breakAlternatingSlices = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the "Others" slice is pulled out of the pie.
		/// </summary>
		public bool BreakOthersSlice
		{
			get { return this.breakOthersSlice; }
			set { this.breakOthersSlice = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets how far broken slices are pulled out, in percent of the radius.
		/// </summary>
		public int BreakDistancePercentage
		{
			get { return this.breakDistancePercentage; }
			set { this.ValidatePropertyInt("BreakDistancePercentage", value, 0, 100); this.breakDistancePercentage = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets the texts shown on the slices.
		/// </summary>
		public ChartTextCollection ChartText
		{
			get { return this.chartText; }
		}

		/// <summary>
		/// Gets or sets the data column that the pie shows.
		/// </summary>
		public int ColumnIndex
		{
			get { return this.columnIndex; }
			set { this.columnIndex = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the appearance of the slice labels.
		/// </summary>
		public PieLabelAppearance Labels
		{
			get { return this.labels; }
			set { this.labels = value ?? new PieLabelAppearance(this.component); this.labels.SetComponent(this.component); this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the percentage under which slices are gathered into the "Others" slice.
		/// </summary>
		public double OthersCategoryPercent
		{
			get { return this.othersCategoryPercent; }
			set { this.othersCategoryPercent = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of a 3D pie in pixels.
		/// </summary>
		public int PieThickness
		{
			get { return this.pieThickness; }
			set { this.pieThickness = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the radius of the pie in percent of the space available.
		/// </summary>
		public int RadiusFactor
		{
			get { return this.radiusFactor; }
			set { this.ValidatePropertyInt("RadiusFactor", value, 0, 100); this.radiusFactor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the angle in degrees at which the first slice starts.
		/// </summary>
		public double StartAngle
		{
			get { return this.startAngle; }
			set { this.startAngle = value; this.UpdateAll(false, true); }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Returns the rows of the slices broken one by one (empty unless some are).
		/// </summary>
		public IList GetOnlyExplicitlyBrokenSlices()
		{
			return this.brokenSlices;
		}

		/// <summary>
		/// Sets the data column without redrawing the chart (used by the chart when ColumnIndex is out of range).
		/// </summary>
		public void SetDataColumnIndex(int column)
		{
			this.columnIndex = column;
		}

		/// <summary>
		/// Sets the managing component of the pie and of its labels.
		/// </summary>
		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			this.labels.SetComponent(component);
		}

		#endregion Methods
	}
}
