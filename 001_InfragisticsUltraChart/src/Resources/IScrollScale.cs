/*
 * Declares scrolling, scaling and interval members for numeric data, bounded by total and visible
 * window limits.
 */
namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Numeric data scrolling and scaling interface.
	/// </summary>

	public interface IScrollScale
	{
		double Scroll{get;set;}
		double Scale{get;set;}
		double IntervalPercentageWindow{get;set;}
		double IntervalPercentageTotal{get;set;}
		void	 IntervalCountWindow(int n);
		void   IntervalCountTotal(int n);
		void   IntervalFit(double totalWidth, double itemWidth );
		object WindowInterval{get;set;}
		object Minimum{get;set;}
		object Maximum{get;set;}
		object WindowMinimum{get;set;}
		object WindowMaximum{get;set;}
		/// <summary>
		/// Window and total ranges have only getters, unlike the settable minimum and maximum
		/// bounds.
		/// </summary>
		object WindowRange{get;}
		object TotalRange{get;}
	}
}
