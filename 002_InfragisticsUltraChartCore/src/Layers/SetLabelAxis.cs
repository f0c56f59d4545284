/*
 * Draws the labels, ticks, gridlines and strip bands of a category, series or date axis for 2D
 * bar, column and line charts, and maps values on that axis to pixels. The axis keeps a data range
 * (dataMin, dataMax) and a visible window (m_WindowMinimum, m_WindowMaximum), linked through the
 * scale and scroll fractions: setting Minimum or Maximum rebuilds the window from those fractions,
 * and setting a window bound rebuilds the fractions from the window. Map and MapInverse convert
 * between values and pixels, either linearly or on a logarithmic ruler. FillSceneGraph picks the
 * stacked or non-stacked routine. Each routine first sets the pixel bounds and ranges of the chart
 * grid's X, X2, Y or Y2 axes, then adds primitives to the scene, with one branch for
 * GroupByCategory or ContinuousData and another for DateData. Every label is built by writing
 * values into ChartCore.Environment and then calling LabelFormatter.replaceKeywords, so those
 * writes must come first.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	using System;
	using System.Drawing;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Shared.Events;

	/// <summary>
	/// An axis to be used by 2D linear scenes. This axis class is appropriate for bar and
	/// lineplot graphs.
	/// </summary>
	public class SetLabelAxis : Axis
	{
		/// <summary>
		/// Specifies the additional space needed to push the series labels in the proper
		/// place.
		/// </summary>
		public int zeroLineSpan = 0;

		//the range of data shown in the current window of the chart
		double m_WindowInterval;

		//the minimum data value of the current window of the chart
		double m_WindowMinimum;

		//the maximum data value of the current window of the chart
		double m_WindowMaximum;

		//the axis type of this axis.
		SetLabelAxisType axisType;


		/// <summary>
		///	Minimum accessor for this axis class.
		///	</summary>
		public override object Minimum
		{
			// Returns the data minimum boxed as a double, so callers must cast or unbox it as
			// double.
			get
			{
				return this.dataMin;
			}
			set
			{
				// Accepts any object whose ToString parses as a double under the current culture;
				// a non-numeric string throws FormatException and a null value throws before
				// parsing.
				this.dataMin = Double.Parse(value.ToString());
				// Keeps the current scroll and scale fractions and rebuilds the window from the
				// new data range. With data 0..100, scale 0.5 and scroll 0.5, the window becomes
				// 25..75.
				CorrectWindowMinMax();
			}
		}

		/// <summary>
		///	Maximum accessor for this axis class.
		///	</summary>
		public override object Maximum
		{
			get
			{
				return this.dataMax;
			}
			set
			{
				// Same parsing rule as Minimum; the window is rebuilt afterwards so it stays at
				// the same relative position in the widened or narrowed data range.
				this.dataMax = Double.Parse(value.ToString());
				CorrectWindowMinMax();
			}
		}

		/// <summary>
		///	WindowMinimum accessor for this axis class.
		///	</summary>
		public override object WindowMinimum
		{
			get
			{
				return this.m_WindowMinimum;
			}
			set
			{
				// Only the window minimum moves, so the window range changes, and scale and scroll
				// are recomputed from it; the window maximum is left where it was.
				this.m_WindowMinimum = Double.Parse(value.ToString());
				CorrectScrollScale();
			}
		}

		/// <summary>
		///	WindowMaximum accessor for this axis class.
		///	</summary>
		public override object WindowMaximum
		{
			get
			{
				return this.m_WindowMaximum;
			}
			set
			{
				// Mirror of the WindowMinimum setter: the window maximum moves alone and scale and
				// scroll are recomputed from the new window.
				this.m_WindowMaximum = Double.Parse(value.ToString());
				CorrectScrollScale();
			}
		}

		/// <summary>
		///	WindowInterval accessor for this axis class.
		///	</summary>
		public override object WindowInterval
		{
			get
			{
				return this.m_WindowInterval;
			}
			set
			{
				this.m_WindowInterval = Double.Parse(value.ToString());
				// Caps the interval at the window's span as it stands now. Later changes to the
				// window do not re-apply this cap.
				if( this.m_WindowInterval > (double)this.WindowRange )
				{
					this.m_WindowInterval = (double)this.WindowRange;
				}
			}
		}

		/// <summary>
		///	Window Range accessor for this axis class.
		///	</summary>
		public override object WindowRange
		{
			get
			{
				// Visible span in data units, boxed as a double; it is zero when the window has
				// collapsed, and the interval formulas below then divide by zero.
				return ( this.m_WindowMaximum - this.m_WindowMinimum );
			}
		}
		
		/// <summary>
		///	Total Range accessor for this axis class.
		///	</summary>
		public override object TotalRange
		{
			get
			{
				// Full span of the data range in data units, boxed as a double.
				return ( this.dataMax - this.dataMin );
			}
		}

		/// <summary>
		///	IntervalPercentageWindow accessor for this axis class.
		///	</summary>
		public override double IntervalPercentageWindow
		{
			get
			{
				// Interval as a percentage of the visible span: an interval of 10 in a window of
				// 50 gives 20. Because this is double arithmetic, a zero window range gives
				// infinity or NaN rather than an exception.
				return ( this.m_WindowInterval * 100.0 / (double)this.WindowRange );

			}
			set
			{
				// Inverse of the getter: 20 percent of a window of 50 stores an interval of 10.
				this.m_WindowInterval = value * (double)this.WindowRange / 100.0;
			}
		}

		/// <summary>
		///	IntervalPercentageTotal accessor for this axis class.
		///	</summary>
		public override double IntervalPercentageTotal
		{
			get
			{
				// Same as IntervalPercentageWindow but measured against the whole data range.
				return ( this.m_WindowInterval  * 100.0 / (double)this.TotalRange );
			}
			set
			{
				// 20 percent of a total range of 100 stores an interval of 20.
				this.m_WindowInterval = value * (double)this.TotalRange / 100.0;
			}
		}

		/// <summary>
		///	IntervalCountWindow method for this axis class.
		///	</summary>
		public override void IntervalCountWindow( int n )
		{
			// Splits the window into n equal steps: a window of 100 with n = 4 gives 25. Since n
			// is converted to double, n = 0 gives infinity rather than an exception.
			this.m_WindowInterval = ( (double)this.WindowRange ) / ( n );
		}

		/// <summary>
		///	IntervalCountTotal method for this axis class.
		///	</summary>
		public override void IntervalCountTotal( int n )
		{
			// Splits the whole data range into n steps, with the same zero rule as
			// IntervalCountWindow.
			this.m_WindowInterval = ( (double)this.TotalRange ) / ( n );
		}

		/// <summary>
		///	IntervalFit method for this axis class.
		///	</summary>
		public override void IntervalFit( double totalWidth, double itemWidth )
		{
			// Scales the total range by the share of pixels one item takes. A total of 100, an
			// item width of 20 and a total width of 400 give 5. The value goes through the
			// WindowInterval setter, so it is still capped at the window range.
			this.WindowInterval = ( ( (double)this.TotalRange ) * itemWidth / totalWidth );
		}

		/// <summary>
		///	Method to correct the scroling scale of the scroll.
		///	</summary>
		void CorrectScrollScale( )
		{
			// Scale is the fraction of the data range that is visible: a window of 25..75 over
			// data 0..100 gives 0.5.
			this.m_Scale = ( (double)this.WindowRange ) / ( (double)this.TotalRange );
			// Scroll is where the window start sits within the data range that is not visible. For
			// the same example it is (25 - 0) / (0.5 * 100) = 0.5. When the whole range is
			// visible, the divisor would be zero, so scroll is forced to 0.
			this.m_Scroll = ( m_Scale == 1.0 ) ? 0.0 : ( m_WindowMinimum - this.dataMin ) / ( ( 1.0 - m_Scale ) * (double)TotalRange );
		}
		
		/// <summary>
		///	Method to correct the minimum and maximum of the window.
		///	</summary>
		protected override void CorrectWindowMinMax( )
		{
			// Exact inverse of CorrectScrollScale. With data 0..100, scroll 0.5 and scale 0.5, the
			// window start is 0 + 0.5 * 0.5 * 100 = 25.
			this.m_WindowMinimum = dataMin + ( m_Scroll * ( 1.0 - m_Scale ) * (double)this.TotalRange );
			// The window end is the start plus the visible share of the total range: 25 + 0.5 *
			// 100 = 75.
			this.m_WindowMaximum = m_WindowMinimum + ( m_Scale * (double)this.TotalRange );
		}

		/// <summary>
		///	Maps a data item onto the corrolating pixel item.
		///	</summary>
		public override double Map( object d_i )
		{
			// The value is parsed from its string form, so any boxed number or numeric string is
			// accepted.
			double dataValue = Double.Parse( d_i.ToString() );
			// This starting value is replaced in both branches below.
			double pMap = m_WindowMinimum;
			// A logarithmic ruler maps the value through its exponent; any other ruler type uses
			// the linear window mapping.
			if( this.RulerType == NumericAxisType.Logarithmic )
			{
				pMap = this.logmap(dataValue);
			}
			else
			{
				pMap = this.linear(dataValue);
			} 
			return pMap;

		}
	
		/// <summary>
		///	Linear mapping method.
		///	</summary>
		double linear(double d_i)
		{
			// Places the value by its fraction of the window across the pixel range. With a window
			// of 0..10, MapMinimum 50, MapRange 200 and a value of 2.5, the result is 50 + 200 *
			// 0.25 = 100. Values outside the window map outside the pixel range.
			return MapMinimum + MapRange * ( d_i - m_WindowMinimum ) / (double)WindowRange;
		}

		/// <summary>
		///	Log mapping method.
		///	</summary>
		double logmap(double d_i)
		{
			// A zero value is given exponent 1 instead of the logarithm of zero, and negative
			// values use their magnitude. Exponent_min and Exponent_Range come from the base axis.
			double temp = ( d_i == 0) ? 1.0 : Math.Log(Math.Abs(d_i),LogBase);
			// The exponent is placed linearly between the exponent bounds, in the same way linear
			// places a value within the window.
			return this.MapMinimum + this.MapRange * ( (temp - this.Exponent_min) / this.Exponent_Range );
		}

		/// <summary>
		///	Maps a pixel item onto the corrolating data item.
		///	</summary>
		public override object MapInverse( double d_i )
		{
			// Chooses the inverse that matches the ruler type used by Map, so Map followed by
			// MapInverse returns the original value for positive inputs.
			object result;
			if( this.RulerType == NumericAxisType.Logarithmic )
			{
				result = this.logmapInverse( d_i );
			}
			else
			{
				result = this.linearInverse( d_i );
			}
			return result;
		}
			
		/// <summary>
		///	Linear inverse mapping method.
		///	</summary>
		double linearInverse( double m_i )
		{
			// Exact inverse of linear: with the same numbers as in linear, pixel 100 gives 0 +
			// (100 - 50) * 10 / 200 = 2.5.
			return m_WindowMinimum + ( m_i - MapMinimum ) * (double)WindowRange / MapRange;
		}

		/// <summary>
		///	Log inverse mapping method.
		///	</summary>
		double logmapInverse( double d_i )
		{
			// Turns the pixel back into an exponent and raises LogBase to it. The result is always
			// positive, so the sign of a negative input is not recovered, and zero comes back as
			// LogBase to the power 1.
			return Math.Pow( LogBase, ( d_i - this.MapMinimum ) * this.Exponent_Range / this.MapRange + this.Exponent_min );
		}

		/// <summary>
		///	Boolean decider on whether the specified item falls in the
		///	minimum and maximum of the window.
		///	</summary>
		public override bool ItemVisible( object d_i )
		{
			// Same string-based parsing as Map.
			double temp = Double.Parse(d_i.ToString());
			// Both window bounds are inclusive, so a value exactly on either edge counts as
			// visible.
			return ( temp >= m_WindowMinimum ) && ( temp <= m_WindowMaximum ); 
		}

		/// <summary>
		///	Constructor for a linearly scaled 2D axis.
		///	</summary>
		public SetLabelAxis(IChartComponent component, ChartCore core, AxisNumber axisNumber,SetLabelAxisType labelAxisType):base(component,core,axisNumber)
		{			
			// Stored first because the label formats below depend on it and FillSceneGraph later
			// branches on it.
			axisType = labelAxisType;

			// Picks the default label style by axis number; any axis number other than X, X2 or Y2
			// falls back to the Y default.
			if(this.axisNumber == AxisNumber.X_Axis)
			{
				labelStyle = DefaultConstants.D_AxisXLabelStyle.Copy();
			}
			else if(this.axisNumber == AxisNumber.X2_Axis)
				labelStyle = DefaultConstants.D_AxisX2LabelStyle.Copy();
			else if( this.axisNumber == AxisNumber.Y2_Axis)
				labelStyle=DefaultConstants.D_AxisY2LabelStyle.Copy();
			else
				labelStyle=DefaultConstants.D_AxisYLabelStyle.Copy();
		
			// ContinuousData gets an empty series label format, so its series labels render as
			// empty text. Every type uses the same item label format.
			if(this.axisType == SetLabelAxisType.ContinuousData )
			{
				itemLabelFormat = DefaultConstants.D_AxisLabelFormatSet;
				seriesLabelFormat="";
			}
			else
			{
				itemLabelFormat = DefaultConstants.D_AxisLabelFormatSet;
				seriesLabelFormat=DefaultConstants.D_AxisLabelFormatSeries;
			}
		}

		/// <summary>
		/// Draws only what the base axis draws, with none of the label, tick or strip logic of this
		/// class.
		/// </summary>
		private void FillSceneGraphNonStackedAdvance(SceneGraph scene)
		{
			base.FillSceneGraph( scene );
		}

		/// <summary>
		/// Non-stacked drawing: it sets the grid axes' pixel and data ranges, then lays out labels,
		/// ticks, gridlines and strips according to the axis type.
		/// </summary>
		private void FillSceneGraphNonStacked(SceneGraph scene)
		{
			// The base class fills its part of the scene before this routine adds anything.
			base.FillSceneGraph( scene );
			// The appearance is fetched here but only checked after the grid axes are configured,
			// so those axes are set even when this returns early.
			Infragistics.UltraChart.Resources.Appearance.AxisAppearance   cAxis		= (Infragistics.UltraChart.Resources.Appearance.AxisAppearance)this.GetAppearance();
			//(4) Calculate & Get the affine for minimum & maximum of Axis.
			Infragistics.UltraChart.Resources.Appearance.ColumnChartAppearance columnPE = null;
			// columnPE and barPE stay null unless the chart type matches and the cast succeeds;
			// later, whether they are null decides how spacing is counted.
			Infragistics.UltraChart.Resources.Appearance.BarChartAppearance barPE = null;
			// The grid's "X" entry is read as an IAdvanceAxis and is used both for ranges here and
			// for Map calls during layout.
			Infragistics.UltraChart.Core.IAdvanceAxis xAxis = (Infragistics.UltraChart.Core.IAdvanceAxis)this.ChartCore.GetChartLayer().Grid["X"];
			// Only the X axis configures the X grid axis, and not for date data, which is handled
			// separately below.
			if( xAxis != null	&& 
				  this.axisNumber == AxisNumber.X_Axis		&& 
				  this.axisType != SetLabelAxisType.DateData )
			{
				// The X grid axis spans the chart layer's outer bound from left to right in
				// pixels.
				xAxis.MapMinimum = this.ChartCore.GetChartLayer().OuterBound.Left;
				xAxis.MapMaximum = this.ChartCore.GetChartLayer().OuterBound.Right;
				if( this.axisType == SetLabelAxisType.GroupByCategory )
				{
					// Grouped data uses one data unit per cell: 3 rows and 4 columns give a
					// maximum of 12.
					xAxis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetColumnCount() * this.ChartCore.GetChartLayer().ChartData.GetRowCount();
					if(this.ChartCore.ChartType == ChartType.ColumnChart)
					{
						try
						{
							columnPE = (Infragistics.UltraChart.Resources.Appearance.ColumnChartAppearance)this.ChartCore.GetChartLayer().GetAppearance();
							int rowCount	= this.ChartCore.GetChartLayer().ChartData.GetRowCount();
							int columnCount	= this.ChartCore.GetChartLayer().ChartData.GetColumnCount();
							// Adds the gaps, counted in item widths. With 3 rows, 4 columns,
							// SeriesSpacing 1 and ColumnSpacing 1, the maximum is 12 + 2 * 1 + 3 *
							// 1 * 3 = 23. This matches how spacingOffset grows in the layout loop
							// below.
							xAxis.Maximum = rowCount * columnCount + (rowCount - 1)*columnPE.SeriesSpacing + (columnCount - 1) * columnPE.ColumnSpacing * rowCount; 
						}
						catch (InvalidCastException)
						{
						}
					}
				}
				else
				{
					// Ungrouped data puts the first column at 0 and the last at columns - 1, so 4
					// columns give the range 0..3.
					xAxis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetColumnCount() - 1;
				}
				xAxis.Minimum = 0;
			}
			//(4) Calculate & Get the affine for minimum & maximum of Axis.
			Infragistics.UltraChart.Core.IAdvanceAxis x2Axis = (Infragistics.UltraChart.Core.IAdvanceAxis)this.ChartCore.GetChartLayer().Grid["X2"];			
			// The X2 axis gets the same setup as X, but only when this axis is X2.
			if( x2Axis != null	&& 
				this.axisNumber == AxisNumber.X2_Axis		&& 
				this.axisType != SetLabelAxisType.DateData )
			{
				x2Axis.MapMinimum = this.ChartCore.GetChartLayer().OuterBound.Left;
				x2Axis.MapMaximum = this.ChartCore.GetChartLayer().OuterBound.Right;
				if( this.axisType == SetLabelAxisType.GroupByCategory)
				{
					x2Axis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetColumnCount() * this.ChartCore.GetChartLayer().ChartData.GetRowCount();
					// When the core supplies separate data for this axis number, its row and
					// column counts replace those of the chart layer.
					if(this.ChartCore.getProperDataForMultipleChart(this.axisNumber)!=null)
						x2Axis.Maximum = this.ChartCore.getProperDataForMultipleChart(this.axisNumber).GetColumnCount() * this.ChartCore.getProperDataForMultipleChart(this.axisNumber).GetRowCount();
				}
				else
				{
					// Ungrouped X2 range, using the separate data's column count when it exists.
					x2Axis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetColumnCount() - 1;
					if(this.ChartCore.getProperDataForMultipleChart(this.axisNumber)!=null)
						x2Axis.Maximum = this.ChartCore.getProperDataForMultipleChart(this.axisNumber).GetColumnCount() - 1;
				}
				x2Axis.Minimum = 0;
			}

			
			//(5) Division of axis bounds & labeling.
			Infragistics.UltraChart.Core.IAdvanceAxis dateXAxis = (Infragistics.UltraChart.Core.IAdvanceAxis)this.ChartCore.GetChartLayer().Grid["X"];
			// For date data, the same "X" grid entry gets one unit per row, from 0 to the row
			// count, so Map(i) and Map(i + 1) bound row i.
			if( dateXAxis != null && this.axisNumber == AxisNumber.X_Axis && this.axisType == SetLabelAxisType.DateData )
			{
				dateXAxis.MapMinimum = this.ChartCore.GetChartLayer().OuterBound.Left;
				dateXAxis.MapMaximum = this.ChartCore.GetChartLayer().OuterBound.Right;
				// With 10 rows, the maximum is 10 and each row takes one tenth of the pixel width.
				dateXAxis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetRowCount();
				dateXAxis.Minimum = 0;
			}
			
			//(4) Calculate & Get the affine for minimum & maximum of Axis.
			Infragistics.UltraChart.Core.IAdvanceAxis yAxis = null;
			// The Y2 axis drives the "Y2" grid axis; every other axis number, X ones included,
			// drives "Y".
			if(this.axisNumber != AxisNumber.Y2_Axis)
			{
				yAxis = (Infragistics.UltraChart.Core.IAdvanceAxis)this.ChartCore.GetChartLayer().Grid["Y"];
			}
			else
			{
				yAxis = (Infragistics.UltraChart.Core.IAdvanceAxis)this.ChartCore.GetChartLayer().Grid["Y2"];
			}
			// This runs whatever this axis's orientation is, so drawing an X axis also resets the
			// Y grid axis ranges.
			if( yAxis != null )
			{
				// The minimum is the bottom and the maximum is the top, so larger values get
				// smaller pixel Y. The visibility checks below compare in reverse for this reason.
				yAxis.MapMinimum = this.ChartCore.GetChartLayer().OuterBound.Bottom;
				yAxis.MapMaximum = this.ChartCore.GetChartLayer().OuterBound.Top;
				if( this.axisType == SetLabelAxisType.GroupByCategory )
				{
					yAxis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetColumnCount() * this.ChartCore.GetChartLayer().ChartData.GetRowCount();
					if(this.ChartCore.ChartType == ChartType.BarChart)
					{
						try
						{
							barPE = (Infragistics.UltraChart.Resources.Appearance.BarChartAppearance)this.ChartCore.GetChartLayer().GetAppearance();
							int rowCount	= this.ChartCore.GetChartLayer().ChartData.GetRowCount();
							int columnCount	= this.ChartCore.GetChartLayer().ChartData.GetColumnCount();
							// Bar-chart counterpart of the column formula, using BarSpacing
							// between bars.
							yAxis.Maximum = rowCount * columnCount + (rowCount - 1)*barPE.SeriesSpacing + (columnCount - 1) * barPE.BarSpacing * rowCount; 
						}
						catch (InvalidCastException)
						{
						}
					}
				}
				else
				{
					// Ungrouped data again runs from 0 to columns - 1.
					yAxis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetColumnCount() - 1;
				}
				yAxis.Minimum = 0;
			}

			// Nothing is drawn without an axis appearance; the grid ranges above are already set.
			if( cAxis == null )
				return;

			// axisSpan is the pixel length along this axis, measured between the base's start and
			// end points.
			int axisSpan = 0;
			// On a horizontal axis, all three label orientations get the same alignment: centred
			// horizontally and hanging below the axis, or sitting above it when the axis is docked
			// at the top.
			if( ( this.drawingStyle & AxisStyle.OrientationHorizontal ) > 0 )
			{
				axisSpan = this.endPoint.X - this.startPoint.X;
				if( this.labelStyle.Orientation == TextOrientation.VerticalLeftFacing )
				{
					this.labelStyle.VerticalAlign	 = StringAlignment.Near;
					this.labelStyle.HorizontalAlign = StringAlignment.Center;
					if( ( this.drawingStyle & AxisStyle.DockingStyleTop ) > 0 )
					{
						this.labelStyle.VerticalAlign = StringAlignment.Far;
					}
				}
				else if( this.labelStyle.Orientation == TextOrientation.Horizontal )
				{
					this.labelStyle.VerticalAlign	 = StringAlignment.Near;
					this.labelStyle.HorizontalAlign = StringAlignment.Center;
					if( ( this.drawingStyle & AxisStyle.DockingStyleTop ) > 0 )
					{
						this.labelStyle.VerticalAlign = StringAlignment.Far;
					}
				}
				else if( this.labelStyle.Orientation == TextOrientation.VerticalRightFacing )
				{
					this.labelStyle.VerticalAlign	 = StringAlignment.Near;
					this.labelStyle.HorizontalAlign = StringAlignment.Center;
					if( ( this.drawingStyle & AxisStyle.DockingStyleTop ) > 0 )
					{
						this.labelStyle.VerticalAlign = StringAlignment.Far;
					}
				}
				// Series labels on a horizontal axis are turned to read vertically.
				this.seriesLabelStyle.Orientation = TextOrientation.VerticalRightFacing;
			}
			// On a vertical axis, item labels are right-aligned so they end at the axis, or
			// left-aligned when the axis is docked on the right.
			if( ( this.drawingStyle & AxisStyle.OrientationVertical ) > 0 )
			{
				axisSpan = this.endPoint.Y - this.startPoint.Y;
				this.labelStyle.HorizontalAlign = StringAlignment.Far;
				this.labelStyle.VerticalAlign = StringAlignment.Center;
				if(( this.drawingStyle & AxisStyle.DockingStyleRight) > 0)
				{
					this.labelStyle.HorizontalAlign = StringAlignment.Near;
				}
				this.seriesLabelStyle.Orientation = TextOrientation.VerticalLeftFacing;
				this.seriesLabelStyle.HorizontalAlign = StringAlignment.Center;
				this.seriesLabelStyle.VerticalAlign = StringAlignment.Center;
			}



			// index is the running cell index, ednum the number of items per group, and startnum
			// the number of groups, set by axis type below.
			int index = 0;
			int ednum = 0;
			int labelMaxWidth = 0 ;
			// columncount is used for label placement, while ednum decides group size in the
			// mapping calls.
			int columncount = data.GetColumnCount();
			int startnum = 0;

			// ContinuousData is one group of columns - 1 items with no spacing. GroupByCategory is
			// one group per row with one item per column. Any other type leaves both counts at
			// zero, and neither drawing block below runs for it.
			if(this.axisType == SetLabelAxisType.ContinuousData)
			{
				startnum = 1;
				ednum = data.GetColumnCount() - 1;
				this.interItemSpacing = 0;
				this.interSeriesSpacing = 0;
			}
			else if( this.axisType == SetLabelAxisType.GroupByCategory)
			{
				startnum = data.GetRowCount();
				ednum = data.GetColumnCount();
			}
			else if( this.axisType == SetLabelAxisType.DateData )
			{
				// DateData counts are set here, but the date block below uses the row count and
				// dates directly.
				startnum = 1;
				ednum = data.GetRowCount() - 1 ;
				this.interItemSpacing = 0;
				this.interSeriesSpacing = 0;
			}

			//****************************************************
			//($A) KEY BLOCK (for group by category & continuous 
			//data type ) for plotting axis data.
			if( this.axisType == SetLabelAxisType.GroupByCategory || this.axisType == SetLabelAxisType.ContinuousData )
			{
				//(1) Initialize for following functions.
				System.Drawing.Point axisPointStart = new System.Drawing.Point(0);
				// axisPointEnd marks the group centre used by series labels and major ticks;
				// axisPointStart marks each item used by item labels and minor marks.
				System.Drawing.Point axisPointEnd = new System.Drawing.Point(0);
				int itemnum = 0;
				int spacingOffset = 0;
				// eachnum is the total number of units along the axis, starting from one unit per
				// cell.
				int eachnum = startnum * ednum;
				double ODS = 0;
				if( columnPE != null )
				{
					// Adds gaps in item widths. With 3 rows, 4 columns and both spacings 1, that
					// is 12 + 2 + 9 = 23 units, and an axisSpan of 460 gives ODS = 20 pixels per
					// unit.
					eachnum += ( startnum - 1 ) * columnPE.SeriesSpacing + ( ednum - 1 ) * columnPE.ColumnSpacing * startnum;
					ODS = (double)axisSpan / eachnum;
					// The spacings are copied into the axis fields that setDataItemLinear reads,
					// so item positions match the appearance's gaps.
					this.interItemSpacing = columnPE.ColumnSpacing; // in item widths, as setDataItemLinear counts them
					this.interSeriesSpacing = columnPE.SeriesSpacing; // in item widths, as setDataItemLinear counts them
				}
				else if( barPE != null )
				{
					eachnum += ( startnum - 1 ) * barPE.SeriesSpacing + ( ednum - 1 ) * barPE.BarSpacing * startnum;
					ODS = (double)axisSpan / eachnum;
					this.interItemSpacing = barPE.BarSpacing; // in item widths, as setDataItemLinear counts them
					this.interSeriesSpacing = barPE.SeriesSpacing; // in item widths, as setDataItemLinear counts them
				}
				else
				{
					// Without a column or bar appearance, the item width comes from the shared
					// helper using the axis's own spacing fields.
					ODS = Axis.setDataItemWidth( startnum * ednum, ednum, this.interSeriesSpacing,this.interItemSpacing, axisSpan );
				}

				//Add a check to make sure that the Series Spacing is at least as big as the Item Spacing.
				if (this.interSeriesSpacing<this.interItemSpacing)
				{
					// Series spacing is raised to at least the item spacing, so the gap between
					// groups is never narrower than the gap between items.
					this.interSeriesSpacing = this.interItemSpacing;
				}

				// (2) Make text array.
				Infragistics.UltraChart.Core.Primitives.Text[] label = new Infragistics.UltraChart.Core.Primitives.Text[startnum];
				int nextDistOr2 = 0;
				int nextDist;
				// Strip lines use a countdown over groups, starting at Interval - 1. Without strip
				// lines, Int32.MaxValue keeps the countdown from reaching zero.
				if( ( this.drawingStyle & Infragistics.UltraChart.Shared.Styles.AxisStyle.StripLineVisible ) != 0 )
				{
					nextDistOr2 = cAxis.StripLines.Interval;
					nextDist = nextDistOr2 - 1;
				}
				else
				{
					nextDist = Int32.MaxValue;
				}
				// Starts false here, because this block runs only for GroupByCategory or
				// ContinuousData.
				bool leftRight = this.axisType == SetLabelAxisType.GroupBySeries;
				//(2) iterate for every data item.
				//here for categorical values even though there is only 
				//one series we need to paintit as it has got colors by
				//fill index
				for( int i = 0; i < startnum; i++ )
				{
					// index is the first cell of group i, so with 4 items per group, group 2
					// starts at cell 8.
					index = i * ednum;
					//Mapping main.
					itemnum = Axis.setDataItemLinear( startnum * ednum,ednum, interSeriesSpacing, interItemSpacing,axisSpan,index ) + (int)( ODS * ( ednum / 2.0 ) );
					// Each time the countdown hits zero, the toggle flips and the countdown
					// resets; a band is drawn only on every other flip.
					if( this.axisType == SetLabelAxisType.GroupByCategory && nextDist == 0 )
					{
						leftRight = !leftRight;
						nextDist = nextDistOr2;
						if( leftRight || this.axisType == SetLabelAxisType.GroupBySeries )
						{
							// The band fills the gridline extent between span_1 and span_2, less 2
							// pixels; if that is not positive, no band is drawn.
							int stripHeight = span_2 - span_1 - 2;
							int stripWidth = 1;
							bool widthMoreThanPoint = false;
							if( stripHeight > 0 )
							{
								Infragistics.UltraChart.Core.Primitives.Box box = null;
								if( ( this.drawingStyle & AxisStyle.OrientationHorizontal ) != 0 )
								{
									if( columnPE != null )
									{
										// The band covers each item plus its following column gap;
										// when series spacing exists, it is widened by half an
										// item on each side.
										stripWidth = columnPE.ColumnSpacing + 1;
										widthMoreThanPoint = columnPE.SeriesSpacing > 0 ;
									}
									// Ends are mapped on the X grid axis in spaced units. With
									// index 4, 4 items, ColumnSpacing 1 and spacingOffset 4, the
									// band runs from Map(8) to Map(16).
									int xmin1 = (int)Math.Round( xAxis.Map(index+spacingOffset) );
									int xmax1 = (int)Math.Round( xAxis.Map(index+ednum*stripWidth+spacingOffset) );
									int xlen = xmax1 - xmin1;
									box = new Infragistics.UltraChart.Core.Primitives.Box(new System.Drawing.Point( (int)( xmin1 - ( widthMoreThanPoint ? ODS / 2.0 : 0.0 ) ) ,span_1 ), xlen + ( widthMoreThanPoint ? (int)ODS : 0 ), stripHeight );
								}
								else if( ( this.drawingStyle & AxisStyle.OrientationVertical ) != 0 )
								{
									if( barPE != null )
									{
										stripWidth = barPE.BarSpacing + 1;
										widthMoreThanPoint = barPE.SeriesSpacing > 0 ;
									}
									// Vertical bands are mapped the same way on the Y grid axis,
									// where the start maps to a larger pixel Y than the end.
									int ymin1_ = (int)Math.Round( yAxis.Map(index+spacingOffset) );
									int ymax1_ = (int)Math.Round( yAxis.Map(index+spacingOffset+ednum*stripWidth) );
									if( widthMoreThanPoint )
									{
										// Measures one unit's pixel height near the band's middle.
										// Half of that is then added to the bottom and taken from
										// the top, so the band grows by half a unit each way.
										int ymin1 = (int)Math.Round( yAxis.Map(index+spacingOffset+ednum*stripWidth/2 ) );
										int ymax1 = (int)Math.Round( yAxis.Map(index+spacingOffset+ednum*stripWidth/2+1 ) );
										int offs = ( ymin1 - ymax1 ) / 2;
										ymin1_ += offs;
										ymax1_ -= offs;
									}
									// The length is bottom minus top, which is positive because Y
									// pixels shrink upward.
									int ylen = ymin1_ - ymax1_;
									box = new Infragistics.UltraChart.Core.Primitives.Box(new System.Drawing.Point(span_1,ymax1_), stripHeight, ylen );
								}

								if( box != null )
								{
									// The band takes its paint from the strip line appearance and
									// uses its stroke as the draw colour.
									box.PE = cAxis.StripLines.PE;
									box.drawColor = box.PE.Stroke;
									box.Path = this.Path;
									scene.Add(box);
								}
							}
						}
					}

					//to enable docking with labels on top.
					if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
					{
						// The group centre sits 7 pixels above a top-docked axis and 7 pixels
						// below any other horizontal axis.
						if( ( this.drawingStyle & AxisStyle.DockingStyleTop ) > 0 )
						{
							axisPointEnd = new System.Drawing.Point(this.startPoint.X + itemnum,this.startPoint.Y - 7);
						}
						else
						{
							axisPointEnd = new System.Drawing.Point(this.startPoint.X + itemnum,this.startPoint.Y + 7);
						}
					}
					if( ( this.drawingStyle & AxisStyle.OrientationVertical ) > 0 )
					{
						// On a vertical axis, the group centre is 2 pixels right of the axis line
						// at the group's height.
						axisPointEnd = new System.Drawing.Point(this.startPoint.X + 2 ,this.startPoint.Y + itemnum );
					}


					//(4) Get a text & add it to the scene.
					if( (this.drawingStyle & AxisStyle.MajorLabelVisible) > 0 )
					{
						object labelData = "";
						// The row label is written into the environment before replaceKeywords,
						// which reads it while filling in the series format.
						labelData = data.GetRowLabel(i);
						ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = labelData;
						ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.AxisMajor;
						string labelString = LabelFormatter.replaceKeywords( this.seriesLabelFormat );
						int textLeft = axisPointEnd.X + this.LabelDx;
						int textTop = axisPointEnd.Y + this.LabelDy;
						// For grouped horizontal axes, the label is centred between the group's
						// first unit and its last unit plus inner gaps. With 4 columns and both
						// spacings 1, row 1 starts at offset 4, so it spans Map(8) to Map(15).
						if( this.axisType == SetLabelAxisType.GroupByCategory && (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							int spos1, spos2;
							if( columnPE != null )
							{
								spos1 = (int)Math.Round( xAxis.Map(columncount*i+spacingOffset) );
								spos2 = (int)Math.Round( xAxis.Map(columncount*(i+1)+spacingOffset+(columncount-1)*columnPE.ColumnSpacing) );
							}
							else
							{
								spos1 = (int)Math.Round( xAxis.Map(columncount*i+spacingOffset) );
								spos2 = (int)Math.Round( xAxis.Map(columncount*(i+1)+spacingOffset) );
							}
							textLeft = (spos1 + spos2)/2;
						}
						else if( this.axisType == SetLabelAxisType.GroupByCategory && (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							// Vertical counterpart: the label is centred on the group's pixel
							// height using the Y grid axis and BarSpacing.
							int spos1, spos2;
							if( barPE != null )
							{
								spos1 = (int)Math.Round( yAxis.Map(columncount*i+spacingOffset) );
								spos2 = (int)Math.Round( yAxis.Map(columncount*(i+1)+spacingOffset+(columncount-1)*barPE.BarSpacing) );
							}
							else
							{
								spos1 = (int)Math.Round( yAxis.Map(columncount*i+spacingOffset) );
								spos2 = (int)Math.Round( yAxis.Map(columncount*(i+1)+spacingOffset) );
							}
							textTop = (spos1 + spos2)/2;
						}

						Infragistics.UltraChart.Core.Primitives.Text temp = new Infragistics.UltraChart.Core.Primitives.Text(new System.Drawing.Point(textLeft,textTop),labelString);
						temp.labelStyle = this.seriesLabelStyle;
						label[i] = temp;
						temp.Path = this.Path;
						// Grouped labels are added only when strictly inside the axis's pixel
						// range; vertically that means between the top (MapMaximum) and the bottom
						// (MapMinimum). Continuous series labels are always added.
						if ((this.drawingStyle & AxisStyle.OrientationVertical) > 0 && this.axisType == SetLabelAxisType.GroupByCategory)
						{
							if (textTop > yAxis.MapMaximum && textTop < yAxis.MapMinimum)
							{
								scene.Add(temp);
							}
						}
						else if ((this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 && this.axisType == SetLabelAxisType.GroupByCategory)
						{
							if (textLeft < xAxis.MapMaximum && textLeft > xAxis.MapMinimum)
							{
								scene.Add(temp);
							}
						}
						else
						{
							scene.Add(temp);
						}
					}

					//(2) iterate for every data item.
					// Two set of labels will be drawn (1) xAxis Labels (2) series Labels in horizontal 
					// (1) Labels which are drawn at the bottom with ItemLabel Values are SetLabels
					// (2) Labels which are drawn at the left verticaly with SeriesLabels.


					for( int j = 0; j < columncount; j++ )
					{
						// For ContinuousData, the strip countdown is checked per item, while it is
						// decremented once per group.
						if( axisType == SetLabelAxisType.ContinuousData && nextDist == 0 )
						{
							leftRight = !leftRight;
							if( leftRight )
							{
								int stripHeight = span_2 - span_1 - 2;
								if( stripHeight > 0 )
								{
									Infragistics.UltraChart.Core.Primitives.Box box = null;
									if( ( this.drawingStyle & AxisStyle.OrientationHorizontal ) != 0 )
									{
										// An X2 axis maps through the X2 grid axis and any other
										// horizontal axis through X, so bands line up with that
										// axis's own range.
										IAdvanceAxis AXIS = (this.axisNumber == AxisNumber.X2_Axis ) ? x2Axis : xAxis;
										int xmin1 = (int)Math.Round( AXIS.Map(j) );
										int xmax1 = (int)Math.Round( AXIS.Map(j+nextDist) );
										int xlen = xmax1 - xmin1;
										box = new Infragistics.UltraChart.Core.Primitives.Box(new System.Drawing.Point( xmin1, span_1 ), xlen, stripHeight );
									}
									else if( ( this.drawingStyle & AxisStyle.OrientationVertical ) != 0 )
									{
										int ymin1_ = (int)Math.Round( yAxis.Map(j) );
										int ymax1_ = (int)Math.Round( yAxis.Map(j+nextDist) );
										int ylen = ymin1_ - ymax1_;
										box = new Infragistics.UltraChart.Core.Primitives.Box(new System.Drawing.Point(span_1,ymax1_), stripHeight, ylen );
									}

									if( box != null )
									{
										box.PE = cAxis.StripLines.PE;
										box.drawColor = box.PE.Stroke;
										box.Path = this.Path;
										scene.Add(box);
									}
									// The countdown restarts only after a band has been built.
									nextDist = nextDistOr2;
								}
							}
						}

						//Mapping main.
						index = i * ednum + j;
						itemnum = Axis.setDataItemLinear(startnum * ednum,ednum,interSeriesSpacing,interItemSpacing,axisSpan,index );
						int halfSkip = 0;
						// When HorzVertLabelOffset is set, item points shift by half an item
						// width, onto the item's middle.
						if( this.HorzVertLabelOffset ) halfSkip = (int)Axis.setDataItemWidth( startnum * ednum,ednum, interSeriesSpacing, interItemSpacing, axisSpan ) / 2;


						if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							axisPointStart = new System.Drawing.Point(startPoint.X + itemnum + halfSkip,startPoint.Y);
						}
						if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							axisPointStart = new System.Drawing.Point( startPoint.X , startPoint.Y + itemnum + halfSkip);
						}

						//(3) Get a text & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MajorLabelVisible) > 0 )
						{
							object labelData = "";
							
							// The column label and the cell value are written into the environment
							// before formatting, so the item format can use either.
							labelData = data.GetColumnLabel(j);
							ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.AxisMajor;
							ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = labelData;
							if( ( this.drawingStyle & AxisStyle.OrientationVertical ) > 0 )
							{
								// Vertical axes read the cell counted back from the last row and
								// last column: with 3 rows and 4 columns, i = 0 and j = 0 read
								// cell (2, 3).
								int tempColumn = data.GetColumnCount() - j - 1;
								int tempRow = data.GetRowCount() - i - 1;
								ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = ( data.IsColumnNumeric(tempRow,tempColumn) ) ? data.GetValue(tempRow,tempColumn) : data.GetStringValue(tempRow,tempColumn);
							}
							else
								ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = ( data.IsColumnNumeric(i,j) ) ? data.GetValue(i,j) : data.GetStringValue(i,j);

							// The raw data behind the filter is used to inspect the type of the
							// row label column.
							IChartDataFilter cdf = (IChartDataFilter)this.data;
							IChartData chartData = cdf.GetRawData();
							if( this.data.GetUseRowLabels() )
							{
								int labelRow = this.data.GetRowLabelsColumn();
								// A row label column that is neither numeric nor string is read as
								// DateTime, and that date replaces the cell value. A value of any
								// other type makes the unboxing cast throw.
								if( !chartData.IsColumnNumeric(labelRow) && !chartData.IsColumnString(labelRow) )
								{
									DateTime dt = (DateTime)chartData.GetObjectValue(i,labelRow);
									ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = dt;
								}
							}
							string labelString = LabelFormatter.replaceKeywords( this.itemLabelFormat );
							// The widest item label is tracked so series labels can later be
							// pushed beyond it.
							int labelWidth = (int)Platform.GetStringSizePixels(labelString,labelStyle.Font).Width;
							if( labelWidth > labelMaxWidth ) labelMaxWidth = labelWidth;
							int textLeft = axisPointStart.X + this.LabelDx;
							int textTop = axisPointStart.Y + this.LabelDy;
							if( this.axisType == SetLabelAxisType.GroupByCategory && (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								// Grouped horizontal item labels are centred on their own unit.
								// For row 1, column 2 with both spacings 1, spacingOffset is 6, so
								// the label sits between Map(12) and Map(13).
								int spos1 = (int)Math.Round( xAxis.Map(j+columncount*i+spacingOffset) );
								int spos2 = (int)Math.Round( xAxis.Map(j+1+columncount*i+spacingOffset) );
								textLeft = (spos1 + spos2)/2;
							}
							if( this.axisType == SetLabelAxisType.GroupByCategory && (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
							{
								int spos1 = (int)Math.Round( yAxis.Map(j+columncount*i+spacingOffset) );
								int spos2 = (int)Math.Round( yAxis.Map(j+1+columncount*i+spacingOffset) );
								textTop = (spos1 + spos2)/2;
							}

							// Continuous labels sit exactly on the column's mapped position,
							// through X2 for an X2 axis, replacing the setDataItemLinear position.
							if( this.axisType == SetLabelAxisType.ContinuousData && (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								textLeft = (int)Math.Round( xAxis.Map( j ) );
								if( this.axisNumber == AxisNumber.X2_Axis )
								{
									textLeft = (int)Math.Round( x2Axis.Map( j ) );
								}
							}
							Infragistics.UltraChart.Core.Primitives.Text temp = new Infragistics.UltraChart.Core.Primitives.Text(new System.Drawing.Point(textLeft,textTop),labelString);
							
							temp.labelStyle = this.labelStyle;
							temp.Path = this.Path;
							// Labels are kept with a one-pixel tolerance inside the X range on
							// horizontal axes; vertical axes compare in reverse because Y pixels
							// decrease upward.
							if( textLeft-1 < xAxis.MapMaximum && xAxis.MapMinimum < textLeft+1 && ( this.drawingStyle & AxisStyle.OrientationHorizontal ) > 0 ) 
							{
								scene.Add(temp);
							} 
							else if( textTop-1 > yAxis.MapMaximum && yAxis.MapMinimum > textTop+1 && ( this.drawingStyle & AxisStyle.OrientationVertical ) > 0 )
							{
								scene.Add(temp);
							}
							
						}

						//(4) Get a minor tick & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MinorTickVisible) > 0 )
						{
							Infragistics.UltraChart.Core.Primitives.Line minTick = null;
							if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								// The minor tick is drawn half an item past the item point, 5
								// pixels either side of the axis line.
								minTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointStart.X + (int)( ODS / 2.0 ),axisPointStart.Y - 5 ),new System.Drawing.Point(axisPointStart.X + (int)( ODS / 2.0 ),axisPointStart.Y + 5 ));
							}
							if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
							{
								minTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointStart.X - 5,axisPointStart.Y + (int)( ODS / 2.0 )),new System.Drawing.Point(axisPointStart.X + 5,axisPointStart.Y + (int)( ODS / 2.0 )));
							}
							if( minTick != null )
							{
								minTick.Path = this.Path;
								scene.Add(minTick);
							}
						}

						// (4) Get a minor gridline & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MinorGridLineVisible) > 0 )
						{
							Infragistics.UltraChart.Core.Primitives.Line minGrid = null;
							if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								// The minor gridline crosses the plot from span_1 to span_2 at the
								// same half-item offset; vertical ones are drawn 3 pixels higher.
								minGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointStart.X + (int)( ODS / 2.0 ),span_1),new System.Drawing.Point(axisPointStart.X + (int)( ODS / 2.0 ),span_2 ));
							}
							if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
							{
								minGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(span_1,axisPointStart.Y + (int)(ODS / 2.0) - 3 ),new System.Drawing.Point(span_2,axisPointStart.Y + (int)(ODS / 2.0) - 3 ));
							}
							if( minGrid != null )
							{
								minGrid.lineStyle = this.minorGridLineStyle;
								minGrid.drawColor = this.minorGridLineColor;
								minGrid.PE.StrokeWidth = this.minorGridLineThickness;
								minGrid.Path = this.Path;
								scene.Add(minGrid);
							}
						}

						//(5) do not need affine transformation at ednum time.
						if( columnPE != null && j != columncount - 1 )
						{
							spacingOffset += columnPE.ColumnSpacing;
						}
						else if( barPE != null && j != columncount - 1 )
						{
							spacingOffset += barPE.BarSpacing;
						}
					}
					
					//(6) Get a earth tick & add it to the scene.
					if( (this.drawingStyle & AxisStyle.MajorTickVisible) > 0 )
					{
						Infragistics.UltraChart.Core.Primitives.Line earTick = null;
						if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							// The major tick marks the group centre, 2 pixels either side of the
							// axis line.
							earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointEnd.X,this.startPoint.Y - 2 ),new System.Drawing.Point(axisPointEnd.X,this.startPoint.Y + 2 ));
						}
						if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(this.startPoint.X - 2, axisPointEnd.Y ),new System.Drawing.Point(this.startPoint.X + 2,axisPointEnd.Y ));
						}
						if( earTick != null )
						{
							earTick.Path = this.Path;
							scene.Add(earTick);
						}
					}

					//(7) Get a earth gridline & add it to the scene.
					if( (this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0 )
					{
						Infragistics.UltraChart.Core.Primitives.Line earGrid = null;
						if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							// After the inner loop, index is the group's last cell. With 4 columns
							// and ColumnSpacing 1, row 0 draws at Map(3 + 3) = Map(6), where its
							// last item begins.
							IAdvanceAxis AXIS = (this.axisNumber == AxisNumber.X2_Axis ) ? x2Axis : xAxis;
							int xpos = (int)Math.Round( AXIS.Map( index + spacingOffset ) );
							earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point( xpos,span_1),new System.Drawing.Point( xpos,span_2 ));
						}
						if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							int ypos = (int)Math.Round( yAxis.Map( index + spacingOffset ) );
							earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(span_1,ypos),new System.Drawing.Point(span_2, ypos ) );
						}
						earGrid.lineStyle = this.majorGridLineStyle;
						earGrid.drawColor = this.majorGridLineColor;
						earGrid.PE.StrokeWidth = this.majorGridLineThickness;

						// 3D bar and 3D column charts get no major gridline from this axis.
						if( this.Core.ChartType != ChartType.BarChart3D 
							  && this.Core.ChartType != ChartType.ColumnChart3D 
							  && earGrid != null )
						{
							earGrid.Path = this.Path;
							scene.Add(earGrid);
						}
					}
				
					//(5) do not need affine transformation at ednum time.
					if( columnPE != null  )
					{
						spacingOffset += columnPE.SeriesSpacing;
					}
					else if( barPE != null )
					{
						spacingOffset += barPE.SeriesSpacing;
					}

					// One countdown step per group.
					nextDist -= 1;
				}
			//****************************************************

				if( (this.drawingStyle & AxisStyle.MajorLabelVisible) > 0 )
				{
					// targetWidth is the font's line height plus 5, plus 10 percent: a height of
					// 13 gives 18, then 19. The widest item label also grows by 10 percent, for
					// example 50 to 55.
					int targetWidth = (int)Platform.GetStringSizePixels("M",labelStyle.Font).Height + 5;
					targetWidth += (int)( targetWidth * 0.1 ); 
					labelMaxWidth += (int)( labelMaxWidth * 0.1 );
					// Series labels are pushed past the item labels: down by the widest item
					// label, or up when docked at the top. On vertical axes they move left by that
					// width plus targetWidth, or right when docked right.
					if( axisType != SetLabelAxisType.ContinuousData )
					{
						for( int j = 0; j < startnum; j++ )
						{
							if( ( this.drawingStyle & AxisStyle.OrientationHorizontal ) > 0 )
							{
								label[j].labelStyle.HorizontalAlign = StringAlignment.Center;
								if( ( this.drawingStyle & AxisStyle.DockingStyleTop ) > 0 )
								{
									label[j].bounds.Y -= labelMaxWidth;
								}
								else
								{
									label[j].bounds.Y += labelMaxWidth;
								}
							}
							if( ( this.drawingStyle & AxisStyle.OrientationVertical ) > 0 )
							{
								if( ( this.drawingStyle & AxisStyle.DockingStyleRight ) > 0 )
								{
									label[j].bounds.X += labelMaxWidth + targetWidth;
								}
								else
								{
									label[j].bounds.X -= labelMaxWidth + targetWidth;
								}
								label[j].labelStyle.VerticalAlign = StringAlignment.Near;
							}
						}
					}
				}
			}
			else if( axisType == SetLabelAxisType.DateData )
			{
				// The start point moves by interItemSpacing, which the date setup above set to
				// zero.
				startPoint.X -= interItemSpacing;

				//(3) Initialization... 
				System.TimeSpan labelSpan = new System.TimeSpan(1,0,0,0);
				// The label step is either a percentage of the whole date span or the configured
				// DateInterval.
				if( ( this.drawingStyle & AxisStyle.TickStylePercentage ) > 0 )
				{
					labelSpan = new System.TimeSpan( (long)((this.endDate.Ticks-this.startDate.Ticks)*this.tickPercentage/100.0) );
				}
				else
				{
					labelSpan = this.DateInterval;
				}
				if( this.DateSkipN > 0 )
				{
					// Skipping N dates multiplies the step by N + 1: a one-day step with DateSkipN
					// 2 becomes three days.
					labelSpan = labelSpan.Add(new System.TimeSpan(labelSpan.Ticks*this.DateSkipN));
				}

				System.Drawing.Point axisPointEnd = new System.Drawing.Point(0);

				// spanSize is the outer bounds' width or height along this axis, used to give each
				// row an equal slot.
				int spanSize = 0;
				if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
				{
					spanSize = this.outerBounds.Width;
				}
				if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
				{
					spanSize = this.outerBounds.Height;
				}
				int rowCount = this.data.GetRowCount();
				// binarySize is one row slot in pixels; half of it centres a position in its slot.
				int binarySize = (int)Axis.setDataItemWidth( rowCount,1,0,0,spanSize );

				// A date column means one step per data row. Otherwise, dates are generated from
				// startDate to endDate by labelSpan.
				if( this.DateDataColumn > -1 )
				{
					bool leftRight = false;
					// itemSize is pixels per row on the X grid window: 600 pixels over a window of
					// 0..12 gives 50.
					double itemSize = axisSpan / ( (double)xAxis.WindowMaximum - (double)xAxis.WindowMinimum );
					int lastStripIndex = 0;
					int skipCount = 0;
					int nextDistOr2;
					int nextDist;
					// Here the countdown starts at the full Interval and counts rows, not groups.
					if( ( this.drawingStyle & AxisStyle.StripLineVisible ) != 0 )
					{
						nextDistOr2 = cAxis.StripLines.Interval;
						nextDist = nextDistOr2;
					}
					else
					{
						nextDistOr2 = 0;
						nextDist = Int32.MaxValue;
					}

					for( int i = 0; i < rowCount; i++ )
					{
						//strip line band between the last strip and the current item.
						if( nextDist == 0 )
						{
							// The band starts half a row before row i and covers the rows since
							// the last strip. With itemSize 50, i = 6 and the last strip at 3, it
							// is 150 + 1 pixels wide.
							axisPointEnd.X = (int)Math.Round( xAxis.Map(i) );
							axisPointEnd.Y = this.outerBounds.Top;
							leftRight = !leftRight;
							if( leftRight )
							{
								Infragistics.UltraChart.Core.Primitives.Box box = null;
								if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
								{
									int stripHeight = span_2 - span_1 - 2;
									int stripWidth = (int)( ( i - lastStripIndex ) * itemSize );
									if( stripHeight > 0 )
									{
										// At the last row, or when i equals the interval, the band
										// is half a row wider instead of one pixel.
										if( i + 1 == rowCount || i == nextDistOr2 )
										{
											box = new Infragistics.UltraChart.Core.Primitives.Box(new System.Drawing.Point( (int)( axisPointEnd.X - itemSize / 2.0 ), span_1 ), (int)( stripWidth + itemSize / 2.0 ), stripHeight );
										}
										else
										{
											box = new Infragistics.UltraChart.Core.Primitives.Box(new System.Drawing.Point( (int)( axisPointEnd.X - itemSize / 2.0 ), span_1 ), stripWidth + 1, stripHeight );
										}
									}
								}
								if( box != null )
								{
									box.PE = cAxis.StripLines.PE;
									box.drawColor = box.PE.Stroke;
									box.Path = this.Path;
									scene.Add(box);
								}
							}
							nextDist = nextDistOr2;
							lastStripIndex = i;
						}

						// Only every (DateSkipN + 1)th row gets a label, tick and gridline: with
						// DateSkipN 2, that is rows 0, 3 and 6.
						if( skipCount == 0 )
						{
							// The date column must hold DateTime values; the unboxing cast throws
							// otherwise.
							DateTime dd = (DateTime)this.data.GetObjectValue(i,this.DateDataColumn);
							// The row's slot start plus half a slot gives its centre along
							// spanSize.
							int mapPositionRelative = Axis.setDataItemLinear( rowCount,1,0,0,spanSize,i ) + binarySize / 2;
							int gridTop = 0;
							int gridBottom = 0;
							if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								axisPointEnd = Axis.dataToPointLinearHorizontal(0,this.outerBounds.Width,this.startPoint,this.endPoint,mapPositionRelative);
								// On horizontal axes, the gridline extent is taken from the Y
								// value axis's line. This requires the grid layer to be a
								// TwoDGridLayer whose Y is a NumericAxis, or the casts throw.
								NumericAxis valueAxis = (NumericAxis)((TwoDGridLayer)this.Core.GetGridLayer()).Y;
								gridTop = valueAxis.axisLineStart.Y;
								gridBottom = valueAxis.axisLineEnd.Y;
							}
							if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
							{
								axisPointEnd = Axis.dataToPointLinearVertical(0,this.outerBounds.Height,this.startPoint,this.endPoint,mapPositionRelative);
							}

							if( (this.drawingStyle & AxisStyle.MajorLabelVisible) > 0 )
							{
								ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = dd;
								ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = dd;
								ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.AxisMajor;
								string labelString = LabelFormatter.replaceKeywords( this.itemLabelFormat );
								int labelWidth = (int)Platform.GetStringSizePixels(labelString,labelStyle.Font).Width;
								// The widest date label is recorded in widthOrHeight.
								if( labelWidth > this.widthOrHeight ) this.widthOrHeight = labelWidth;
								// The label is centred on the row's slot on the X grid axis:
								// Map(i) = 100 and Map(i + 1) = 150 put it at 125.
								int itemStart = (int)Math.Round( dateXAxis.Map( i ) );
								int itemEnd = (int)Math.Round( dateXAxis.Map( i + 1 ) );
								int textLeft = itemStart + ( itemEnd - itemStart ) / 2;
								Infragistics.UltraChart.Core.Primitives.Text temp = new Infragistics.UltraChart.Core.Primitives.Text(new System.Drawing.Point(textLeft,axisPointEnd.Y + this.LabelDy),labelString);
								// Right-facing vertical labels are re-aligned on every row,
								// centred and hanging below the axis, or above it when docked at
								// the top.
								if( this.labelStyle.Orientation == TextOrientation.VerticalRightFacing )
								{
									this.labelStyle.VerticalAlign	 = StringAlignment.Near;
									this.labelStyle.HorizontalAlign = StringAlignment.Center;
									if( ( this.drawingStyle & AxisStyle.DockingStyleTop ) > 0 )
									{
										this.labelStyle.VerticalAlign = StringAlignment.Far;
									}
								}
								temp.labelStyle = this.labelStyle;
								temp.Path = this.Path;
								// One-pixel tolerance against the X grid axis's pixel range.
								if( textLeft-1 < dateXAxis.MapMaximum && dateXAxis.MapMinimum < textLeft+1 )
								{
									scene.Add(temp);
								}
							}

							//(4) Get a major tick & add it to the scene.
							if( (this.drawingStyle & AxisStyle.MajorTickVisible) > 0 )
							{
								Infragistics.UltraChart.Core.Primitives.Line earTick = null;
								if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
								{
									earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointEnd.X,this.startPoint.Y - 2 ),new System.Drawing.Point(axisPointEnd.X,this.startPoint.Y + 2 ));
								}
								if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
								{
									earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(this.startPoint.X - 2, axisPointEnd.Y ),new System.Drawing.Point(this.startPoint.X + 2,axisPointEnd.Y ));
								}
								if( earTick != null )
								{
									earTick.Path = this.Path;
									scene.Add(earTick);
								}
							}

							//(5) Get a major gridline & add it to the scene.
							if( (this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0 )
							{
								Infragistics.UltraChart.Core.Primitives.Line earGrid = null;
								if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
								{
									// Horizontal gridlines sit at the start of the row's slot and
									// span the Y value axis line.
									int xpos = (int)Math.Round( dateXAxis.Map( i ) );
									earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(xpos,gridTop),new System.Drawing.Point(xpos,gridBottom ));
								}
								if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
								{
									int ypos = axisPointEnd.Y; // at the tick of this date
									earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(span_1,ypos),new System.Drawing.Point(span_2, ypos ) );
								}
								earGrid.lineStyle = this.majorGridLineStyle;
								earGrid.drawColor = this.majorGridLineColor;
								earGrid.PE.StrokeWidth = this.majorGridLineThickness;
								if( earGrid != null )
								{
									earGrid.Path = this.Path;
									scene.Add(earGrid);
								}
							}

							// skipCount is reset here and decremented at the bottom of the loop,
							// so the next DateSkipN rows are passed over.
							skipCount = this.DateSkipN + 1;
						}

						nextDist--;
						skipCount--;
					}
				}
				else
				{
					// Steps from startDate to endDate inclusive; labelSpan must be positive for
					// the loop to end.
					System.DateTime localDate = this.startDate;
					while( localDate.CompareTo(this.endDate) <= 0 )
					{

						// The date's position is its share of the date span across spanSize, then
						// turned into a point along the axis.
						float labelPosition = Axis.dateDataDateLinear(this.startDate,this.endDate,spanSize,localDate);

						if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							axisPointEnd = Axis.dataToPointLinearHorizontal(0,this.outerBounds.Width,this.startPoint,this.endPoint,labelPosition);
						}
						if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							axisPointEnd = Axis.dataToPointLinearVertical(0,this.outerBounds.Height,this.startPoint,this.endPoint,labelPosition);
						}

						//(3) Get a text & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MajorLabelVisible) > 0 )
						{
							ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = localDate;
							ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = localDate;
							ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.AxisMajor;
							string labelString = LabelFormatter.replaceKeywords( this.itemLabelFormat );
							int labelWidth = (int)Platform.GetStringSizePixels(labelString,labelStyle.Font).Width;
							if( labelWidth > this.widthOrHeight ) this.widthOrHeight = labelWidth;
							// Generated dates are placed at the mapped point plus the label
							// offsets, and are added without any range check.
							Infragistics.UltraChart.Core.Primitives.Text temp = new Infragistics.UltraChart.Core.Primitives.Text(new System.Drawing.Point(axisPointEnd.X + this.LabelDx,axisPointEnd.Y + this.LabelDy),labelString);
							temp.labelStyle = this.labelStyle;
							temp.Path = this.Path;
							scene.Add(temp);
						}

						//(4) Get a major tick & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MajorTickVisible) > 0 )
						{
							Infragistics.UltraChart.Core.Primitives.Line earTick = null;
							if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								// Ticks here are 5 pixels right of (or below) the mapped point, 10
								// pixels long.
								earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointEnd.X + 5,axisPointEnd.Y - 5 ),new System.Drawing.Point(axisPointEnd.X + 5,axisPointEnd.Y + 5 ));
							}
							if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
							{
								earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointEnd.X - 5, axisPointEnd.Y + 5),new System.Drawing.Point(axisPointEnd.X + 5,axisPointEnd.Y + 5 ));
							}
							if( earTick != null )
							{
								earTick.Path = this.Path;
								scene.Add(earTick);
							}
						}

						//(5) Get a major gridline & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0 )
						{
							Infragistics.UltraChart.Core.Primitives.Line earGrid = null;
							if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								// The gridline sits at the same 5-pixel offset as the tick.
								int xpos3 = axisPointEnd.X + 5; // at the tick of this date
								earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(xpos3,span_1),new System.Drawing.Point(xpos3,span_2 ));
							}
							if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
							{
								int ypos3 = axisPointEnd.Y + 5;
								earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(span_1,ypos3),new System.Drawing.Point(span_2, ypos3 ) );
							}
							earGrid.lineStyle = this.majorGridLineStyle;
							earGrid.drawColor = this.majorGridLineColor;
							earGrid.PE.StrokeWidth = this.majorGridLineThickness;
							if( earGrid != null )
							{
								earGrid.Path = this.Path;
								scene.Add(earGrid);
							}
						}

						// Advances by the label step, so dates not reached exactly by stepping
						// never get a label.
						localDate = localDate.Add( labelSpan );
					}
				}
			}
		}

		/// <summary>
		/// Method to fill the Scene Graph, so that an image may be produced.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			// Nothing is drawn, not even the base axis, when there is no appearance or it is
			// hidden.
			Infragistics.UltraChart.Resources.Appearance.AxisAppearance   cAxis		= (Infragistics.UltraChart.Resources.Appearance.AxisAppearance)this.GetAppearance();

			if( cAxis == null )
				return;

			if( !cAxis.Visible )
				return;

			// stackIt selects the routine, since stacked charts use one slot per row rather than
			// per cell.
			if( stackIt )
				FillSceneGraphStacked( scene );
			else
				FillSceneGraphNonStacked( scene );
		}

		private void FillSceneGraphStacked(SceneGraph scene)
		{
			// Stacked drawing: the X and Y grid axes are configured whatever this axis's number,
			// and each row is one stack slot.
			base.FillSceneGraph( scene );
			Infragistics.UltraChart.Resources.Appearance.AxisAppearance   cAxis		= (Infragistics.UltraChart.Resources.Appearance.AxisAppearance)this.GetAppearance();
			//(4) Calculate & Get the affine for minimum & maximum of Axis.
			Infragistics.UltraChart.Core.IAdvanceAxis xAxis = (Infragistics.UltraChart.Core.IAdvanceAxis)this.ChartCore.GetChartLayer().Grid["X"];
			Infragistics.UltraChart.Resources.Appearance.ColumnChartAppearance columnPE = null;
			Infragistics.UltraChart.Resources.Appearance.BarChartAppearance barPE = null;
			// Unlike the non-stacked routine, the X grid axis is configured for every axis number
			// and type.
			if( xAxis != null )
			{
				xAxis.MapMinimum = this.ChartCore.GetChartLayer().OuterBound.Left;
				xAxis.MapMaximum = this.ChartCore.GetChartLayer().OuterBound.Right;
				if( this.axisType == SetLabelAxisType.GroupByCategory )
				{
					// Starts at the column count, then is replaced for stacked column charts.
					xAxis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetColumnCount();
					if(this.ChartCore.ChartType == ChartType.ColumnChartStack )
					{
						try
						{
							columnPE = (Infragistics.UltraChart.Resources.Appearance.ColumnChartAppearance)this.ChartCore.GetChartLayer().GetAppearance();
							int rowCount	= this.ChartCore.GetChartLayer().ChartData.GetRowCount();
							// One unit per stack plus gaps between stacks: 5 rows with
							// ColumnSpacing 1 give 5 + 4 = 9.
							xAxis.Maximum = rowCount  + ( rowCount - 1 )*columnPE.ColumnSpacing; 
						}
						catch (InvalidCastException)
						{
						}
					}
				}
				else
				{
					xAxis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetColumnCount() - 1;
				}
				xAxis.Minimum = 0;
			}
			//(4) Calculate & Get the affine for minimum & maximum of Axis.
			Infragistics.UltraChart.Core.IAdvanceAxis yAxis = (Infragistics.UltraChart.Core.IAdvanceAxis)this.ChartCore.GetChartLayer().Grid["Y"];
			if( yAxis != null )
			{
				yAxis.MapMinimum = this.ChartCore.GetChartLayer().OuterBound.Bottom;
				yAxis.MapMaximum = this.ChartCore.GetChartLayer().OuterBound.Top;
				if( this.axisType == SetLabelAxisType.GroupByCategory )
				{
					yAxis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetColumnCount();
					if(this.ChartCore.ChartType == ChartType.BarChartStack)
					{
						try
						{
							barPE = (Infragistics.UltraChart.Resources.Appearance.BarChartAppearance)this.ChartCore.GetChartLayer().GetAppearance();
							int rowCount	= this.ChartCore.GetChartLayer().ChartData.GetRowCount();
							// Stacked bar counterpart: 5 rows with BarSpacing 2 give 5 + 8 = 13.
							yAxis.Maximum = rowCount   + ( rowCount - 1 )*barPE.BarSpacing; 
						}
						catch (InvalidCastException)
						{
						}
					}
				}
				else
				{
					yAxis.Maximum = this.ChartCore.GetChartLayer().ChartData.GetColumnCount() - 1;
				}
				yAxis.Minimum = 0;
			}

			if( cAxis == null )
				return;

			// axisSpan is again the pixel length between start and end points.
			int axisSpan = 0;
			if( ( this.drawingStyle & AxisStyle.OrientationHorizontal ) > 0 )
			{
				axisSpan = this.endPoint.X - this.startPoint.X;
				// Horizontal axes end up with the same alignment whatever the orientation; series
				// labels are turned to read vertically.
				this.labelStyle.VerticalAlign	 = StringAlignment.Near;
				this.labelStyle.HorizontalAlign = StringAlignment.Center;
				if( this.labelStyle.Orientation == TextOrientation.Horizontal )
				{
					this.labelStyle.VerticalAlign	 = StringAlignment.Near;
					this.labelStyle.HorizontalAlign = StringAlignment.Center;
				}
				else if( this.labelStyle.Orientation == TextOrientation.VerticalRightFacing )
				{
					this.labelStyle.VerticalAlign	 = StringAlignment.Near;
					this.labelStyle.HorizontalAlign = StringAlignment.Center;
				}
				this.seriesLabelStyle.Orientation = TextOrientation.VerticalRightFacing;
			}
			if( ( this.drawingStyle & AxisStyle.OrientationVertical ) > 0 )
			{
				// Vertical axes right-align item labels against the axis and centre series labels.
				axisSpan = this.endPoint.Y - this.startPoint.Y;
				this.labelStyle.HorizontalAlign = StringAlignment.Far;
				this.labelStyle.VerticalAlign = StringAlignment.Center;
				this.seriesLabelStyle.Orientation = TextOrientation.VerticalLeftFacing;
				this.seriesLabelStyle.HorizontalAlign = StringAlignment.Center;
				this.seriesLabelStyle.VerticalAlign = StringAlignment.Center;
			}



			int index = 0;
			int startnum = 0;
			int ednum = 0;

			// The same counts as the non-stacked routine, per axis type.
			if(this.axisType == SetLabelAxisType.ContinuousData)
			{
				startnum = 1;
				ednum = data.GetColumnCount() - 1;
				this.interItemSpacing = 0;
				this.interSeriesSpacing = 0;
			}
			else if( this.axisType == SetLabelAxisType.GroupByCategory)
			{
				startnum = data.GetRowCount();
				ednum = data.GetColumnCount();
			}
			else if( this.axisType == SetLabelAxisType.DateData )
			{
				startnum = 1;
				ednum = data.GetRowCount() - 1 ;
				this.interItemSpacing = 0;
				this.interSeriesSpacing = 0;
			}

			//****************************************************
			//($A) KEY BLOCK (for group by category & continuous 
			//data type ) for plotting axis data.
			if( this.axisType == SetLabelAxisType.GroupByCategory || this.axisType == SetLabelAxisType.ContinuousData )
			{
				//(1) Initialize for following functions.
				System.Drawing.Point axisPointEnd = new System.Drawing.Point(0);
				int itemnum = 0;
				int spacingOffset = 0;
				// Counts units as cells plus gaps between rows: 5 rows, 3 columns and
				// ColumnSpacing 1 give 15 + 4 = 19.
				int eachnum = startnum * ednum;
				double ODS = 0;
				if( columnPE != null )
				{
					eachnum += ( startnum - 1 ) * columnPE.ColumnSpacing;
					ODS = (double)axisSpan / eachnum;
					// A stack is a single item, so there is no gap inside a group; the column or
					// bar gap becomes the group gap for setDataItemLinear.
					this.interItemSpacing = 0;
					this.interSeriesSpacing = columnPE.ColumnSpacing; // in item widths, as setDataItemLinear counts them
				}
				else if( barPE != null )
				{
					eachnum += ( startnum - 1 ) * barPE.BarSpacing;
					ODS = (double)axisSpan / eachnum;
					this.interItemSpacing = 0;
					this.interSeriesSpacing = barPE.BarSpacing; // in item widths, as setDataItemLinear counts them
				}
				else
				{
					ODS = Axis.setDataItemWidth( startnum * ednum, ednum, this.interSeriesSpacing,this.interItemSpacing, axisSpan );
				}

				//Make sure that the Series Spacing is at least as big as the Item Spacing.
				if (this.interSeriesSpacing<this.interItemSpacing)
				{
					this.interSeriesSpacing = this.interItemSpacing;
				}

				// (2) Make text array.
				Infragistics.UltraChart.Core.Primitives.Text[] label = new Infragistics.UltraChart.Core.Primitives.Text[startnum];
				// labelMaxWidth stays zero in this routine, so the later shift uses only
				// targetWidth on vertical axes and nothing on horizontal ones.
				int labelMaxWidth = 0;


				// (2) iterate for every data item.
				for( int i = 0; i < startnum; i++ )
				{
					index = i * ednum;
					//(11) Mapping main.
					itemnum = Axis.setDataItemLinear( startnum * ednum,ednum, interSeriesSpacing, interItemSpacing,axisSpan,index ) + (int)( ODS * ednum / 2.0 );

					//Mapping main.
					if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
					{
						// Horizontal group centres sit 7 pixels below the axis, or 2 above it when
						// docked at the top.
						axisPointEnd = new System.Drawing.Point(this.startPoint.X + itemnum,this.startPoint.Y + 7);
						if( ( this.drawingStyle & AxisStyle.DockingStyleTop ) > 0 )
						{
							axisPointEnd = new System.Drawing.Point(this.startPoint.X + itemnum,this.startPoint.Y - 2);
						}
					}
					if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
					{
						if( ( this.drawingStyle & AxisStyle.DockingStyleRight ) > 0 )
						{
							// A right-docked vertical axis puts the point span_2 pixels to the
							// right; otherwise it is 2 pixels right of the axis.
							axisPointEnd = new System.Drawing.Point(this.startPoint.X + span_2 ,this.startPoint.Y + itemnum );
						}
						else
						{
							axisPointEnd = new System.Drawing.Point(this.startPoint.X + 2 ,this.startPoint.Y + itemnum );
						}
					}


					//(4) Get a text & add it to the scene.
					if( (this.drawingStyle & AxisStyle.MajorLabelVisible) > 0 )
					{
						object labelData = "";
						//To properly assign the labels to the correct row entries in case the chart direction is vertical.

						if ( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							// Vertical axes read row labels in reverse: with 5 rows, i = 0 uses
							// row 4.
							labelData = data.GetRowLabel( startnum-i-1 );
						}
						else
						{
							labelData = data.GetRowLabel(i);
						}
						
						ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = labelData;
						ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.AxisMajor;
						string labelString = LabelFormatter.replaceKeywords( this.seriesLabelFormat );
						int textLeft = axisPointEnd.X  + this.LabelDx;
						int textTop = axisPointEnd.Y + this.LabelDy;
						if( this.axisType == SetLabelAxisType.GroupByCategory 
							&& (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							// Each stack is one unit wide: with ColumnSpacing 1, stack 2 has
							// offset 2, so its label centres between Map(4) and Map(5).
							int spos1 = (int)Math.Round( xAxis.Map(i+spacingOffset) );
							int spos2 = (int)Math.Round( xAxis.Map(i+spacingOffset+1) );
							textLeft = (spos1 + spos2)/2;
						}
						if( this.axisType == SetLabelAxisType.GroupByCategory 
							&& (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							int spos1 = (int)Math.Round( yAxis.Map(i+spacingOffset) );
							int spos2 = (int)Math.Round( yAxis.Map(i+spacingOffset+1) );
							textTop = (spos1 + spos2)/2;
						}
						Infragistics.UltraChart.Core.Primitives.Text temp = new Infragistics.UltraChart.Core.Primitives.Text(new System.Drawing.Point(textLeft,textTop),labelString);
						temp.labelStyle = this.seriesLabelStyle;
						// Top docking hangs the series label above its point.
						if( ( this.drawingStyle & AxisStyle.DockingStyleTop ) > 0 )
						{
							temp.labelStyle.VerticalAlign = StringAlignment.Far;
						}
						label[i] = temp;
						temp.Path = this.Path;
						// Grouped series labels are kept only strictly inside the pixel range,
						// compared in reverse on vertical axes.
						if( this.axisType == SetLabelAxisType.GroupByCategory 
							&& (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							if (textTop > yAxis.MapMaximum && textTop < yAxis.MapMinimum)
							{
								scene.Add(temp);
							}
						}
						else if( this.axisType == SetLabelAxisType.GroupByCategory 
							&& (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							if (textLeft < xAxis.MapMaximum && textLeft > xAxis.MapMinimum)
							{
								scene.Add(temp);
							}
						}
						else
						{
							scene.Add(temp);
						}
					}

					//(4) Get a major tick & add it to the scene.
					if( (this.drawingStyle & AxisStyle.MajorTickVisible) > 0 )
					{
						Infragistics.UltraChart.Core.Primitives.Line earTick = null;
						if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							// Major ticks mark each stack's centre, 2 pixels either side of the
							// axis line.
							earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointEnd.X,this.startPoint.Y - 2 ),new System.Drawing.Point(axisPointEnd.X,this.startPoint.Y + 2 ));
						}
						if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(this.startPoint.X - 2, axisPointEnd.Y ),new System.Drawing.Point(this.startPoint.X + 2,axisPointEnd.Y ));
						}
						if( earTick != null )
						{
							earTick.Path = this.Path;
							scene.Add(earTick);
						}
					}

					//(5) Get a major gridline & add it to the scene.
					if( (this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0 )
					{
						Infragistics.UltraChart.Core.Primitives.Line earGrid = null;
						if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							// The gridline is mapped at index + 0.5, half a unit past the group's
							// first cell.
							double xp = index + 0.5;
							int xpos2 = (int)Math.Round( xAxis.Map(xp) );
							earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(xpos2,span_1),new System.Drawing.Point(xpos2,span_2 ));
						}
						if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{					
							double yp = index + 0.5;
							int ypos2 = (int)Math.Round( yAxis.Map(yp) );
							earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(span_1,ypos2),new System.Drawing.Point(span_2, ypos2) );
						}
						earGrid.lineStyle = this.majorGridLineStyle;
						earGrid.drawColor = this.majorGridLineColor;
						earGrid.PE.StrokeWidth = this.majorGridLineThickness;
						if( earGrid != null )
						{
							earGrid.Path = this.Path;
							scene.Add(earGrid);
						}
					}

					// The gap is added between stacks only, never after the last, matching rows +
					// (rows - 1) * spacing.
					if( i != startnum - 1 )
					{
						if( columnPE != null )
						{
							spacingOffset += columnPE.ColumnSpacing;
						}
						else if( barPE != null )
						{
							spacingOffset += barPE.BarSpacing;
						}
					}
				}

				//****************************************************
				//(8) Set labels to the left ward of every axis text.
				if( (this.drawingStyle & AxisStyle.MajorLabelVisible) > 0 )
				{
					// Same padding as the non-stacked routine, applied to the series label slots.
					int targetWidth = (int)Platform.GetStringSizePixels("M",labelStyle.Font).Height + 5;
					targetWidth += (int)( targetWidth * 0.1 ); 
					labelMaxWidth += (int)( labelMaxWidth * 0.1 );
					if( axisType != SetLabelAxisType.ContinuousData )
					{
						for( int j = 0; j < startnum; j++ )
						{
							if( ( this.drawingStyle & AxisStyle.OrientationHorizontal ) > 0 )
							{
								// Horizontal series labels move down by labelMaxWidth and are
								// centred.
								label[j].bounds.Y += labelMaxWidth;
								label[j].labelStyle.HorizontalAlign = StringAlignment.Center;
							}
							if( ( this.drawingStyle & AxisStyle.OrientationVertical ) > 0 )
							{
								// Vertical series labels move left by labelMaxWidth plus
								// targetWidth and are top-aligned.
								label[j].bounds.X -= labelMaxWidth + targetWidth;
								label[j].labelStyle.VerticalAlign = StringAlignment.Near;
							}
						}
					}
				}
			}
			//****************************************************


			//($B) KEY BLOCK for plotting date data.
			else if( axisType == SetLabelAxisType.DateData )
			{
				// Date data is laid out the same way as in the non-stacked routine, but without
				// strip bands.
				startPoint.X -= interItemSpacing;

				//(3) Initialization... 
				System.TimeSpan labelSpan = new System.TimeSpan(1,0,0,0);
				if( ( this.drawingStyle & AxisStyle.TickStylePercentage ) > 0 )
				{
					// The label step is a percentage of the date span or DateInterval, multiplied
					// by DateSkipN + 1 below.
					labelSpan = new System.TimeSpan( (long)((this.endDate.Ticks-this.startDate.Ticks)*this.tickPercentage/100.0) );
				}
				else
				{
					labelSpan = this.DateInterval;
				}
				if( this.DateSkipN > 0 )
				{
					labelSpan = labelSpan.Add(new System.TimeSpan(labelSpan.Ticks*this.DateSkipN));
				}

				System.Drawing.Point axisPointEnd = new System.Drawing.Point(0);

				int spanSize = 0;
				if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
				{
					spanSize = this.outerBounds.Width;
				}
				if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
				{
					spanSize = this.outerBounds.Height;
				}
				// One row slot in pixels, used to centre each row's position.
				int binarySize = (int)Axis.setDataItemWidth( this.data.GetRowCount(),1,0,0,spanSize );

				if( this.DateDataColumn > -1 )
				{
					//(4) iterate for every data.
					int i=0;
					DateTime dd;
					int mapPositionRelative;
					// The row count is read on every pass.
					while( i < this.data.GetRowCount() )
					{
						// The date column must hold DateTime values for this unboxing cast.
						dd = (DateTime)this.data.GetObjectValue(i,this.DateDataColumn);

						//pixel position mapping
						mapPositionRelative = Axis.setDataItemLinear( this.data.GetRowCount(),1,0,0,spanSize,i ) + binarySize / 2;
						if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							axisPointEnd = Axis.dataToPointLinearHorizontal(0,this.outerBounds.Width,this.startPoint,this.endPoint,mapPositionRelative);
						}
						if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							axisPointEnd = Axis.dataToPointLinearVertical(0,this.outerBounds.Height,this.startPoint,this.endPoint,mapPositionRelative);
						}

						//(3) Get a text & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MajorLabelVisible) > 0 )
						{
							ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = dd;
							ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = dd;
							ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.AxisMajor;
							string labelString = LabelFormatter.replaceKeywords( this.itemLabelFormat );
							int labelWidth = (int)Platform.GetStringSizePixels(labelString,labelStyle.Font).Width;
							if( labelWidth > this.widthOrHeight ) this.widthOrHeight = labelWidth;
							Infragistics.UltraChart.Core.Primitives.Text temp = new Infragistics.UltraChart.Core.Primitives.Text(new System.Drawing.Point(axisPointEnd.X + this.LabelDx,axisPointEnd.Y + this.LabelDy),labelString);
							temp.labelStyle = this.labelStyle;
							// Date labels here are centred vertically on their point.
							temp.labelStyle.VerticalAlign = StringAlignment.Center;
							temp.Path = this.Path;
							scene.Add(temp);
						}

						//(4) Get a major tick & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MajorTickVisible) > 0 )
						{
							Infragistics.UltraChart.Core.Primitives.Line earTick = null;
							if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointEnd.X,this.startPoint.Y - 2 ),new System.Drawing.Point(axisPointEnd.X,this.startPoint.Y + 2 ));
							}
							if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
							{
								earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(this.startPoint.X - 2, axisPointEnd.Y ),new System.Drawing.Point(this.startPoint.X + 2,axisPointEnd.Y ));
							}
							if( earTick != null )
							{
								earTick.Path = this.Path;
								scene.Add(earTick);
							}
						}

						//(5) Get a major gridline & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0 )
						{
							Infragistics.UltraChart.Core.Primitives.Line earGrid = null;
							if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								// Gridlines sit at the tick, spanning span_1 to span_2.
								int xpos = axisPointEnd.X; // at the tick of this date
								earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(xpos,span_1),new System.Drawing.Point(xpos,span_2 ));
							}
							if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
							{
								int ypos = axisPointEnd.Y;
								earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(span_1,ypos),new System.Drawing.Point(span_2, ypos ) );
							}
							earGrid.lineStyle = this.majorGridLineStyle;
							earGrid.drawColor = this.majorGridLineColor;
							earGrid.PE.StrokeWidth = this.majorGridLineThickness;
							if( earGrid != null )
							{
								earGrid.Path = this.Path;
								scene.Add(earGrid);
							}
						}

						// Skips DateSkipN rows after each drawn one: DateSkipN 1 draws rows 0, 2
						// and 4.
						i = i + 1 + this.DateSkipN;
					}
				}
				else
				{
					// Generated dates run from startDate through endDate; labelSpan must be
					// positive for the loop to end.
					System.DateTime localDate = this.startDate;
					while( localDate.CompareTo(this.endDate) <= 0 )
					{

						// The position is the date's share of the span along spanSize, then turned
						// into an axis point.
						float labelPosition = Axis.dateDataDateLinear(this.startDate,this.endDate,spanSize,localDate);

						if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
						{
							axisPointEnd = Axis.dataToPointLinearHorizontal(0,this.outerBounds.Width,this.startPoint,this.endPoint,labelPosition);
						}
						if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
						{
							axisPointEnd = Axis.dataToPointLinearVertical(0,this.outerBounds.Height,this.startPoint,this.endPoint,labelPosition);
						}

						//(3) Get a text & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MajorLabelVisible) > 0 )
						{
							ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = localDate;
							ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = localDate;
							ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.AxisMajor;
							string labelString = LabelFormatter.replaceKeywords( this.itemLabelFormat );
							int labelWidth = (int)Platform.GetStringSizePixels(labelString,labelStyle.Font).Width;
							if( labelWidth > this.widthOrHeight ) this.widthOrHeight = labelWidth;
							Infragistics.UltraChart.Core.Primitives.Text temp = new Infragistics.UltraChart.Core.Primitives.Text(new System.Drawing.Point(axisPointEnd.X + this.LabelDx,axisPointEnd.Y + this.LabelDy),labelString);
							temp.labelStyle = this.labelStyle;
							temp.Path = this.Path;
							scene.Add(temp);
						}

						//(4) Get a major tick & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MajorTickVisible) > 0 )
						{
							Infragistics.UltraChart.Core.Primitives.Line earTick = null;
							if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								// The tick is offset 5 pixels from the mapped point, as in the
								// non-stacked routine.
								earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointEnd.X + 5,axisPointEnd.Y - 5 ),new System.Drawing.Point(axisPointEnd.X + 5,axisPointEnd.Y + 5 ));
							}
							if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
							{
								earTick = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(axisPointEnd.X - 5, axisPointEnd.Y + 5),new System.Drawing.Point(axisPointEnd.X + 5,axisPointEnd.Y + 5 ));
							}
							if( earTick != null )
							{
								earTick.Path = this.Path;
								scene.Add(earTick);
							}
						}
						//(5) Get a major gridline & add it to the scene.
						if( (this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0 )
						{
							Infragistics.UltraChart.Core.Primitives.Line earGrid = null;
							if( (this.drawingStyle & AxisStyle.OrientationHorizontal) > 0 )
							{
								// The gridline shares the tick's 5-pixel offset.
								int xpos = axisPointEnd.X + 5; // at the tick of this date
								earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(xpos,span_1),new System.Drawing.Point(xpos,span_2 ));
							}
							if( (this.drawingStyle & AxisStyle.OrientationVertical) > 0 )
							{
								int ypos = axisPointEnd.Y + 5;
								earGrid = new Infragistics.UltraChart.Core.Primitives.Line(new System.Drawing.Point(span_1,ypos),new System.Drawing.Point(span_2, ypos) );
							}
							earGrid.lineStyle = this.majorGridLineStyle;
							earGrid.drawColor = this.majorGridLineColor;
							earGrid.PE.StrokeWidth = this.majorGridLineThickness;
							if( earGrid != null )
							{
								earGrid.Path = this.Path;
								scene.Add(earGrid);
							}
						}

						// Steps by labelSpan, so the last label is the last step not past endDate.
						localDate = localDate.Add( labelSpan );
					}
				}
			}
		}

	}
	
}
