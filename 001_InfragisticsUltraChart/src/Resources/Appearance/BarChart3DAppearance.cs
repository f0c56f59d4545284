using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Bar chart types: the spacing between bars and the null handling.
	/// </summary>
	public class BarChart3DAppearance : ChartTypeAppearance
	{
		private int barSpacing = DefaultConstants.D_BarColumnInterSpacing;
		private NullHandling nullHandling = DefaultConstants.D_NullHandler;

		/// <summary>
		/// A constructor
		/// </summary>
		public BarChart3DAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public BarChart3DAppearance(IChartComponent component) : base(component) {}

		/// <summary>
		/// Gets or sets the space between the bars of a cluster, in bar widths.
		/// </summary>
		public int BarSpacing
		{
			get { return this.barSpacing; }
			set
			{
				this.ValidatePropertyInt("BarSpacing", value, 0, DefaultConstants.D_BarColumnInterSpacingMax);
				this.barSpacing = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Gets or sets how null values are plotted.
		/// </summary>
		public NullHandling NullHandling
		{
			get { return this.nullHandling; }
			set { this.nullHandling = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Returns true if at least one property has a non-default value (used by the PropertyGrid).
		/// </summary>
		public override bool ShouldSerialize()
		{
			return this.barSpacing != DefaultConstants.D_BarColumnInterSpacing || this.nullHandling != DefaultConstants.D_NullHandler;
		}
	}
}
