namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// The directions in which a web chart scrolls (ChartCore.ScrollType).
	/// </summary>
	public enum Scrolls
	{
		None,
		Horizontal,
		Vertical,
		Both
	}
}
