using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A change of render state for the primitives that follow it in the scene.
	/// </summary>
	public class GraphicsContext : Primitive
	{
		/// <summary>
		/// Smoothing mode to set; Invalid leaves it as it is.
		/// </summary>
		public SmoothingMode RenderingMode = SmoothingMode.Invalid;

		/// <summary>
		/// Whether ClipBounds is to be set as the clip.
		/// </summary>
		public bool HasClipBounds;

		/// <summary>
		/// Clip rectangle, in pixels.
		/// </summary>
		public Rectangle ClipBounds;

		/// <summary>
		/// Whether the clip is to be reset.
		/// </summary>
		public bool ResetClipping;

		/// <summary>
		/// Sets the smoothing mode of the primitives that follow.
		/// </summary>
		public void SetRenderingMode(SmoothingMode mode)
		{
			this.RenderingMode = mode;
		}

		/// <summary>
		/// Clips the primitives that follow to a rectangle.
		/// </summary>
		public void SetClipBounds(Rectangle bounds)
		{
			this.ClipBounds = bounds;
			this.HasClipBounds = true;
			this.ResetClipping = false;
		}

		/// <summary>
		/// Removes the clip for the primitives that follow.
		/// </summary>
		public void ResetClip()
		{
			this.ResetClipping = true;
			this.HasClipBounds = false;
		}
	}
}
