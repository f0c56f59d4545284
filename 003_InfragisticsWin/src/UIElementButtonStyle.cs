namespace Infragistics.Win
{
	/// <summary>
	/// The way a button element is drawn.
	/// </summary>
	public enum UIElementButtonStyle
	{
		/// <summary>Use the default style of the owner.</summary>
		Default = 0,
		/// <summary>A standard raised button.</summary>
		Button,
		/// <summary>A button with a 3D border.</summary>
		Button3D,
		/// <summary>A flat button with a single line border.</summary>
		Flat,
		/// <summary>A flat button that shows a raised border when the mouse is over it.</summary>
		Popup,
		/// <summary>A button without borders.</summary>
		Borderless
	}
}
