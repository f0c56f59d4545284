using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A rectangle, with optionally rounded corners.
	/// </summary>
	public class Box : PrimitiveShape
	{
		/// <summary>
		/// The rectangle, in pixels.
		/// </summary>
		public Rectangle rect;

		/// <summary>
		/// Corner radius in pixels; 0 for square corners.
		/// </summary>
		public int Roundness;

		public Box(Rectangle r)
		{
			this.rect = r;
		}

		public Box(Rectangle r, LineStyle ls) : this(r)
		{
			if (ls != null)
				this.lineStyle = ls;
		}

		public Box(Point topLeft, int width, int height) : this(new Rectangle(topLeft.X, topLeft.Y, width, height))
		{
		}

		public override bool HitTest(Point p)
		{
			return p.X >= rect.Left && p.X <= rect.Right && p.Y >= rect.Top && p.Y <= rect.Bottom;
		}
	}
}
