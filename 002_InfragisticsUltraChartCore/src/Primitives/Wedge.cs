using System;
using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A pie slice, or a doughnut slice when RadiusInner is above 0.
	/// Angles are in degrees, clockwise from the x axis as in Graphics.FillPie.
	/// </summary>
	public class Wedge : PrimitiveShape
	{
		/// <summary>
		/// Centre of the pie, in pixels.
		/// </summary>
		public Point Center;

		/// <summary>
		/// Outer radius, in pixels.
		/// </summary>
		public int Radius;

		/// <summary>
		/// Radius of the doughnut hole, in pixels.
		/// </summary>
		public int RadiusInner;

		/// <summary>
		/// Start angle, in degrees.
		/// </summary>
		public float startAngle;

		/// <summary>
		/// Sweep angle, in degrees.
		/// </summary>
		public float angleSweep;

		/// <summary>
		/// Percentage of the slice.
		/// </summary>
		public object Percent;

		public Wedge(Point center, int radius, float startAngle, float angleSweep)
		{
			this.Center = center;
			this.Radius = radius;
			this.startAngle = startAngle;
			this.angleSweep = angleSweep;
		}

		public override bool HitTest(Point p)
		{
			double dx = p.X - Center.X;
			double dy = p.Y - Center.Y;
			double r = Math.Sqrt(dx * dx + dy * dy);
			if (r > Radius || r < RadiusInner)
				return false;
			return InSweep(Math.Atan2(dy, dx) * 180 / Math.PI, startAngle, angleSweep);
		}

		/// <summary>
		/// Whether an angle lies within start..start+sweep (degrees, either sweep direction).
		/// </summary>
		internal static bool InSweep(double angle, double start, double sweep)
		{
			if (Math.Abs(sweep) >= 360)
				return true;
			if (sweep < 0)
			{
				start += sweep;
				sweep = -sweep;
			}
			double a = (angle - start) % 360;
			if (a < 0)
				a += 360;
			return a <= sweep;
		}
	}
}
