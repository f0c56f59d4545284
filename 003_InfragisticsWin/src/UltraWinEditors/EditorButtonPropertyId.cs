namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Identifies the property of an editor button (or of the buttons of an editor) whose change is notified.
	/// </summary>
	public enum EditorButtonPropertyId
	{
		/// <summary>The buttons on the left of the editor.</summary>
		ButtonsLeft,
		/// <summary>The buttons on the right of the editor.</summary>
		ButtonsRight,
		/// <summary>A button of a collection was added, removed or changed.</summary>
		Item,
		/// <summary>Whether the button is enabled.</summary>
		Enabled,
		/// <summary>Whether the button is visible.</summary>
		Visible,
		/// <summary>The text of the button.</summary>
		Text,
		/// <summary>The image of the button.</summary>
		Image,
		/// <summary>The appearance of the button.</summary>
		Appearance,
		/// <summary>The check state of a state button.</summary>
		CheckState,
		/// <summary>Whether a drop-down is aligned to the right edge of the editor.</summary>
		RightAlignDropDown,
		/// <summary>The control that a drop-down button drops down.</summary>
		Control,
		/// <summary>Whether the next item spin button is enabled.</summary>
		CanSpinNextItem,
		/// <summary>Whether the previous item spin button is enabled.</summary>
		CanSpinPreviousItem,
		/// <summary>Whether the next page spin button is enabled.</summary>
		CanSpinNextPage,
		/// <summary>Whether the previous page spin button is enabled.</summary>
		CanSpinPreviousPage,
		/// <summary>Whether the first item spin button is enabled.</summary>
		CanSpinFirst,
		/// <summary>Whether the last item spin button is enabled.</summary>
		CanSpinLast,
		/// <summary>The orientation of the spin buttons.</summary>
		Orientation,
		/// <summary>Which spin buttons are shown.</summary>
		SpinButtonType,
		/// <summary>The style of the button borders.</summary>
		ButtonStyle
	}
}
