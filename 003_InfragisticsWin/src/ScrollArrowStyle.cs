namespace Infragistics.Win
{
	/// <summary>
	/// The style of scroll arrows.
	/// </summary>
	public enum ScrollArrowStyle
	{
		/// <summary>Standard Windows scroll arrows.</summary>
		Standard = 0,
		/// <summary>Visual Studio style scroll arrows.</summary>
		VisualStudio
	}
}
