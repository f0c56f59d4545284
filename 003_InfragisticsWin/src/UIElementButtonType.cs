namespace Infragistics.Win
{
	/// <summary>
	/// What a click on a button element does.
	/// </summary>
	public enum UIElementButtonType
	{
		/// <summary>A click raises the click of the button.</summary>
		PushButton = 0,
		/// <summary>A click changes the check state of the button.</summary>
		ToggleButton = 1
	}
}
