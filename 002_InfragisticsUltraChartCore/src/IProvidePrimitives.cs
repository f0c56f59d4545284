/*
 * Declares a single lookup that returns a Primitive for a data row, column and requested primitive
 * type.
 */
using System;
using Infragistics.UltraChart.Core.Primitives;
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// This interface provides Primitive 
	/// </summary>
	public interface IProvidePrimitives
	{
		Infragistics.UltraChart.Core.Primitives.Primitive GetPrimitiveFromRowColumn(int row,int column,System.Type primitiveType);
	}
}
