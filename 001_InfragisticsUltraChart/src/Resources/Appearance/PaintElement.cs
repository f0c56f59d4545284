using System.Drawing;
using System.Drawing.Drawing2D;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Stroke and fill of a primitive: solid colour, gradient or image.
	/// </summary>
	public class PaintElement
	{
		/// <summary>
		/// Width of the outline in pixels; 0 draws no outline.
		/// </summary>
		public int StrokeWidth = 1;

		/// <summary>
		/// Colour of the outline.
		/// </summary>
		public Color Stroke = Color.Black;

		/// <summary>
		/// Fill colour, and start colour of a gradient.
		/// </summary>
		public Color Fill = Color.Empty;

		/// <summary>
		/// End colour of a gradient.
		/// </summary>
		public Color FillStopColor = Color.Empty;

		/// <summary>
		/// Gradient of the fill, from Fill to FillStopColor.
		/// </summary>
		public GradientStyle FillGradientStyle = GradientStyle.None;

		/// <summary>
		/// Opacity of the fill, 0 to 255.
		/// </summary>
		public byte FillOpacity = 255;

		/// <summary>
		/// Kind of fill.
		/// </summary>
		public PaintElementType ElementType = PaintElementType.SolidFill;

		/// <summary>
		/// Image of an Image fill.
		/// </summary>
		public Image FillImage;

		/// <summary>
		/// How an Image fill is fitted.
		/// </summary>
		public ImageFitStyle ImageFitStyle = ImageFitStyle.StretchedFit;

		/// <summary>
		/// How a tiled Image fill repeats.
		/// </summary>
		public WrapMode ImageWrapMode = WrapMode.Tile;
	}
}
