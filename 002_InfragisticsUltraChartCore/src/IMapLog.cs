namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// An interface describing the mapping function for logorithmic maps
	/// </summary>
	public interface IMapLog
	{
		/// <summary>
		/// The log base to use
		/// </summary>
		double LogBase{set;get;}

		/// <summary>
		/// The minimum exponent
		/// </summary>
		double Exponent_min{set;get;}

		/// <summary>
		/// The maximum exponent
		/// </summary>
		double Exponent_max{set;get;}

		/// <summary>
		/// The range of the exponents
		/// </summary>
		double Exponent_Range{get;}
	}
}
