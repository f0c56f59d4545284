using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the major or minor grid lines of an axis.
	/// </summary>
	public class GridlinesAppearance : ChartAppearance
	{
		private bool visible;
		private byte alphaLevel = 255;
		private Color color;
		private LineDrawStyle drawStyle = LineDrawStyle.Dot;
		private int thickness = 1;

		/// <summary>
		/// A constructor
		/// </summary>
		public GridlinesAppearance() : this(null, true, Color.Gainsboro) {}

		/// <summary>
		/// A constructor accepting a component object, the visibility and the colour.
		/// </summary>
		public GridlinesAppearance(IChartComponent component, bool visible, Color color) : base(component)
		{
			this.visible = visible;
			this.color = color;
		}

		/// <summary>
		/// Gets or sets whether the grid lines are visible.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the opacity (0-255) of the grid lines.
		/// </summary>
		public byte AlphaLevel
		{
			get { return this.alphaLevel; }
			set { this.alphaLevel = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colour of the grid lines.
		/// </summary>
		public Color Color
		{
			get { return this.color; }
			set { this.color = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the draw style of the grid lines.
		/// </summary>
		public LineDrawStyle DrawStyle
		{
			get { return this.drawStyle; }
			set { this.drawStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the grid lines in pixels.
		/// </summary>
		public int Thickness
		{
			get { return this.thickness; }
			set { this.thickness = value; this.UpdateAll(false, true); }
		}
	}
}
