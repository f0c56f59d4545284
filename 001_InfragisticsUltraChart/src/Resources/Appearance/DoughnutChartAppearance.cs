namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Doughnut chart: a pie with a hole.
	/// </summary>
	public class DoughnutChartAppearance : PieChartAppearance
	{
		private int innerRadius = 50;

		/// <summary>
		/// A constructor
		/// </summary>
		public DoughnutChartAppearance() : this(null) {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public DoughnutChartAppearance(IChartComponent component) : base(component) {}

		/// <summary>
		/// Gets or sets the radius of the hole in percent of the doughnut's radius.
		/// </summary>
		public int InnerRadius
		{
			get { return this.innerRadius; }
			set { this.ValidatePropertyInt("InnerRadius", value, 0, 100); this.innerRadius = value; this.UpdateAll(false, true); }
		}
	}
}
