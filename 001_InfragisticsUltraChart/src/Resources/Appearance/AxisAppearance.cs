using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of an axis: its line, labels, grid lines, tick marks, range, scroll-scale bar and strip lines.
	/// </summary>
	public class AxisAppearance : ChartAppearance
	{
		#region Members

		/// <summary>
		/// The default extent (space in pixels kept for the axis labels).
		/// </summary>
		public const int DefaultExtent = 60;

		/// <summary>
		/// Every field is written before UpdateAll is called in its setter, so the update always
		/// sees the new value.
		/// </summary>
		private int extent = DefaultExtent;
		private bool visible = true;
		private Color lineColor = Color.Black;
		private LineDrawStyle lineDrawStyle = LineDrawStyle.Solid;
		private LineCapStyle lineEndCapStyle = LineCapStyle.NoAnchor;
		private int lineThickness = 1;
		private double logBase = 10.0;
		private NumericAxisType numericAxisType = NumericAxisType.Linear;
		private AxisRangeType rangeType = AxisRangeType.Automatic;
		/// <summary>
		/// Both ends start at 0, so switching RangeType to Custom without setting them gives an
		/// empty range.
		/// </summary>
		private double rangeMin = 0.0;
		private double rangeMax = 0.0;
		/// <summary>
		/// With the Percentage style, TickmarkInterval is not used; e.g. 10 percent of a 0..50
		/// range puts a tick every 5.
		/// </summary>
		private AxisTickStyle tickmarkStyle = AxisTickStyle.Percentage;
		private double tickmarkInterval = 0.0;
		private double tickmarkPercentage = 10.0;
		private AxisLabelAppearance labels;
		private GridlinesAppearance majorGridLines;
		private GridlinesAppearance minorGridLines;
		private ScrollScaleAppearance scrollScale;
		private StripLineAppearance stripLines;

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public AxisAppearance() : this(null, AxisNumber.X_Axis) {}

		/// <summary>
		/// A constructor accepting a component object and the axis: the Y axes label data values, the others item labels.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		/// <param name="axis">The axis this appearance belongs to</param>
		public AxisAppearance(IChartComponent component, AxisNumber axis) : base(component)
		{
			// Only the Y and Y2 axes label data values and get the linear format; X, X2 and Z
			// label items and get the set format.
			bool valueAxis = axis == AxisNumber.Y_Axis || axis == AxisNumber.Y2_Axis;
			this.labels = new AxisLabelAppearance(component, valueAxis ? DefaultConstants.D_AxisLabelFormatLinear : DefaultConstants.D_AxisLabelFormatSet);
			// The Z axis keeps the horizontal labels of AxisLabelAppearance; only X and X2 are
			// turned.
			if (axis == AxisNumber.X_Axis || axis == AxisNumber.X2_Axis)
			{
				// the horizontal axes write their labels downwards (DefaultConstants.D_AxisXLabelStyle)
				this.labels.Orientation = TextOrientation.VerticalLeftFacing;
			}
			// These colours and flags must match the null fallbacks in the MajorGridLines and
			// MinorGridLines setters, or assigning null gives other defaults than a new axis has.
			this.majorGridLines = new GridlinesAppearance(component, true, Color.Gainsboro);
			this.minorGridLines = new GridlinesAppearance(component, false, Color.WhiteSmoke);
			this.scrollScale = new ScrollScaleAppearance(component);
			this.stripLines = new StripLineAppearance(component);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the space in pixels kept for the axis labels.
		/// </summary>
		public int Extent
		{
			get { return this.extent; }
			set { this.extent = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the axis is visible.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colour of the axis line.
		/// </summary>
		public Color LineColor
		{
			get { return this.lineColor; }
			set { this.lineColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the draw style of the axis line.
		/// </summary>
		public LineDrawStyle LineDrawStyle
		{
			get { return this.lineDrawStyle; }
			set { this.lineDrawStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the end cap of the axis line.
		/// </summary>
		public LineCapStyle LineEndCapStyle
		{
			get { return this.lineEndCapStyle; }
			set { this.lineEndCapStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the axis line in pixels.
		/// </summary>
		public int LineThickness
		{
			get { return this.lineThickness; }
			set { this.lineThickness = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the base of a logarithmic axis.
		/// </summary>
		public double LogBase
		{
			get { return this.logBase; }
			set { this.logBase = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether a numeric axis is linear or logarithmic.
		/// </summary>
		public NumericAxisType NumericAxisType
		{
			get { return this.numericAxisType; }
			set { this.numericAxisType = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the range is automatic or custom (RangeMin..RangeMax).
		/// </summary>
		public AxisRangeType RangeType
		{
			get { return this.rangeType; }
			set { this.rangeType = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the lower end of a custom range.
		/// </summary>
		public double RangeMin
		{
			get { return this.rangeMin; }
			set { this.rangeMin = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the upper end of a custom range.
		/// </summary>
		public double RangeMax
		{
			get { return this.rangeMax; }
			set { this.rangeMax = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets how the tick marks are spaced.
		/// </summary>
		public AxisTickStyle TickmarkStyle
		{
			get { return this.tickmarkStyle; }
			set { this.tickmarkStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the data interval between tick marks (TickmarkStyle DataInterval).
		/// </summary>
		public double TickmarkInterval
		{
			get { return this.tickmarkInterval; }
			set { this.tickmarkInterval = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the percentage of the range between tick marks (TickmarkStyle Percentage).
		/// </summary>
		public double TickmarkPercentage
		{
			get { return this.tickmarkPercentage; }
			set { this.tickmarkPercentage = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the appearance of the axis labels.
		/// </summary>
		public AxisLabelAppearance Labels
		{
			get { return this.labels; }
			// A null value gets the set format even on a Y axis, whose constructor gave it the
			// linear format. The new part is re-parented to this axis's component.
			set { this.labels = value ?? new AxisLabelAppearance(this.component, DefaultConstants.D_AxisLabelFormatSet); this.labels.SetComponent(this.component); this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the appearance of the major grid lines.
		/// </summary>
		public GridlinesAppearance MajorGridLines
		{
			get { return this.majorGridLines; }
			set { this.majorGridLines = value ?? new GridlinesAppearance(this.component, true, Color.Gainsboro); this.majorGridLines.SetComponent(this.component); this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the appearance of the minor grid lines.
		/// </summary>
		public GridlinesAppearance MinorGridLines
		{
			get { return this.minorGridLines; }
			set { this.minorGridLines = value ?? new GridlinesAppearance(this.component, false, Color.WhiteSmoke); this.minorGridLines.SetComponent(this.component); this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the appearance of the scroll-scale bar.
		/// </summary>
		public ScrollScaleAppearance ScrollScale
		{
			get { return this.scrollScale; }
			set { this.scrollScale = value ?? new ScrollScaleAppearance(this.component); this.scrollScale.SetComponent(this.component); this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the appearance of the strip lines.
		/// </summary>
		public StripLineAppearance StripLines
		{
			get { return this.stripLines; }
			set { this.stripLines = value ?? new StripLineAppearance(this.component); this.stripLines.SetComponent(this.component); this.UpdateAll(false, true); }
		}

		#endregion Properties

		/// <summary>
		/// Sets the managing component of the axis and of its parts.
		/// </summary>
		public override void SetComponent(IChartComponent component)
		{
			// The parts are never null: the constructor creates them and every setter replaces
			// null, so these calls cannot fail on a missing part.
			base.SetComponent(component);
			this.labels.SetComponent(component);
			this.majorGridLines.SetComponent(component);
			this.minorGridLines.SetComponent(component);
			this.scrollScale.SetComponent(component);
			this.stripLines.SetComponent(component);
		}
	}
}
