using System;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The base class of every chart appearance. It keeps the managing component, a dirty flag
	/// (set by every change, cleared by the chart once it has read the appearance) and a no-update flag
	/// (while set, changes do not invalidate the chart).
	/// </summary>
	public class ChartAppearance : IChartComponent
	{
		#region Members

		/// <summary>
		/// The managing component (the chart control).
		/// </summary>
		protected IChartComponent component;

		private bool dirty = true;
		private bool noUpdate = false;

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public ChartAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ChartAppearance(IChartComponent component)
		{
			this.component = component;
		}

		#endregion Constructor

		#region Component, dirty and no-update flags

		/// <summary>
		/// Sets the managing component.
		/// </summary>
		public virtual void SetComponent(IChartComponent component)
		{
			this.component = component;
		}

		/// <summary>
		/// Returns true if the appearance changed since the chart last read it.
		/// </summary>
		public bool IsDirty()
		{
			return this.dirty;
		}

		/// <summary>
		/// Sets the dirty flag.
		/// </summary>
		public void SetDirty(bool dirty)
		{
			this.dirty = dirty;
		}

		/// <summary>
		/// Returns true while changes do not invalidate the chart.
		/// </summary>
		public bool GetNoUpdate()
		{
			return this.noUpdate;
		}

		/// <summary>
		/// Sets whether changes invalidate the chart.
		/// </summary>
		public void SetNoUpdate(bool noUpdate)
		{
			this.noUpdate = noUpdate;
		}

		/// <summary>
		/// Marks the appearance dirty and, unless updates are off, invalidates the chart.
		/// </summary>
		/// <param name="imageOnly">True if only the image must be redrawn, false if the layers must be rebuilt</param>
		/// <param name="invalidate">True to invalidate the chart</param>
		protected void UpdateAll(bool imageOnly, bool invalidate)
		{
			this.dirty = true;
			if (invalidate && !this.noUpdate && this.component != null)
			{
				this.component.Invalidate(imageOnly ? CacheLevel.ImageLevelCache : CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Throws an ArgumentOutOfRangeException if the value lies outside [min, max].
		/// </summary>
		protected void ValidatePropertyInt(string name, int value, int min, int max)
		{
			if (value < min || value > max)
			{
				throw new ArgumentOutOfRangeException(name, value, name + " must lie between " + min + " and " + max + ".");
			}
		}

		/// <summary>
		/// Returns true if at least one property has a non-default value (used by the PropertyGrid).
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			return false;
		}

		#endregion Component, dirty and no-update flags

		#region IChartComponent (handed on to the managing component)

		ChartAppearance IChartComponent.GetChartAppearance(ChartAppearanceTypes type)
		{
			return this.component == null ? null : this.component.GetChartAppearance(type);
		}

		bool IChartComponent.IsDesignMode()
		{
			return this.component != null && this.component.IsDesignMode();
		}

		void IChartComponent.DataValidity(bool valid, string message)
		{
			if (this.component != null)
				this.component.DataValidity(valid, message);
		}

		string[] IChartComponent.UserLayerIndex
		{
			get { return this.component == null ? null : this.component.UserLayerIndex; }
		}

		void IChartComponent.Invalidate(CacheLevel level)
		{
			if (this.component != null && !this.noUpdate)
				this.component.Invalidate(level);
		}

		#endregion IChartComponent
	}
}
