using System.Drawing;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the strip lines of an axis.
	/// </summary>
	public class StripLineAppearance : ChartAppearance
	{
		private bool visible = false;
		private int interval = 2;
		private PaintElement pe;

		/// <summary>
		/// A constructor
		/// </summary>
		public StripLineAppearance() : this(null) {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public StripLineAppearance(IChartComponent component) : base(component)
		{
			this.pe = new PaintElement();
			this.pe.Fill = Color.WhiteSmoke;
			this.pe.Stroke = Color.Gainsboro;
		}

		/// <summary>
		/// Gets or sets whether the strips are drawn.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the number of intervals from one strip to the next.
		/// </summary>
		public int Interval
		{
			get { return this.interval; }
			set { this.ValidatePropertyInt("Interval", value, 1, int.MaxValue); this.interval = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the paint element of the strips.
		/// </summary>
		public PaintElement PE
		{
			get { return this.pe; }
			set { this.pe = value; this.UpdateAll(false, true); }
		}
	}
}
