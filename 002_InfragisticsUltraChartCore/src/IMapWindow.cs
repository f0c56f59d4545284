namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Maps data to an internal coordinate system between MapMinimum and MapMaximum
	/// and represents the range of display of the current data window
	/// </summary>
	public interface IMapWindow
	{
		/// <summary>
		/// Maps data to some coordinate system between MapMaximum and MapMinimum,
		/// this value is used with relation to the Window values.
		/// </summary>
		double Map (object d_i);

		/// <summary>
		/// Takes some position on the a coordinate system between MapMin and
		/// MapMax and returns the data value from it.
		/// </summary>
		object MapInverse (double m_i);

		/// <summary>
		/// Gets whether the data value lies within the current Window bounds
		/// </summary>
		bool ItemVisible (object d_i);

		/// <summary>
		/// Minimum of the range to be mapped to
		/// </summary>
		double MapMinimum {set;get;}

		/// <summary>
		/// Maximum of the range to be mapped to
		/// </summary>
		double MapMaximum {set;get;}

		/// <summary>
		/// The range (MapMaximum-MapMinimum)
		/// </summary>
		double MapRange{get;}
	}
}
