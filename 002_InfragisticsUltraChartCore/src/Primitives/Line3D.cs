using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A line segment in 3-D space.
	/// </summary>
	public class Line3D : Primitive
	{
		/// <summary>
		/// Start point.
		/// </summary>
		public Vector3D p1;

		/// <summary>
		/// End point.
		/// </summary>
		public Vector3D p2;

		public Line3D(Vector3D p1, Vector3D p2)
		{
			this.p1 = p1;
			this.p2 = p2;
		}

		public Line3D(Vector3D p1, Vector3D p2, LineStyle ls) : this(p1, p2)
		{
			if (ls != null)
				this.lineStyle = ls;
		}
	}
}
