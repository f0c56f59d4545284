using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// The bitmap that skins scroll bars.
	/// </summary>
	public class ScrollBarSkin
	{
		/// <summary>
		/// The skin bitmap.
		/// </summary>
		public Bitmap Image;

		public ScrollBarSkin(Bitmap image)
		{
			this.Image = new Bitmap(image);
		}

		/// <summary>
		/// Makes a colour of the skin transparent.
		/// </summary>
		public void MakeTransparent(Color color)
		{
			if (this.Image != null)
				this.Image.MakeTransparent(color);
		}
	}
}
