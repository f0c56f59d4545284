using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Tests
{
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// A chart that a test can point at, click and paint, as the mouse and a form would.
	/// </summary>
	internal class MouseChart : UltraChart
	{
		/// <summary>
		/// No buttons and no clicks make this a plain hover.
		/// </summary>
		public void Move(Point p)
		{
			this.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
		}

		public void Click(Point p)
		{
			this.OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
		}

		public void DoubleClick(Point p)
		{
			this.OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0));
		}

		public void Leave()
		{
			this.OnMouseLeave(EventArgs.Empty);
		}

		/// <summary>
		/// The caller owns and disposes the bitmap. A zero width or height makes the Bitmap
		/// constructor throw.
		/// </summary>
		public Bitmap Paint()
		{
			Bitmap image = new Bitmap(this.Width, this.Height);
			using (Graphics g = Graphics.FromImage(image))
			{
				// OnPaint is called directly, so the chart paints into the bitmap without a window
				// message.
				this.OnPaint(new PaintEventArgs(g, this.ClientRectangle));
			}
			return image;
		}
	}
}
