namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// Base of the 2-D shapes.
	/// </summary>
	public abstract class PrimitiveShape : Primitive
	{
	}
}
