/*
 * Names the bits of an axis' drawing style as int constants, each a distinct power of two, so one
 * int can hold several.
 */
namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Bit flags of an axis' drawing style.
	/// </summary>
	public sealed class AxisStyle
	{
		/// <summary>
		/// The private constructor stops instances being made; the class only carries constants.
		/// </summary>
		private AxisStyle()
		{
		}

		/// <summary>
		/// Flags combine with bitwise OR and are tested with AND: AxisLineVisible |
		/// MajorLabelVisible gives 0x9, and 0x9 &amp; MajorLabelVisible is nonzero.
		/// </summary>
		public const int AxisLineVisible		= 0x1;
		public const int MajorGridLineVisible	= 0x2;
		public const int MinorGridLineVisible	= 0x4;
		public const int MajorLabelVisible		= 0x8;
		public const int MinorLabelVisible		= 0x10;
		public const int MajorTickVisible		= 0x20;
		public const int MinorTickVisible		= 0x40;
		public const int TickStyleDataInterval	= 0x80;
		public const int TickStyleDataValue		= 0x100;
		public const int TickStylePercentage	= 0x200;
		public const int MathStyleLinear		= 0x400;
		public const int StripLineVisible		= 0x800;
		public const int OrientationHorizontal	= 0x1000;
		public const int OrientationVertical	= 0x2000;
		public const int DockingStyleLeft		= 0x4000;
		public const int DockingStyleRight		= 0x8000;
		public const int DockingStyleTop		= 0x10000;
		public const int DockingStyleBottom		= 0x20000;
	}
}
