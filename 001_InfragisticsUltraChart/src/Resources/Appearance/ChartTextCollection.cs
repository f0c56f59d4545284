using System.Collections;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The chart texts of a chart type appearance.
	/// </summary>
	public class ChartTextCollection : CollectionBase
	{
		private ChartAppearance owner;

		/// <summary>
		/// A constructor accepting the appearance that owns the collection.
		/// </summary>
		public ChartTextCollection(ChartAppearance owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Gets or sets the chart text at the given index.
		/// </summary>
		public ChartTextAppearance this[int index]
		{
			get { return (ChartTextAppearance)this.List[index]; }
			set { this.List[index] = value; }
		}

		/// <summary>
		/// Adds a chart text and returns its index.
		/// </summary>
		public int Add(ChartTextAppearance chartText)
		{
			return this.List.Add(chartText);
		}

		/// <summary>
		/// Marks the owner dirty and redraws the chart after a change.
		/// </summary>
		private void Changed()
		{
			if (this.owner != null)
			{
				this.owner.SetDirty(true);
				((IChartComponent)this.owner).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		protected override void OnInsertComplete(int index, object value) { this.Changed(); }

		protected override void OnRemoveComplete(int index, object value) { this.Changed(); }

		protected override void OnSetComplete(int index, object oldValue, object newValue) { this.Changed(); }

		protected override void OnClearComplete() { this.Changed(); }
	}
}
