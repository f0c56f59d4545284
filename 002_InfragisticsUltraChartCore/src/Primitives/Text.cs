using System.Drawing;

using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A text label, in a rectangle or aligned around an anchor point.
	/// </summary>
	public class Text : Primitive
	{
		/// <summary>
		/// The text's rectangle; a zero size means bounds.Location is an anchor point
		/// that the text is aligned around by labelStyle.HorizontalAlign/VerticalAlign.
		/// </summary>
		public Rectangle bounds;

		/// <summary>
		/// Font, colour, alignment and orientation.
		/// </summary>
		public LabelStyle labelStyle;

		private string text;

		public Text(Point anchor, string text) : this(anchor, text, new LabelStyle())
		{
		}

		public Text(Point anchor, string text, LabelStyle style) : this(new Rectangle(anchor, Size.Empty), text, style)
		{
		}

		public Text(Rectangle bounds, string text, LabelStyle style)
		{
			this.bounds = bounds;
			this.text = text;
			this.labelStyle = style != null ? style : new LabelStyle();
		}

		/// <summary>
		/// The live label style.
		/// </summary>
		public LabelStyle GetLabelStyle()
		{
			return this.labelStyle;
		}

		/// <summary>
		/// Sets the string to draw.
		/// </summary>
		public void SetTextString(string text)
		{
			this.text = text;
		}

		/// <summary>
		/// The string to draw.
		/// </summary>
		public string GetTextString()
		{
			return this.text;
		}

		/// <summary>
		/// The rectangle the text covers: bounds, or for an anchor point the measured text
		/// aligned around it (width and height swapped for vertical orientations).
		/// </summary>
		public Rectangle GetTextBounds()
		{
			if (bounds.Width != 0 || bounds.Height != 0)
				return bounds;
			SizeF size = Platform.GetStringSizePixels(text, labelStyle.Font);
			int w = (int)System.Math.Ceiling(size.Width);
			int h = (int)System.Math.Ceiling(size.Height);
			if (labelStyle.Orientation == TextOrientation.VerticalLeftFacing || labelStyle.Orientation == TextOrientation.VerticalRightFacing)
			{
				int t = w;
				w = h;
				h = t;
			}
			return new Rectangle(bounds.X - Offset(labelStyle.HorizontalAlign, w), bounds.Y - Offset(labelStyle.VerticalAlign, h), w, h);
		}

		private static int Offset(StringAlignment align, int length)
		{
			if (align == StringAlignment.Center)
				return length / 2;
			if (align == StringAlignment.Far)
				return length;
			return 0;
		}

		public override bool HitTest(Point p)
		{
			return GetTextBounds().Contains(p);
		}
	}
}
