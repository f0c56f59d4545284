using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the chart's border.
	/// </summary>
	public class BorderAppearance : ChartAppearance
	{
		private Color color = Color.Gray;
		private int cornerRadius = 0;
		private LineDrawStyle drawStyle = LineDrawStyle.Solid;
		private bool raised = false;
		private int thickness = 1;

		/// <summary>
		/// A constructor
		/// </summary>
		public BorderAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public BorderAppearance(IChartComponent component) : base(component) {}

		/// <summary>
		/// Gets or sets the colour of the border.
		/// </summary>
		public Color Color
		{
			get { return this.color; }
			set { this.color = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the roundness of the corners (0 for square corners).
		/// </summary>
		public int CornerRadius
		{
			get { return this.cornerRadius; }
			set { this.cornerRadius = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the draw style of the border.
		/// </summary>
		public LineDrawStyle DrawStyle
		{
			get { return this.drawStyle; }
			set { this.drawStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the border looks raised.
		/// </summary>
		public bool Raised
		{
			get { return this.raised; }
			set { this.raised = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the border in pixels.
		/// </summary>
		public int Thickness
		{
			get { return this.thickness; }
			set { this.thickness = value; this.UpdateAll(false, true); }
		}
	}
}
