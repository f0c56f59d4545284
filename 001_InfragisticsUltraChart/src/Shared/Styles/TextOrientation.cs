/*
 * Text orientations; the last two names alias VerticalLeftFacing, so they compare equal to it.
 */
namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Text orientation options.
	/// </summary>
	public enum TextOrientation
	{
		VerticalLeftFacing,
		VerticalRightFacing,
		Horizontal,
		Custom,
		VerticalFacingLeft = VerticalLeftFacing,
		VerticalFarLeft = VerticalLeftFacing
	}
}
