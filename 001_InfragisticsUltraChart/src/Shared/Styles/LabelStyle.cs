using System.Drawing;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Font, colour, alignment and orientation of a text label.
	/// </summary>
	public class LabelStyle
	{
		private static readonly Font defaultFont = new Font("Microsoft Sans Serif", 7.8f);

		/// <summary>
		/// Font of the text.
		/// </summary>
		public Font Font = defaultFont;

		/// <summary>
		/// Colour of the text.
		/// </summary>
		public Color FontColor = Color.Black;

		/// <summary>
		/// Horizontal alignment of the text in its bounds, or around its anchor point.
		/// </summary>
		public StringAlignment HorizontalAlign = StringAlignment.Near;

		/// <summary>
		/// Vertical alignment of the text in its bounds, or around its anchor point.
		/// </summary>
		public StringAlignment VerticalAlign = StringAlignment.Near;

		/// <summary>
		/// Orientation of the text.
		/// </summary>
		public TextOrientation Orientation = TextOrientation.Horizontal;

		/// <summary>
		/// Shrink the font until the text fits its bounds.
		/// </summary>
		public bool FontSizeBestFit;

		/// <summary>
		/// Wrap the text in its bounds.
		/// </summary>
		public bool WrapText;

		/// <summary>
		/// Returns a copy of this style.
		/// </summary>
		public LabelStyle Copy()
		{
			return (LabelStyle)this.MemberwiseClone();
		}
	}
}
