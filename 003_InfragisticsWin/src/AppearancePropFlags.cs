namespace Infragistics.Win
{
	using System;

	/// <summary>
	/// The appearance properties asked for when an appearance is resolved.
	/// </summary>
	[ Flags ]
	public enum AppearancePropFlags
	{
		/// <summary>No property.</summary>
		None = 0,
		/// <summary>The foreground (text) colour.</summary>
		ForeColor = 1,
		/// <summary>The background colour.</summary>
		BackColor = 2,
		/// <summary>The border colour.</summary>
		BorderColor = 4,
		/// <summary>The font: bold, italic, size and name.</summary>
		FontData = 8
	}
}
