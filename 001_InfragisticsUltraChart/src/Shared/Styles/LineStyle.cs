namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Dash style and end caps of a line.
	/// </summary>
	public class LineStyle
	{
		/// <summary>
		/// Dash style of the line.
		/// </summary>
		public LineDrawStyle DrawStyle = LineDrawStyle.Solid;

		/// <summary>
		/// Cap at the start of the line.
		/// </summary>
		public LineCapStyle StartStyle = LineCapStyle.NoAnchor;

		/// <summary>
		/// Cap at the end of the line.
		/// </summary>
		public LineCapStyle EndStyle = LineCapStyle.NoAnchor;

		/// <summary>
		/// Draw anchors at the inner points of a polyline.
		/// </summary>
		public bool MidPointAnchors;

		/// <summary>
		/// A solid line without caps.
		/// </summary>
		public LineStyle()
		{
		}

		/// <summary>
		/// A line with the given caps and dash style.
		/// </summary>
		public LineStyle(LineCapStyle startStyle, LineCapStyle endStyle, LineDrawStyle drawStyle)
		{
			this.StartStyle = startStyle;
			this.EndStyle = endStyle;
			this.DrawStyle = drawStyle;
		}
	}
}
