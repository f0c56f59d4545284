using System;
using System.Drawing;

using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// An axis scroll bar. It is not drawn itself: FillSceneGraph adds its track, thumb and arrows.
	/// </summary>
	public class ScrollBar : Primitive
	{
		/// <summary>
		/// Skin of all scroll bars, or null.
		/// </summary>
		public static ScrollBarSkin sbskin;

		/// <summary>
		/// Paint of the thumb's outline.
		/// </summary>
		public PaintElement PlusPE = new PaintElement();

		/// <summary>
		/// Paint of the arrows.
		/// </summary>
		public PaintElement ArrowPE = new PaintElement();

		/// <summary>
		/// Width of the bar across the axis, in pixels.
		/// </summary>
		public int Thickness;

		/// <summary>
		/// Whether the thumb is shown.
		/// </summary>
		public bool Enabled;

		/// <summary>
		/// Value at the start of the bar.
		/// </summary>
		public float Minimum;

		/// <summary>
		/// Value at the end of the bar.
		/// </summary>
		public float Maximum = 1;

		/// <summary>
		/// True for a vertical bar.
		/// </summary>
		public bool Orientation;

		/// <summary>
		/// Start of the axis.
		/// </summary>
		public Vector3D P1;

		/// <summary>
		/// End of the axis.
		/// </summary>
		public Vector3D P2;

		/// <summary>
		/// Extent of a 3-D bar across the axis.
		/// </summary>
		public Vector3D Width;

		/// <summary>
		/// Depth of a 3-D bar.
		/// </summary>
		public Vector3D Height;

		/// <summary>
		/// Visible part of the axis (the thumb's length relative to the track).
		/// </summary>
		public float Scale = 1;

		/// <summary>
		/// Position of the visible part (the thumb's position between Minimum and Maximum).
		/// </summary>
		public float Scroll;

		private bool is3D;

		public ScrollBar(bool is3D)
		{
			this.is3D = is3D;
		}

		/// <summary>
		/// Adds the primitives of the scroll bar to the scene.
		/// </summary>
		public void FillSceneGraph(SceneGraph scene)
		{
			if (P1 == null || P2 == null)
				return;
			if (is3D)
				FillSceneGraph3D(scene);
			else
				FillSceneGraph2D(scene);
		}

		/// <summary>
		/// Start and length of the thumb, as fractions of the track.
		/// </summary>
		private void GetThumb(out float start, out float length)
		{
			length = Math.Max(0.05f, Math.Min(1f, Scale));
			float range = Maximum - Minimum;
			float pos = range != 0 ? (Scroll - Minimum) / range : 0;
			start = Math.Max(0f, Math.Min(1f, pos)) * (1 - length);
		}

		private void FillSceneGraph2D(SceneGraph scene)
		{
			int t = Math.Max(Thickness, 1);
			float a0 = Orientation ? P1.y : P1.x;
			float a1 = Orientation ? P2.y : P2.x;
			int across = (int)(Orientation ? P1.x : P1.y);
			int dir = a1 >= a0 ? 1 : -1;
			float len = Math.Abs(a1 - a0);
			int arrow = len >= 3 * t ? t : 0;

			Add(scene, Segment(a0, dir, 0, len, across, t), Color.FromArgb(230, 230, 230), Color.Gray);
			if (arrow > 0)
			{
				Add(scene, Segment(a0, dir, 0, arrow, across, t), Color.LightGray, Color.Gray);
				Add(scene, Segment(a0, dir, len - arrow, arrow, across, t), Color.LightGray, Color.Gray);
				AddArrow(scene, a0, -dir, arrow, across, t);
				AddArrow(scene, a0 + dir * len, dir, arrow, across, t);
			}
			if (Enabled)
			{
				float start, length;
				GetThumb(out start, out length);
				float track = len - 2 * arrow;
				Box thumb = Add(scene, Segment(a0, dir, arrow + start * track, length * track, across, t), Color.Silver, PlusPE.Fill);
				if (thumb.drawColor.IsEmpty)
					thumb.drawColor = Color.Gray;
			}
		}

		/// <summary>
		/// The rectangle of the part from offset to offset+length along the bar.
		/// </summary>
		private Rectangle Segment(float a0, int dir, float offset, float length, int across, int t)
		{
			int s = (int)Math.Round(Math.Min(a0 + dir * offset, a0 + dir * (offset + length)));
			int l = (int)Math.Round(length);
			return Orientation ? new Rectangle(across, s, t, l) : new Rectangle(s, across, l, t);
		}

		private Box Add(SceneGraph scene, Rectangle r, Color fill, Color outline)
		{
			Box box = new Box(r);
			box.fillColor = fill;
			box.drawColor = outline;
			if (sbskin != null && sbskin.Image != null)
			{
				// ChartCore.SkinImage: the skin stretched over each part of the bar
				box.PE.ElementType = PaintElementType.Image;
				box.PE.FillImage = sbskin.Image;
				box.PE.ImageFitStyle = ImageFitStyle.StretchedFit;
			}
			box.Layer = this.Layer;
			box.Path = this.Path;
			scene.Add(box);
			return box;
		}

		/// <summary>
		/// A triangle in the arrow button that ends at position tip, pointing along dir.
		/// </summary>
		private void AddArrow(SceneGraph scene, float tip, int dir, int size, int across, int t)
		{
			int pad = Math.Max(size / 4, 1);
			int apex = (int)Math.Round(tip + dir * -pad);
			int baseLine = (int)Math.Round(tip + dir * -(size - pad));
			int c = across + t / 2;
			int half = Math.Max(t / 2 - pad, 1);
			DataPoint[] pts = new DataPoint[3];
			pts[0] = new DataPoint(Orientation ? new Point(c, apex) : new Point(apex, c));
			pts[1] = new DataPoint(Orientation ? new Point(c - half, baseLine) : new Point(baseLine, c - half));
			pts[2] = new DataPoint(Orientation ? new Point(c + half, baseLine) : new Point(baseLine, c + half));
			Polygon triangle = new Polygon(pts);
			triangle.fillColor = ArrowPE.Fill.IsEmpty ? Color.Black : ArrowPE.Fill;
			triangle.drawColor = Color.Empty;
			triangle.PE.StrokeWidth = 0;
			triangle.Layer = this.Layer;
			triangle.Path = this.Path;
			scene.Add(triangle);
		}

		private void FillSceneGraph3D(SceneGraph scene)
		{
			Vector3D across = Width != null ? Width : Vector3D.scale(Math.Max(Thickness, 1), Orientation ? Vector3D.XDir : Vector3D.YDir);
			Vector3D axis = Vector3D.sub(P2, P1);
			AddQuad3D(scene, P1, axis, across, Color.FromArgb(230, 230, 230), Color.Gray);
			if (Enabled)
			{
				float start, length;
				GetThumb(out start, out length);
				Color outline = PlusPE.Fill.IsEmpty ? Color.Gray : PlusPE.Fill;
				AddQuad3D(scene, Vector3D.add(P1, Vector3D.scale(start, axis)), Vector3D.scale(length, axis), across, Color.Silver, outline);
			}
		}

		/// <summary>
		/// A flat quadrangle with corners o, o+a, o+a+b, o+b.
		/// </summary>
		private void AddQuad3D(SceneGraph scene, Vector3D o, Vector3D a, Vector3D b, Color fill, Color outline)
		{
			Vector3D oa = Vector3D.add(o, a);
			Vector3D oab = Vector3D.add(oa, b);
			Vector3D ob = Vector3D.add(o, b);
			IFGOFF quad = new IFGOFF();
			quad.nverts = 4;
			quad.nfaces = 1;
			quad.nedges = 4;
			quad.vert = new float[] { o.x, o.y, o.z, oa.x, oa.y, oa.z, oab.x, oab.y, oab.z, ob.x, ob.y, ob.z };
			quad.face = new Face[] { new Face(new int[] { 0, 1, 2, 3 }, fill, outline) };
			quad.fillColor = fill;
			quad.drawColor = outline;
			quad.Layer = this.Layer;
			quad.Path = this.Path;
			scene.Add(quad);
		}
	}
}
