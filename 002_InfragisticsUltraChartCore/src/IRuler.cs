using System;
using System.Collections;

using Infragistics.UltraChart.Data;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Ruler Interface is a strong-type collection of ruler,
	/// but only of a single type.
	/// </summary>
	public interface IRuler : System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable, System.Collections.IEnumerator, System.Collections.IComparer, System.IDisposable, Infragistics.UltraChart.Core.IAdvanceAxis, Infragistics.UltraChart.Core.IScrollScaleWindow, Infragistics.UltraChart.Core.IMapWindow, Infragistics.UltraChart.Core.IMapLog, Infragistics.UltraChart.Core.INumericRangeType
	{

		/// <summary>
		/// Determines if this collection type can be merged with another IRuler.
		/// </summary>
		/// <param name="obj2">The IRuler to check.</param>
		/// <returns>Whether this IRuler and obj2 are mergable and compatible.</returns>
		bool CanCompare(IRuler obj2);

		/// <summary>
		/// Merges the two IRuler types
		/// </summary>
		/// <param name="obj2">IRuler to merge</param>
		/// <returns>Merged IRulers</returns>
		IRuler Merge(IRuler obj2);

		/// <summary>
		/// Returns the interface implementation type.
		/// </summary>
		System.Type Type
		{
			// Type is get-only, so the reported type cannot be changed through this interface.
			// IRuler also extends IEnumerator and IComparer, so one implementation serves as list,
			// cursor and comparer.
			get;
		}

	}
}
