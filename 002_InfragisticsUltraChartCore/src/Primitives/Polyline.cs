using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A line through data points; a curve when splineTension is above 0.
	/// </summary>
	public class Polyline : PrimitiveShape
	{
		/// <summary>
		/// The points; null entries are skipped.
		/// </summary>
		public DataPoint[] points;

		/// <summary>
		/// Tension of the curve through the points; 0 draws straight segments.
		/// </summary>
		public float splineTension;

		/// <summary>
		/// Draw the line highlighted.
		/// </summary>
		public bool HighLightLine;

		public Polyline(DataPoint[] pts)
		{
			this.points = pts;
		}

		public Polyline(DataPoint[] pts, LineStyle ls) : this(pts)
		{
			if (ls != null)
				this.lineStyle = ls;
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
			DataPoint last = null;
			for (int i = 0; points != null && i < points.Length; i++)
			{
				if (points[i] == null)
					continue;
				if (last != null && DistanceToSegment(p, last.point, points[i].point) <= Tolerance)
					return true;
				last = points[i];
			}
			return false;
		}
	}
}
