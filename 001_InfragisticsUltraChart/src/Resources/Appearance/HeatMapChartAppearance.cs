using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the HeatMap chart types.
	/// </summary>
	public class HeatMapChartAppearance : ChartTypeAppearance
	{
		private NullHandling nullHandling = DefaultConstants.D_NullHandler;
		private HeatMapRenderQuality renderQuality = HeatMapRenderQuality.MediumQuality;

		/// <summary>
		/// A constructor
		/// </summary>
		public HeatMapChartAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public HeatMapChartAppearance(IChartComponent component) : base(component) {}

		/// <summary>
		/// Gets or sets how null values are plotted.
		/// </summary>
		public NullHandling NullHandling
		{
			get { return this.nullHandling; }
			set { this.nullHandling = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the render quality (the finer, the slower).
		/// </summary>
		public HeatMapRenderQuality RenderQuality
		{
			get { return this.renderQuality; }
			set { this.renderQuality = value; this.UpdateAll(false, true); }
		}
	}
}
