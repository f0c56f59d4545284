using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Drawing helpers shared by the elements.
	/// </summary>
	public static class DrawUtility
	{
		[ThreadStatic]
		private static Graphics cachedGraphics;

		[ThreadStatic]
		private static Bitmap cachedBitmap;

		/// <summary>
		/// Returns a graphics to measure with: the control's own when it has a handle, or else a cached one.
		/// Give it back with <see cref="ReleaseCachedGraphics"/>.
		/// </summary>
		/// <param name="control">The control whose graphics to use, or null.</param>
		public static Graphics GetCachedGraphics(Control control)
		{
			if (null != control && control.IsHandleCreated && !control.IsDisposed)
				return control.CreateGraphics();

			if (null == cachedGraphics)
			{
				cachedBitmap = new Bitmap(1, 1);
				cachedGraphics = Graphics.FromImage(cachedBitmap);
			}

			return cachedGraphics;
		}

		/// <summary>
		/// Gives back a graphics returned by <see cref="GetCachedGraphics"/>.
		/// </summary>
		public static void ReleaseCachedGraphics(Graphics graphics)
		{
			if (null != graphics && graphics != cachedGraphics)
				graphics.Dispose();
		}

		internal static Color Blend(Color color, Color toward, float amount)
		{
			return Color.FromArgb(
				(int)(color.R + (toward.R - color.R) * amount),
				(int)(color.G + (toward.G - color.G) * amount),
				(int)(color.B + (toward.B - color.B) * amount));
		}

		/// <summary>
		/// Draws the face and border of a button in the given style and state (empty colours take the system ones).
		/// </summary>
		internal static void DrawButton(Graphics graphics, Rectangle rect, UIElementButtonStyle style, UIElementButtonState state, Color backColor, Color borderColor)
		{
			bool down = 0 != (state & UIElementButtonState.MouseDown);
			bool over = 0 != (state & UIElementButtonState.MouseOver);
			bool isChecked = 0 != (state & UIElementButtonState.Checked);

			if (backColor.IsEmpty)
				backColor = SystemColors.Control;

			if (down)
				backColor = Blend(backColor, Color.Black, 0.15f);
			else if (isChecked)
				backColor = Blend(backColor, SystemColors.Highlight, over ? 0.35f : 0.25f);
			else if (over)
				backColor = Blend(backColor, SystemColors.Highlight, 0.1f);

			using (SolidBrush brush = new SolidBrush(backColor))
				graphics.FillRectangle(brush, rect);

			bool hasBorderColor = !borderColor.IsEmpty;

			if (!hasBorderColor)
				borderColor = SystemColors.ControlDark;

			switch (style)
			{
				case UIElementButtonStyle.Borderless:
					// only a border colour given by the appearance (hot tracking) is drawn
					if (hasBorderColor)
						goto case UIElementButtonStyle.Flat;

					break;

				case UIElementButtonStyle.Flat:
					using (Pen pen = new Pen(borderColor))
						graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
					break;

				case UIElementButtonStyle.Popup:
					if (over || down || isChecked)
						goto default;

					goto case UIElementButtonStyle.Flat;

				default:
					ControlPaint.DrawBorder3D(graphics, rect, down || isChecked ? Border3DStyle.SunkenOuter : Border3DStyle.Raised);
					break;
			}
		}

		/// <summary>
		/// Draws count arrows pointing in the direction, centred in the rectangle, with a bar at the tip if asked.
		/// </summary>
		internal static void DrawArrow(Graphics graphics, Rectangle rect, ArrowDirection direction, Color color, int count, bool bar)
		{
			int size = Math.Max(2, Math.Min(rect.Width, rect.Height) / 5);
			int total = count * size + (bar ? 2 : 0);
			Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

			using (SolidBrush brush = new SolidBrush(color))
			{
				for (int i = 0; i < count; i++)
				{
					int back = i * size - total / 2;

					graphics.FillPolygon(brush, new Point[] {
						Map(center, direction, back, -size),
						Map(center, direction, back, size + 1),
						Map(center, direction, back + size, 0),
						Map(center, direction, back + size, 1) });
				}

				if (bar)
				{
					Point a = Map(center, direction, total / 2 - 1, -size);
					Point b = Map(center, direction, total / 2, size + 1);

					graphics.FillRectangle(brush, Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X) + 1, Math.Max(a.Y, b.Y) + 1));
				}
			}
		}

		private static Point Map(Point center, ArrowDirection direction, int along, int across)
		{
			switch (direction)
			{
				case ArrowDirection.Up:
					return new Point(center.X + across, center.Y - along);
				case ArrowDirection.Left:
					return new Point(center.X - along, center.Y + across);
				case ArrowDirection.Right:
					return new Point(center.X + along, center.Y + across);
				default:
					return new Point(center.X + across, center.Y + along);
			}
		}
	}
}
