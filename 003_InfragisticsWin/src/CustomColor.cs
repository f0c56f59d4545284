using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A colour of the custom colour box; the customizable ones can be redefined by the user.
	/// </summary>
	public class CustomColor
	{
		private Color color;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="color">The colour.</param>
		public CustomColor(Color color)
		{
			this.color = color;
		}

		/// <summary>
		/// The colour.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
			internal set
			{
				this.color = value;
			}
		}
	}
}
