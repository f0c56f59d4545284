using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A filled shape through data points; a closed curve when splineTension is above 0.
	/// </summary>
	public class Polygon : PrimitiveShape
	{
		/// <summary>
		/// The corners; null entries are skipped.
		/// </summary>
		public DataPoint[] points;

		/// <summary>
		/// Tension of the curve through the points; 0 draws straight edges.
		/// </summary>
		public float splineTension;

		/// <summary>
		/// The last two points form a straight bottom edge (area fills) that is not curved.
		/// </summary>
		public bool flatBottom;

		public Polygon(DataPoint[] pts)
		{
			this.points = pts;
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
			bool inside = false;
			DataPoint last = null;
			DataPoint first = null;
			for (int i = 0; points != null && i <= points.Length; i++)
			{
				DataPoint d = i < points.Length ? points[i] : first;
				if (d == null)
					continue;
				if (first == null)
					first = d;
				if (last != null)
				{
					Point a = last.point;
					Point b = d.point;
					if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < (double)(b.X - a.X) * (p.Y - a.Y) / (b.Y - a.Y) + a.X)
						inside = !inside;
				}
				last = d;
			}
			return inside;
		}
	}
}
