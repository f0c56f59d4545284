using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// Indexed face geometry (OFF style): vertices as x,y,z triples and faces that index them.
	/// </summary>
	public class IFGOFF : Primitive
	{
		/// <summary>
		/// Number of vertices.
		/// </summary>
		public int nverts;

		/// <summary>
		/// Number of faces.
		/// </summary>
		public int nfaces;

		/// <summary>
		/// Number of edges.
		/// </summary>
		public int nedges;

		/// <summary>
		/// Vertices: x, y, z of vertex i at 3i, 3i+1, 3i+2.
		/// </summary>
		public float[] vert;

		/// <summary>
		/// Faces.
		/// </summary>
		public Face[] face;

		public override void Highlight(SceneGraph scene, Color outline, Color fill)
		{
			IFGOFF copy = (IFGOFF)this.MemberwiseClone();
			copy.drawColor = outline;
			copy.fillColor = fill;
			if (face != null)
			{
				copy.face = new Face[face.Length];
				for (int i = 0; i < face.Length; i++)
					if (face[i] != null)
						copy.face[i] = new Face(face[i].vertices, fill, outline);
			}
			scene.Add(copy);
		}
	}
}
