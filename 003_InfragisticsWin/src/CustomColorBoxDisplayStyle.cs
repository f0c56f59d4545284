namespace Infragistics.Win
{
	/// <summary>
	/// The layout of a <see cref="CustomColorBox"/>.
	/// </summary>
	public enum CustomColorBoxDisplayStyle
	{
		/// <summary>An 8 by 8 grid: 48 fixed colours and 16 customizable ones.</summary>
		VisualStudio = 0,
		/// <summary>An Automatic button, 40 fixed colours and a More Colors button.</summary>
		Office = 1
	}
}
