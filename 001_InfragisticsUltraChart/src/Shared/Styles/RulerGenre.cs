namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Ruler genre options.
	/// </summary>
	public enum RulerGenre
	{
		/// <summary>
		/// Discrete is zero, which is the value an unset field holds.
		/// </summary>
		Discrete,
		Continuous
	}
}
