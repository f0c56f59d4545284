using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A sphere in 3-D space.
	/// </summary>
	public class Sphere : Primitive
	{
		/// <summary>
		/// Centre.
		/// </summary>
		public Vector3D center;

		/// <summary>
		/// Radius, in pixels.
		/// </summary>
		public int radius;

		public Sphere(Vector3D center, int radius, Color fill, Color outline)
		{
			this.center = center;
			this.radius = radius;
			this.fillColor = fill;
			this.drawColor = outline;
		}
	}
}
