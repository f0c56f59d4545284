using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A face of an IFGOFF: indices of its vertices, fill and outline colours.
	/// </summary>
	public class Face
	{
		/// <summary>
		/// Indices of the face's vertices in IFGOFF.vert (vertex i is vert[3i..3i+2]).
		/// </summary>
		public int[] vertices;

		/// <summary>
		/// Fill colour.
		/// </summary>
		public Color fillColor;

		/// <summary>
		/// Outline colour.
		/// </summary>
		public Color drawColor;

		public Face(int[] vertices, Color fill, Color outline)
		{
			this.vertices = vertices;
			this.fillColor = fill;
			this.drawColor = outline;
		}
	}
}
