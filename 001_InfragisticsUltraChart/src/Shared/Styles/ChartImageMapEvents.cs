namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Options for the Chart ImageMap event handler.
	/// </summary>
	public enum ChartImageMapEvents
	{
		/// <summary>
		/// Values are implicitly 0, 1 and 2, so inserting a member shifts those after it.
		/// </summary>
		MouseOver,
		MouseOut,
		MouseClicked
	}
}
