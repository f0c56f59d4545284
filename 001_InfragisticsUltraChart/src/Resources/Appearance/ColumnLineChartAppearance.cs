using System;
using System.ComponentModel;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The ColumnLine Chart Type An object of this class will be used by the UltraChart.ColumnLine property.
	/// </summary>
	public class ColumnLineChartAppearance : ChartTypeAppearance 
	{
		#region Private Members

		/// <summary>
		/// These four are created only by the component constructor or by the setters. The
		/// parameterless constructor leaves them null.
		/// </summary>
		private ColumnChartAppearance columnAppearance;
		private LineChartAppearance   lineAppearance;
		private DataAppearance		dataAppearanceColumn;
		private DataAppearance		dataAppearanceLine;
		
		#endregion Private Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public ColumnLineChartAppearance() { }

		/// <summary>
		/// A constructor accepting a component object. 
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ColumnLineChartAppearance(IChartComponent component) : base(component) 
		{
			columnAppearance = new ColumnChartAppearance(component);
			// Updates are suppressed while SeriesSpacing is forced to 0. The earlier flag is then
			// restored rather than cleared, so a caller's own suppression survives. Column series
			// in this combined chart therefore start with no series spacing.
			bool save = columnAppearance.GetNoUpdate();
			columnAppearance.SetNoUpdate(true);
			columnAppearance.SeriesSpacing = 0;
			columnAppearance.SetNoUpdate(save);

			lineAppearance			= new LineChartAppearance(component);
			dataAppearanceColumn    = new DataAppearance(component);
			dataAppearanceLine      = new DataAppearance(component);
		}
		#endregion Constructor

		#region Line

		/// <summary>
		/// Gets or sets the Line property. Contains the display properties of the Line component for a ColumnLine chart.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("SR_1")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_16")]
		public LineChartAppearance Line 
		{
			get { return this.lineAppearance; }
			set 
			{
				// A null assignment is replaced by a new default appearance, so Line never holds
				// null after being set.
				if ( value == null )
					value = new LineChartAppearance(this.component);

				this.lineAppearance = value;
				// An appearance built elsewhere is rebound to this object's component before the
				// layer cache is invalidated.
				this.lineAppearance.SetComponent( this.component );
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache); 
			}
		}

		/// <summary>
		/// Determines whether the Line appearance properties are set (used by the PropertyGrid)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLine() 
		{
			return this.lineAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Line properties
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLine()
		{
			// Each Line property is reset in place, so the same LineChartAppearance instance is
			// kept instead of being replaced.
			this.lineAppearance.ResetDrawStyle();
			this.lineAppearance.ResetEndStyle();
			this.lineAppearance.ResetMidPointAnchors();
			this.lineAppearance.ResetNullHandling();
			this.lineAppearance.ResetStartStyle();
			this.lineAppearance.ResetThickness();
		}
		#endregion Line

		#region Column

		/// <summary>
		/// Gets or sets the Column property. Contains the display properties of the Column component for a ColumnLine chart.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("SR_1")]
		[LocalizedDescription("SR_16")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ColumnChartAppearance Column 
		{
			get { return this.columnAppearance; }
			set
			{
				if ( value == null )
				{
					// This repeats the constructor setup, so assigning null yields the same zero
					// SeriesSpacing as a new chart. The new instance is built with the component,
					// so no SetComponent is needed.
					columnAppearance = new ColumnChartAppearance(component);
					bool save = columnAppearance.GetNoUpdate();
					columnAppearance.SetNoUpdate(true);
					columnAppearance.SeriesSpacing = 0;
					columnAppearance.SetNoUpdate(save);
				}
				else 
				{
					this.columnAppearance = value;
					this.columnAppearance.SetComponent( this.component );
				}

				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determines whether the Column appearance properties are set (used by the PropertyGrid)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumn() 
		{
			return this.columnAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Column properties
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumn()
		{
			this.columnAppearance.ResetColumnSpacing();
			this.columnAppearance.ResetNullHandling();
			this.columnAppearance.ResetSeriesSpacing();
		}

		#endregion Column

		#region ColumnData

		/// <summary>
		/// Gets or sets the ColumnData property. Contains the display properties for the collection of data points of the ColumnData component of a ColumnLine chart 
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("SR_1")]
		[LocalizedDescription("SR_13")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DataAppearance ColumnData 
		{
			get { return dataAppearanceColumn; }
			set
			{
				if ( value == null )
				{
					value = new DataAppearance(component);
				}

				this.dataAppearanceColumn = value;
				this.dataAppearanceColumn.SetComponent(this.component);
				this.dataAppearanceColumn.SetDirty(true);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determines whether the ColumnData appearance properties are set (used by the PropertyGrid)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnData() 
		{
			return dataAppearanceColumn.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ColumnData properties
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumnData()
		{
			// Assigning null goes through the setter, which installs a fresh DataAppearance bound
			// to this component, marks it dirty and invalidates the layer cache.
			this.ColumnData = null;
		}

		#endregion ColumnData

		#region LineData

		/// <summary>
		/// Gets or sets the LineData property. Contains the display properties for the collection of data points of the LineData component of a ColumnLine chart 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_13")]
		[LocalizedCategory("SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DataAppearance LineData 
		{
			get { return dataAppearanceLine;  }
			set
			{
				if ( value == null )
				{
					value = new DataAppearance(component);
				}

				this.dataAppearanceLine = value;
				this.dataAppearanceLine.SetComponent(this.component);
				this.dataAppearanceLine.SetDirty(true);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determines whether the LineData appearance properties are set (used by the PropertyGrid)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineData() 
		{
			return dataAppearanceLine.ShouldSerialize();
		}

		/// <summary>
		/// Resets the LineData properties
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineData()
		{
			// This is the same reset as ResetColumnData: the setter replaces null with a new
			// default instance.
			this.LineData = null;
		}

		#endregion LineData

		#region DesignerCode
		/// <summary>
		/// Internal, single-point of entry from which the PropertyGrid detects if any of this objects should be serialized
		/// </summary>
		/// <returns>Returns true if at least one property has a non-default value set</returns>
		public override bool ShouldSerialize()
		{
			// Returns true as soon as any of the four child appearances has a non-default value;
			// evaluation stops at the first true.
			return ( columnAppearance.ShouldSerialize() || 
				     lineAppearance.ShouldSerialize() ||
					 dataAppearanceColumn.ShouldSerialize() ||
					 dataAppearanceLine.ShouldSerialize());
		}

		#endregion DesignerCode
	}
}
