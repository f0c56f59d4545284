using System;
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Tells that the chart's background colour changed.
	/// </summary>
	public class ChartBackColorChangedEventArgs : EventArgs
	{
		private Color backColor;

		/// <summary>
		/// Gives the new colour.
		/// </summary>
		public ChartBackColorChangedEventArgs(Color backColor)
		{
			this.backColor = backColor;
		}

		/// <summary>
		/// The new background colour.
		/// </summary>
		public Color BackColor
		{
			get
			{
				return backColor;
			}
		}
	}
}
