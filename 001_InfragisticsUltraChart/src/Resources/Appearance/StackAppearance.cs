using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the stacked chart types.
	/// </summary>
	public class StackAppearance : ChartAppearance
	{
		private StackStyle stackStyle = StackStyle.Normal;

		/// <summary>
		/// A constructor
		/// </summary>
		public StackAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public StackAppearance(IChartComponent component) : base(component) {}

		/// <summary>
		/// Gets or sets whether the stacks show values (Normal) or percentages of their total (Complete).
		/// </summary>
		public StackStyle StackStyle
		{
			get { return this.stackStyle; }
			set { this.stackStyle = value; this.UpdateAll(false, true); }
		}
	}
}
