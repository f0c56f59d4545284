using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A marker icon centred on a point.
	/// </summary>
	public class Symbol : PrimitiveShape
	{
		/// <summary>
		/// Centre, in pixels.
		/// </summary>
		public Point center;

		/// <summary>
		/// Shape of the marker.
		/// </summary>
		public SymbolIcon icon;

		/// <summary>
		/// Size of the marker (the value is its side in pixels; Auto counts as Small).
		/// </summary>
		public SymbolIconSize iconSize;

		public Symbol(Point center, SymbolIcon icon, SymbolIconSize size)
		{
			this.center = center;
			this.icon = icon;
			this.iconSize = size;
		}

		/// <summary>
		/// Side of a marker of the given size, in pixels.
		/// </summary>
		public static int GetPixelSize(SymbolIconSize size)
		{
			return size == SymbolIconSize.Auto ? (int)SymbolIconSize.Small : (int)size;
		}

		/// <summary>
		/// Whether p lies in the square of the given side around centre c.
		/// </summary>
		internal static bool InSquare(Point p, Point c, int side)
		{
			int half = System.Math.Max(side / 2, 3);
			return System.Math.Abs(p.X - c.X) <= half && System.Math.Abs(p.Y - c.Y) <= half;
		}

		public override bool HitTest(Point p)
		{
			return InSquare(p, center, GetPixelSize(iconSize));
		}
	}
}
