using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A line segment.
	/// </summary>
	public class Line : PrimitiveShape
	{
		/// <summary>
		/// Start point, in pixels.
		/// </summary>
		public Point p1;

		/// <summary>
		/// End point, in pixels.
		/// </summary>
		public Point p2;

		public Line(Point p1, Point p2)
		{
			this.p1 = p1;
			this.p2 = p2;
		}

		public Line(Point p1, Point p2, LineStyle ls) : this(p1, p2)
		{
			if (ls != null)
				this.lineStyle = ls;
		}

		public override bool HitTest(Point p)
		{
			return DistanceToSegment(p, p1, p2) <= Tolerance;
		}
	}
}
