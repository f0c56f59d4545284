namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Enumeration of fill background hatch styles.
	/// </summary>
	/// <remarks>
	/// Definition of each color fill option.
	/// </remarks>
	public enum FillHatchStyle
	{
		/// <summary>
		/// Default.
		/// </summary>
		Default,
		/// <summary>
		/// None.
		/// </summary>
		None,
		/// <summary>
		/// Horizontal.
		/// </summary>
		Horizontal,
		/// <summary>
		/// Vertical.
		/// </summary>
		Vertical,
		/// <summary>
		/// Forward diagonal.
		/// </summary>
		ForwardDiagonal,
		/// <summary>
		/// Backward diagonal.
		/// </summary>
		BackwardDiagonal,
		/// <summary>
		/// Large grid.
		/// </summary>
		LargeGrid,
		/// <summary>
		/// Diagonal cross.
		/// </summary>
		DiagonalCross,
		/// <summary>
		/// 5% hatch fill style.
		/// </summary>
		Percent05,
		/// <summary>
		/// 10% hatch fill style.
		/// </summary>
		Percent10,
		/// <summary>
		/// 20% hatch fill style.
		/// </summary>
		Percent20,
		/// <summary>
		/// 25% hatch fill style.
		/// </summary>
		Percent25,
		/// <summary>
		/// 30% hatch fill style.
		/// </summary>
		Percent30,
		/// <summary>
		/// 40% hatch fill style.
		/// </summary>
		Percent40,
		/// <summary>
		/// 50% hatch fill style.
		/// </summary>
		Percent50,
		/// <summary>
		/// 60% hatch fill style.
		/// </summary>
		Percent60,
		/// <summary>
		/// 70% hatch fill style.
		/// </summary>
		Percent70,
		/// <summary>
		/// 75% hatch fill style.
		/// </summary>
		Percent75,
		/// <summary>
		/// 80% hatch fill style.
		/// </summary>
		Percent80,
		/// <summary>
		/// 90% hatch fill style.
		/// </summary>
		Percent90,
		/// <summary>
		/// Light down diagonal hatch fill style.
		/// </summary>
		LightDownwardDiagonal,
		/// <summary>
		/// Light unward diagonal hatch fill style.
		/// </summary>
		LightUpwardDiagonal,
		/// <summary>
		/// Dark down diagonal hatch fill style.
		/// </summary>
		DarkDownwardDiagonal,
		/// <summary>
		/// Dark unward diagonal hatch fill style.
		/// </summary>
		DarkUpwardDiagonal,
		/// <summary>
		/// Wide down diagonal hatch fill style.
		/// </summary>
		WideDownwardDiagonal,
		/// <summary>
		/// Wide unward diagonal hatch fill style.
		/// </summary>
		WideUpwardDiagonal,
		/// <summary>
		/// Light vertical hatch fill style.
		/// </summary>
		LightVertical,
		/// <summary>
		/// Light horizontal hatch fill style.
		/// </summary>
		LightHorizontal,
		/// <summary>
		/// Narrow vertical hatch fill style.
		/// </summary>
		NarrowVertical,
		/// <summary>
		/// Narrow horizontal hatch fill style.
		/// </summary>
		NarrowHorizontal,
		/// <summary>
		/// Dark vertical hatch fill style.
		/// </summary>
		DarkVertical,
		/// <summary>
		/// Dark horizontal hatch fill style.
		/// </summary>
		DarkHorizontal,
		/// <summary>
		/// Dashed downward diagonall hatch fill style.
		/// </summary>
		DashedDownwardDiagonal,
		/// <summary>
		/// Dashed upward diagonal hatch fill style.
		/// </summary>
		DashedUpwardDiagonal,
		/// <summary>
		/// Ddashed horizontal hatch fill style.
		/// </summary>
		DashedHorizontal,
		/// <summary>
		/// Dashed vertical hatch fill style.
		/// </summary>
		DashedVertical,
		/// <summary>
		/// Small confetti hatch fill style.
		/// </summary>
		SmallConfetti,
		/// <summary>
		/// Large confetti hatch fill style.
		/// </summary>
		LargeConfetti,
		/// <summary>
		/// Zig-zag hatch fill style.
		/// </summary>
		ZigZag,
		/// <summary>
		/// Wave hatch fill style.
		/// </summary>
		Wave,
		/// <summary>
		/// Diagonal brick hatch fill style.
		/// </summary>
		DiagonalBrick,
		/// <summary>
		/// Horizontal brick hatch fill style.
		/// </summary>
		HorizontalBrick,
		/// <summary>
		/// Weave hatch fill style.
		/// </summary>
		Weave,
		/// <summary>
		/// Plaid hatch fill style.
		/// </summary>
		Plaid,
		/// <summary>
		/// Divot hatch fill style.
		/// </summary>
		Divot,
		/// <summary>
		/// Dotted grid hatch fill style.
		/// </summary>
		DottedGrid,
		/// <summary>
		/// Dotted diamond hatch fill style.
		/// </summary>
		DottedDiamond,
		/// <summary>
		/// Shingle hatch fill style.
		/// </summary>
		Shingle,
		/// <summary>
		/// Trellis hatch fill style.
		/// </summary>
		Trellis,
		/// <summary>
		/// Sphere hatch fill style.
		/// </summary>
		Sphere,
		/// <summary>
		/// Small grid hatch fill style.
		/// </summary>
		SmallGrid,
		/// <summary>
		/// Small checker board hatch fill style.
		/// </summary>
		SmallCheckerBoard,
		/// <summary>
		/// Large checker board hatch fill style.
		/// </summary>
		LargeCheckerBoard,
		/// <summary>
		/// Outlined diamond hatch fill style.
		/// </summary>
		OutlinedDiamond,
		/// <summary>
		/// Solid diamond hatch fill style.
		/// </summary>
		SolidDiamond
	}
}
