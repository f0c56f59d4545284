using System;

namespace Infragistics.Win
{
	/// <summary>
	/// The state of a button element, used to resolve its appearance.
	/// </summary>
	[Flags]
	public enum UIElementButtonState
	{
		/// <summary>The button is idle.</summary>
		None = 0,
		/// <summary>The mouse is over the button.</summary>
		MouseOver = 1,
		/// <summary>The button is pressed.</summary>
		MouseDown = 2,
		/// <summary>The button is checked.</summary>
		Checked = 4
	}
}
