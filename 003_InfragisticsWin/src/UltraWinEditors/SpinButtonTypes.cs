using System;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Which pairs of spin buttons a <see cref="SpinEditorButton"/> shows.
	/// </summary>
	[Flags]
	public enum SpinButtonTypes
	{
		/// <summary>The next and previous item buttons.</summary>
		NextOrPreviousItem = 1,
		/// <summary>The next and previous page buttons.</summary>
		NextOrPreviousPage = 2,
		/// <summary>The first and last item buttons.</summary>
		FirstOrLast = 4
	}
}
