using System;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// IScrollScaleWindow -- Interface for Intervals, Scroll and Scale, Max and Min and all the other joys.
	/// </summary>
	public interface IScrollScaleWindow
	{
		#region Scrolling
		/// <summary>
		/// Vertical/Horizontal Scroll bar value
		/// </summary>
		double Scroll
		{
			// Scroll and Scale are doubles, while the bounds below are objects.
			get;set;
		}
		#endregion

		#region Scaling
		/// <summary>
		/// Vertical/Horizontal Scale value
		/// </summary>
		double Scale
		{
			get;set;
		}
		#endregion


		/// <summary>
		/// Represents the percentage of the windows interval
		/// </summary>
		double IntervalPercentageWindow
		{
			get;set;
		}

		/// <summary>
		/// Represents the percentage of the totals interval
		/// </summary>
		double IntervalPercentageTotal
		{
			get;set;
		}

		/// <summary>
		/// Object for getting and setting to the window interval and changing the precentage of the interval
		/// </summary>
		object WindowInterval
		{
			// WindowInterval is object-typed like the bounds, whereas the two interval percentages
			// are doubles.
			get;set;
		}

		/// <summary>
		/// Set the number of window items.
		/// </summary>
		/// <param name="n">The number of window items</param>
		void IntervalCountWindow(int n);

		/// <summary>
		/// Set the number of total items.
		/// </summary>
		/// <param name="n">The number of total items</param>
		void IntervalCountTotal(int n);

		/// <summary>
		/// Fits the number of intervals that can be held without overlapping given a total width and an itemWidth
		/// </summary>
		/// <param name="totalWidth">Total Width of the Chart</param>
		/// <param name="itemWidth">The current item width</param>
		void IntervalFit(double totalWidth, double itemWidth);

		/// <summary>
		/// The minimum boundary of the totals
		/// </summary>
		object Minimum
		{
			// All four bounds are typed as object, so callers must cast to whatever value type the
			// implementation stores; a wrong cast fails only at run time.
			get;set;
		}

		/// <summary>
		/// The maximum boundary of the totals
		/// </summary>
		object Maximum
		{
			get;set;
		}

		/// <summary>
		/// The window minimum boundary
		/// </summary>
		object WindowMinimum
		{
			get;set;
		}

		/// <summary>
		/// The window maximum boundary
		/// </summary>
		object WindowMaximum
		{
			get;set;
		}

		/// <summary>
		/// The window range.
		/// </summary>
		object WindowRange
		{
			// WindowRange is get-only and object-typed, unlike the four settable bound properties
			// above.
			get;
		}

		/// <summary>
		/// The total range
		/// </summary>
		object TotalRange
		{
			get;
		}

	}
}
