using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A data item at a point, in pixels.
	/// </summary>
	public class DataPoint : GenericDataPoint
	{
		/// <summary>
		/// Position, in pixels.
		/// </summary>
		public Point point;

		public DataPoint()
		{
		}

		public DataPoint(Point p)
		{
			this.point = p;
		}

		public override bool HitTest(Point p)
		{
			return System.Math.Abs(p.X - point.X) <= 3 && System.Math.Abs(p.Y - point.Y) <= 3;
		}

		/// <summary>
		/// A point is not drawn: its highlight is a circle marker on it.
		/// </summary>
		public override void Highlight(SceneGraph scene, Color outline, Color fill)
		{
			Symbol marker = new Symbol(point, Infragistics.UltraChart.Shared.Styles.SymbolIcon.Circle, Infragistics.UltraChart.Shared.Styles.SymbolIconSize.Medium);
			marker.drawColor = outline;
			marker.fillColor = fill;
			scene.Add(marker);
		}
	}
}
