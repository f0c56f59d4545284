namespace Infragistics.Win
{
	/// <summary>
	/// Where a drop-down is shown relative to the rectangle that it must not cover.
	/// </summary>
	public enum DropDownPosition
	{
		/// <summary>Below the rectangle (above it when there is no room below on the screen).</summary>
		BelowExclusionRect = 0,
		/// <summary>Above the rectangle.</summary>
		AboveExclusionRect = 1
	}
}
