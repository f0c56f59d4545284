using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A text label anchored at a point in 3-D space.
	/// </summary>
	public class Text3D : Primitive
	{
		/// <summary>
		/// Anchor point; the text is aligned around its projection by labelStyle.
		/// </summary>
		public Vector3D position;

		/// <summary>
		/// Font, colour and alignment.
		/// </summary>
		public LabelStyle labelStyle;

		/// <summary>
		/// Frame drawn behind the text, or null; the renderer sizes its rect to the text.
		/// </summary>
		public Box Envelope;

		private string text;

		public Text3D(Vector3D position, string text, LabelStyle style)
		{
			this.position = position;
			this.text = text;
			this.labelStyle = style != null ? style : new LabelStyle();
		}

		/// <summary>
		/// The string to draw.
		/// </summary>
		public string GetTextString()
		{
			return this.text;
		}
	}
}
