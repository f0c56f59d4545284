using System.ComponentModel;
using System.Xml.Serialization;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The Appearance class for Column chart types.
	/// An object of this class will be used by the UltraChart.Column property.
	/// Appearance objects are used by the various Chart Types, to accurately depict what the chart will look like.
	/// </summary>
	public class ColumnChart3DAppearance : ChartTypeAppearance 
	{
		#region Private Members

		private int column_spacing = DefaultConstants.D_BarColumnInterSpacing;
		private NullHandling nullHandling = DefaultConstants.D_NullHandler;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public ColumnChart3DAppearance() {}

		/// <summary>
		/// A constructor accepting a component object. 
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ColumnChart3DAppearance(IChartComponent component):base(component) {}

		#endregion Constructor

		#region ColumnSpacing
		/// <summary>
		/// Gets or sets the amount of space in pixels or percentage between Column clusters.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_69")]
		public int ColumnSpacing
		{
			get 
			{
				return this.column_spacing;
			}
			set
			{
				// The value is checked against the range 0 to D_BarColumnInterSpacingMax before
				// the field is stored and the chart is updated.
				ValidatePropertyInt("ColumnSpacing", value, 0, DefaultConstants.D_BarColumnInterSpacingMax);
				this.column_spacing = value;
				this.UpdateAll(false, true);
			}
		}

		protected bool ShouldSerializeColumnSpacing()
		{
			// The designer writes ColumnSpacing out only when it differs from the default.
			return !(this.column_spacing == DefaultConstants.D_BarColumnInterSpacing);
		}

		/// <summary>
		/// Resets the ColumnSpacing property to its default value - DefaultConstants.D_BarColumnInterSpacing.
		/// </summary>
		public void ResetColumnSpacing()
		{
			// This goes through the setter rather than the field, so the range check and the chart
			// update also run on reset.
			this.ColumnSpacing = DefaultConstants.D_BarColumnInterSpacing;	
		}
		#endregion ColumnSpacing

		#region NullHandling
		/// <summary>
		/// The NullHandling enum determines how series data containing nulls will be plotted.
		/// </summary>
		/// <value>
		/// The default value is <i>DefaultConstants.D_NullHandler</i> (<i>NullHandling.DontPlot</i>).
		/// </value>
		[LocalizedDescription("TBD")]
		[NotifyParentProperty(true)]
		public NullHandling NullHandling
		{
			get { return this.nullHandling; }
			set
			{ 
				// Any NullHandling value is stored as given; unlike ColumnSpacing, there is no
				// range check here.
				this.nullHandling = value;
				this.UpdateAll(false, true);
			}
		}

		protected bool ShouldSerializeNullHandling()
		{ 
			return !(this.nullHandling == DefaultConstants.D_NullHandler);		
		}
		/// <summary>
		/// ResetNullHandling
		/// </summary>
		public void ResetNullHandling()
		{
			this.NullHandling = DefaultConstants.D_NullHandler;
		}
		#endregion NullHandling

		#region DesignerCode
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// Returns true if either property has left its default, so the whole object is
			// persisted only when something was changed.
			return (this.ShouldSerializeColumnSpacing() || this.ShouldSerializeNullHandling());
		}

		#endregion
	}
}
