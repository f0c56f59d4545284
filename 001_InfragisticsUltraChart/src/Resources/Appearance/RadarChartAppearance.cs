using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Radar chart.
	/// </summary>
	public class RadarChartAppearance : ChartTypeAppearance
	{
		private bool colorFill = false;
		private LineDrawStyle lineDrawStyle = LineDrawStyle.Solid;
		private LineCapStyle lineEndCapStyle = LineCapStyle.NoAnchor;
		private int lineThickness = 2;
		private bool midPointAnchors = true;
		private float splineTension = 0f;

		/// <summary>
		/// A constructor
		/// </summary>
		public RadarChartAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public RadarChartAppearance(IChartComponent component) : base(component) {}

		/// <summary>
		/// Gets or sets whether the series are filled.
		/// </summary>
		public bool ColorFill
		{
			get { return this.colorFill; }
			set { this.colorFill = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the draw style of the lines.
		/// </summary>
		public LineDrawStyle LineDrawStyle
		{
			get { return this.lineDrawStyle; }
			set { this.lineDrawStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the end cap of the lines.
		/// </summary>
		public LineCapStyle LineEndCapStyle
		{
			get { return this.lineEndCapStyle; }
			set { this.lineEndCapStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the lines in pixels.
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
		/// Gets or sets the spline tension of the lines (0 for straight lines).
		/// </summary>
		public float SplineTension
		{
			get { return this.splineTension; }
			set { this.splineTension = value; this.UpdateAll(false, true); }
		}
	}
}
