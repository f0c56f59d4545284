namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Stack style options.
	/// </summary>
	public enum StackStyle
	{
		Normal,
		Complete,
		/// <summary>
		/// These are three aliases of Complete, and ToString on that value may return any of them.
		/// </summary>
		Percent = Complete,
		Percentages = Complete,
		PercentAll = Complete
	}
}
