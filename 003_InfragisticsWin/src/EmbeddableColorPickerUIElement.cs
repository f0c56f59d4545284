using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The element of a <see cref="ColorPickerEditor"/>: a box of the colour, the name of the colour and the drop-down button.
	/// </summary>
	public class EmbeddableColorPickerUIElement : EditorWithTextAndDropDownUIElementBase
	{
		private Rectangle colorRect;
		private Color displayColor;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner of the value.</param>
		/// <param name="editor">The colour picker editor.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		/// <param name="includeEditElements">True to show the buttons.</param>
		/// <param name="reserveSpaceForEditElements">True to keep the space of the buttons even when they are not shown.</param>
		/// <param name="drawOuterBorders">True to draw the border of the element.</param>
		/// <param name="isToolTip">True if the element only shows the text in a tool tip.</param>
		public EmbeddableColorPickerUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, ColorPickerEditor editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}

		/// <summary>
		/// Returns the text that shows a colour: its name for a named colour, its components otherwise, and an empty text for Color.Empty.
		/// </summary>
		public static string GetColorName(Color color)
		{
			return TypeDescriptor.GetConverter(typeof(Color)).ConvertToString(color);
		}

		/// <summary>
		/// Keeps the left of the text area for the colour box, and resolves its colour.
		/// </summary>
		protected override Rectangle PositionTextArea(Rectangle area)
		{
			area = base.PositionTextArea(area);

			int width = Math.Min(area.Width, ColorPickerEditor.colorBoxWidth);

			this.colorRect = new Rectangle(area.X, area.Y, width, area.Height);
			this.displayColor = ((ColorPickerEditor)this.Editor).GetElementDisplayColor(this);

			area.X += width;
			area.Width -= width;

			return area;
		}

		/// <summary>
		/// Draws the colour box, the text and the drop-down button.
		/// </summary>
		protected override void DrawForeground(Graphics graphics, ref AppearanceData appearance)
		{
			base.DrawForeground(graphics, ref appearance);

			Rectangle box = Rectangle.Inflate(this.colorRect, -3, -3);

			if (box.Width <= 0 || box.Height <= 0)
				return;

			if (!this.displayColor.IsEmpty)
			{
				using (SolidBrush brush = new SolidBrush(this.displayColor))
					graphics.FillRectangle(brush, box);
			}

			graphics.DrawRectangle(SystemPens.WindowText, box.X, box.Y, box.Width - 1, box.Height - 1);
		}
	}
}
