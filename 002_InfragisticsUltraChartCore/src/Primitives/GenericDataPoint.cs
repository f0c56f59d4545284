namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// Base of the data points.
	/// </summary>
	public class GenericDataPoint : Primitive
	{
	}
}
