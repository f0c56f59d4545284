/*
 * Label placements by layer, axis or plot; TitleLayer, value zero, is the default.
 */
namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Rendering yield options.
	/// </summary>
	public enum LabelRenderLocation
	{
		TitleLayer ,
		GridLayer,
		ChartLayer,
		AdornmentLayer,
		Axis,
		AxisMajor,
		Plot,
		Inner,
		Inside,
		Internal,
		Outer,
		AtAxisEnd
	}
}
