namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The spin button that was clicked: the direction in which to spin.
	/// </summary>
	public enum SpinButtonItem
	{
		/// <summary>The next item (up or right arrow).</summary>
		NextItem,
		/// <summary>The previous item (down or left arrow).</summary>
		PreviousItem,
		/// <summary>The next page (double up or right arrow).</summary>
		NextPage,
		/// <summary>The previous page (double down or left arrow).</summary>
		PreviousPage,
		/// <summary>The first item.</summary>
		First,
		/// <summary>The last item.</summary>
		Last
	}
}
