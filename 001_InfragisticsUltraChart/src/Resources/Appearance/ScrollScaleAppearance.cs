namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the scroll-scale bar of an axis.
	/// </summary>
	public class ScrollScaleAppearance : ChartAppearance
	{
		private bool visible = false;
		private int width = 15;
		private int height = 15;
		private double scale = 1.0;
		private double scroll = 0.0;

		/// <summary>
		/// A constructor
		/// </summary>
		public ScrollScaleAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ScrollScaleAppearance(IChartComponent component) : base(component) {}

		/// <summary>
		/// Gets or sets whether the scroll-scale bar is visible.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the bar in pixels.
		/// </summary>
		public int Width
		{
			get { return this.width; }
			set { this.width = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the height of the bar in pixels (3D charts).
		/// </summary>
		public int Height
		{
			get { return this.height; }
			set { this.height = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the scale: the part (0-1] of the range shown.
		/// </summary>
		public double Scale
		{
			get { return this.scale; }
			set { this.scale = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the scroll position (0-1) of the shown part.
		/// </summary>
		public double Scroll
		{
			get { return this.scroll; }
			set { this.scroll = value; this.UpdateAll(false, true); }
		}
	}
}
