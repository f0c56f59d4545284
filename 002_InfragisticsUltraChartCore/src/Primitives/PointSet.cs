using System.Drawing;

using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A series of scatter points, each drawn as a marker icon centred on its point,
	/// or (when font is set) as a character whose top-left corner is the point.
	/// </summary>
	public class PointSet : PrimitiveShape
	{
		/// <summary>
		/// The points; null entries are skipped.
		/// </summary>
		public DataPoint[] points;

		/// <summary>
		/// Marker shape (icon mode).
		/// </summary>
		public SymbolIcon icon;

		/// <summary>
		/// Marker size (icon mode).
		/// </summary>
		public SymbolIconSize iconSize;

		/// <summary>
		/// Font of the character (character mode); null in icon mode.
		/// </summary>
		public Font font;

		/// <summary>
		/// Character drawn at each point (character mode).
		/// </summary>
		public char character;

		public PointSet(DataPoint[] pts, SymbolIcon icon, SymbolIconSize size)
		{
			this.points = pts;
			this.icon = icon;
			this.iconSize = size;
		}

		public PointSet(GenericDataPoint[] pts, Font font, char character)
		{
			this.points = (DataPoint[])pts;
			this.icon = SymbolIcon.Character;
			this.font = font;
			this.character = character;
		}

		/// <summary>
		/// The data points, hit-tested before the whole shape.
		/// </summary>
		public override System.Collections.IList GetPrimitives()
		{
			return Points(points);
		}

		public override bool HitTest(Point p)
		{
			Size charSize = Size.Empty;
			if (font != null)
				charSize = Size.Ceiling(Platform.GetStringSizePixels(character.ToString(), font));
			for (int i = 0; points != null && i < points.Length; i++)
			{
				if (points[i] == null)
					continue;
				if (font != null)
				{
					if (new Rectangle(points[i].point, charSize).Contains(p))
						return true;
				}
				else if (Symbol.InSquare(p, points[i].point, Symbol.GetPixelSize(iconSize)))
					return true;
			}
			return false;
		}
	}
}
