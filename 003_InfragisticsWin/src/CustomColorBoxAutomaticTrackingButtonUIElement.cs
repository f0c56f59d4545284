using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The Automatic button of a <see cref="CustomColorBoxUIElement"/> in Office style: a click chooses the automatic colour.
	/// </summary>
	public class CustomColorBoxAutomaticTrackingButtonUIElement : CustomColorBoxHotTrackingButtonUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The custom colour box element.</param>
		/// <param name="color">The automatic colour.</param>
		public CustomColorBoxAutomaticTrackingButtonUIElement(CustomColorBoxUIElement parent, Color color) : base(parent, new CustomColor(color))
		{
		}
	}
}
