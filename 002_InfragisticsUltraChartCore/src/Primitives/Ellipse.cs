using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A circle.
	/// </summary>
	public class Ellipse : PrimitiveShape
	{
		/// <summary>
		/// Centre, in pixels.
		/// </summary>
		public Point center;

		/// <summary>
		/// Radius, in pixels.
		/// </summary>
		public int radius;

		public Ellipse(Point center, int radius)
		{
			this.center = center;
			this.radius = radius;
		}

		public override bool HitTest(Point p)
		{
			double dx = p.X - center.X;
			double dy = p.Y - center.Y;
			return dx * dx + dy * dy <= (double)radius * radius;
		}
	}
}
