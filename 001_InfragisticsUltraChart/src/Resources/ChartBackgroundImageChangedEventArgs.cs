using System;
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Tells that the chart's background image changed.
	/// </summary>
	public class ChartBackgroundImageChangedEventArgs : EventArgs
	{
		private Image image;

		/// <summary>
		/// Gives the new image.
		/// </summary>
		public ChartBackgroundImageChangedEventArgs(Image image)
		{
			this.image = image;
		}

		/// <summary>
		/// The new background image, or null.
		/// </summary>
		public Image Image
		{
			get
			{
				return image;
			}
		}
	}
}
