using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Area chart types.
	/// </summary>
	public class AreaChartAppearance : ChartTypeAppearance
	{
		private ChartTextCollection chartText;
		private LineDrawStyle lineDrawStyle = LineDrawStyle.Solid;
		private LineCapStyle lineEndCapStyle = LineCapStyle.NoAnchor;
		private LineCapStyle lineStartCapStyle = LineCapStyle.NoAnchor;
		private int lineThickness = 1;
		private bool midPointAnchors = false;
		private NullHandling nullHandling = DefaultConstants.D_NullHandler;

		/// <summary>
		/// A constructor
		/// </summary>
		public AreaChartAppearance() : this(null) {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public AreaChartAppearance(IChartComponent component) : base(component)
		{
			this.chartText = new ChartTextCollection(this);
		}

		/// <summary>
		/// Gets the texts shown on the data points.
		/// </summary>
		public ChartTextCollection ChartText
		{
			get { return this.chartText; }
		}

		/// <summary>
		/// Gets or sets the draw style of the area outlines.
		/// </summary>
		public LineDrawStyle LineDrawStyle
		{
			get { return this.lineDrawStyle; }
			set { this.lineDrawStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the end cap of the area outlines.
		/// </summary>
		public LineCapStyle LineEndCapStyle
		{
			get { return this.lineEndCapStyle; }
			set { this.lineEndCapStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the start cap of the area outlines.
		/// </summary>
		public LineCapStyle LineStartCapStyle
		{
			get { return this.lineStartCapStyle; }
			set { this.lineStartCapStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the area outlines in pixels.
		/// </summary>
		public int LineThickness
		{
			get { return this.lineThickness; }
			set { this.lineThickness = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether anchors are drawn at the data points.
		/// </summary>
		public bool MidPointAnchors
		{
			get { return this.midPointAnchors; }
			set { this.midPointAnchors = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets how null values are plotted.
		/// </summary>
		public NullHandling NullHandling
		{
			get { return this.nullHandling; }
			set { this.nullHandling = value; this.UpdateAll(false, true); }
		}
	}
}
