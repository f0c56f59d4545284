using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the ScatterLine chart: a Scatter and a Line part, each with its own data.
	/// </summary>
	public class ScatterLineAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// The four parts are never null: the constructor creates them and each setter replaces
		/// null, which SetComponent and ShouldSerialize rely on.
		/// </summary>
		private ScatterChartAppearance scatterAppearance;
		private LineChartAppearance lineAppearance;
		private DataAppearance dataAppearanceScatter;
		private DataAppearance dataAppearanceLine;

		/// <summary>
		/// A constructor
		/// </summary>
		public ScatterLineAppearance() : this(null) {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ScatterLineAppearance(IChartComponent component) : base(component)
		{
			this.scatterAppearance = new ScatterChartAppearance(component);
			this.lineAppearance = new LineChartAppearance(component);
			// The two parts have separate DataAppearance objects, so the Scatter part and the Line
			// part each read their own data.
			this.dataAppearanceScatter = new DataAppearance(component);
			this.dataAppearanceLine = new DataAppearance(component);
		}

		/// <summary>
		/// Gets or sets the appearance of the Scatter part.
		/// </summary>
		public ScatterChartAppearance Scatter
		{
			get { return this.scatterAppearance; }
			set
			{
				this.scatterAppearance = value ?? new ScatterChartAppearance(this.component);
				this.scatterAppearance.SetComponent(this.component);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Gets or sets the appearance of the Line part.
		/// </summary>
		public LineChartAppearance Line
		{
			get { return this.lineAppearance; }
			set
			{
				this.lineAppearance = value ?? new LineChartAppearance(this.component);
				this.lineAppearance.SetComponent(this.component);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Gets or sets the data of the Scatter part.
		/// </summary>
		public DataAppearance ScatterData
		{
			get { return this.dataAppearanceScatter; }
			set
			{
				this.dataAppearanceScatter = value ?? new DataAppearance(this.component);
				this.dataAppearanceScatter.SetComponent(this.component);
				// Only the data setters mark the new DataAppearance dirty, so its source is read
				// again at the next drawing.
				this.dataAppearanceScatter.SetDirty(true);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Gets or sets the data of the Line part.
		/// </summary>
		public DataAppearance LineData
		{
			get { return this.dataAppearanceLine; }
			set
			{
				this.dataAppearanceLine = value ?? new DataAppearance(this.component);
				this.dataAppearanceLine.SetComponent(this.component);
				this.dataAppearanceLine.SetDirty(true);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Sets the managing component of the appearance and of its parts.
		/// </summary>
		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			this.scatterAppearance.SetComponent(component);
			this.lineAppearance.SetComponent(component);
			this.dataAppearanceScatter.SetComponent(component);
			this.dataAppearanceLine.SetComponent(component);
		}

		/// <summary>
		/// Returns true if at least one property has a non-default value (used by the PropertyGrid).
		/// </summary>
		public override bool ShouldSerialize()
		{
			// True when any one of the four parts differs from its defaults.
			return this.scatterAppearance.ShouldSerialize() || this.lineAppearance.ShouldSerialize() || this.dataAppearanceScatter.ShouldSerialize() || this.dataAppearanceLine.ShouldSerialize();
		}
	}
}
