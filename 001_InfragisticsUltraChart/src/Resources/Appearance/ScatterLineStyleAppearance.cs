using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the lines that join the points of a Scatter chart.
	/// </summary>
	public class ScatterLineStyleAppearance : ChartAppearance
	{
		private LineDrawStyle drawStyle = LineDrawStyle.Solid;
		private float splineTension = 0f;
		private int thickness = 1;

		/// <summary>
		/// A constructor
		/// </summary>
		public ScatterLineStyleAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ScatterLineStyleAppearance(IChartComponent component) : base(component) {}

		/// <summary>
		/// Gets or sets the draw style of the lines.
		/// </summary>
		public LineDrawStyle DrawStyle
		{
			get { return this.drawStyle; }
			set { this.drawStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the spline tension of the lines (0 for straight lines).
		/// </summary>
		public float SplineTension
		{
			get { return this.splineTension; }
			set { this.splineTension = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the lines in pixels.
		/// </summary>
		public int Thickness
		{
			get { return this.thickness; }
			set { this.thickness = value; this.UpdateAll(false, true); }
		}
	}
}
