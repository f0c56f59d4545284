using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// An extruded pie slice in 3-D space. Angles are in degrees, as for Wedge.
	/// </summary>
	public class Wedge3D : Primitive
	{
		/// <summary>
		/// Centre of the pie's top face.
		/// </summary>
		public Vector3D center;

		/// <summary>
		/// Height of the extrusion.
		/// </summary>
		public float thickness;

		/// <summary>
		/// Orientation of the pie (0, 1 or 2, the layer's Orientation).
		/// </summary>
		public int orientation;

		/// <summary>
		/// Start angle, in degrees.
		/// </summary>
		public float startAngle;

		/// <summary>
		/// Sweep angle, in degrees.
		/// </summary>
		public float angleSweep;

		/// <summary>
		/// Radius, in pixels.
		/// </summary>
		public int radius;

		/// <summary>
		/// Colour of the inner (cut) faces.
		/// </summary>
		public Color InnerColor;

		/// <summary>
		/// Percentage of the slice.
		/// </summary>
		public object Percent;

		public Wedge3D(Vector3D center, float thickness, int orientation, float startAngle, float angleSweep, int radius, Color fill, Color innerFill, Color outline)
		{
			this.center = center;
			this.thickness = thickness;
			this.orientation = orientation;
			this.startAngle = startAngle;
			this.angleSweep = angleSweep;
			this.radius = radius;
			this.fillColor = fill;
			this.InnerColor = innerFill;
			this.drawColor = outline;
		}

		public override void Highlight(SceneGraph scene, Color outline, Color fill)
		{
			Wedge3D copy = (Wedge3D)this.MemberwiseClone();
			copy.drawColor = outline;
			copy.fillColor = copy.InnerColor = fill;
			scene.Add(copy);
		}
	}
}
