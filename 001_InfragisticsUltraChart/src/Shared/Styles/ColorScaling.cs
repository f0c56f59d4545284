/*
 * Color scaling modes; None comes first, so it is the default value.
 */
using System;


namespace Infragistics.UltraChart.Shared.Styles
{
	public enum ColorScaling
	{
		None,
		Increasing,
		Decreasing,
		Oscillating,
		Random
	}
}
