using System;
using System.Collections;
using System.Drawing;

using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// Base of every object of the scene graph.
	/// </summary>
	public abstract class Primitive
	{
		/// <summary>
		/// Data row of the primitive; -1 for none.
		/// </summary>
		public int Row = -1;

		/// <summary>
		/// Data column of the primitive; -1 for none.
		/// </summary>
		public int Column = -1;

		/// <summary>
		/// Data value (or values) the primitive shows.
		/// </summary>
		public object Value;

		/// <summary>
		/// Capabilities and rendering hints.
		/// </summary>
		public PCaps Caps = PCaps.None;

		/// <summary>
		/// Chart type the primitive belongs to.
		/// </summary>
		public ChartType Chart;

		/// <summary>
		/// Layer that made the primitive.
		/// </summary>
		public ILayer Layer;

		/// <summary>
		/// Path of the primitive, used by image maps and hyperlinks.
		/// </summary>
		public string Path;

		/// <summary>
		/// Paint element: stroke width, gradient and image fills.
		/// </summary>
		public PaintElement PE = new PaintElement();

		/// <summary>
		/// Fill colour; Empty or Transparent fills nothing.
		/// </summary>
		public Color fillColor = Color.Empty;

		/// <summary>
		/// Outline colour; Empty draws no outline.
		/// </summary>
		public Color drawColor = Color.Black;

		/// <summary>
		/// Dash style and caps of the outline.
		/// </summary>
		public LineStyle lineStyle = new LineStyle();

		/// <summary>
		/// Sum of the stacked values up to this one.
		/// </summary>
		public double AccumulatedElementsValue;

		/// <summary>
		/// Whether a point (in pixels) is on the primitive.
		/// </summary>
		public virtual bool HitTest(Point p)
		{
			return false;
		}

		/// <summary>
		/// Children of a composite primitive; null for a leaf.
		/// </summary>
		public virtual IList GetPrimitives()
		{
			return null;
		}

		/// <summary>
		/// Adds a copy of this primitive drawn in the highlight colours to the scene.
		/// </summary>
		public virtual void Highlight(SceneGraph scene, Color outline, Color fill)
		{
			Primitive copy = (Primitive)this.MemberwiseClone();
			copy.drawColor = outline;
			copy.fillColor = fill;
			copy.PE = new PaintElement();
			copy.PE.StrokeWidth = Math.Max(this.PE.StrokeWidth, 1);
			copy.PE.Stroke = outline;
			copy.PE.Fill = fill;
			scene.Add(copy);
		}

		/// <summary>
		/// The points that are not null.
		/// </summary>
		internal static IList Points(DataPoint[] points)
		{
			ArrayList list = new ArrayList();
			for (int i = 0; points != null && i < points.Length; i++)
			{
				if (points[i] != null)
					list.Add(points[i]);
			}
			return list;
		}

		/// <summary>
		/// Distance from p to the segment a-b.
		/// </summary>
		internal static double DistanceToSegment(Point p, Point a, Point b)
		{
			double dx = b.X - a.X;
			double dy = b.Y - a.Y;
			double t = 0;
			double len = dx * dx + dy * dy;
			if (len > 0)
				t = Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
			double x = a.X + t * dx - p.X;
			double y = a.Y + t * dy - p.Y;
			return Math.Sqrt(x * x + y * y);
		}

		/// <summary>
		/// Hit tolerance of an outline, in pixels.
		/// </summary>
		internal double Tolerance
		{
			get { return 3 + this.PE.StrokeWidth / 2.0; }
		}
	}
}
