using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The element of an <see cref="EditorWithTextAndDropDownBase"/>: the element of a text editor with a drop-down button on its right.
	/// </summary>
	public abstract class EditorWithTextAndDropDownUIElementBase : EditorWithTextUIElement
	{
		private Rectangle dropDownButtonRect;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner of the value.</param>
		/// <param name="editor">The editor.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		/// <param name="includeEditElements">True to show the buttons.</param>
		/// <param name="reserveSpaceForEditElements">True to keep the space of the buttons even when they are not shown.</param>
		/// <param name="drawOuterBorders">True to draw the border of the element.</param>
		/// <param name="isToolTip">True if the element only shows the text in a tool tip.</param>
		protected EditorWithTextAndDropDownUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EditorWithTextAndDropDownBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}

		/// <summary>
		/// Keeps the right of the area for the drop-down button.
		/// </summary>
		protected override Rectangle PositionTextArea(Rectangle area)
		{
			this.dropDownButtonRect = Rectangle.Empty;

			if (this.ReserveSpaceForEditElements)
			{
				int width = Math.Min(area.Width, SystemInformation.VerticalScrollBarWidth);

				this.dropDownButtonRect = new Rectangle(area.Right - width, area.Y, width, area.Height);
				area.Width -= width;
			}

			return base.PositionTextArea(area);
		}

		/// <summary>
		/// Draws the text and the drop-down button.
		/// </summary>
		protected override void DrawForeground(Graphics graphics, ref AppearanceData appearance)
		{
			base.DrawForeground(graphics, ref appearance);

			if (!this.IncludeEditElements || this.dropDownButtonRect.IsEmpty)
				return;

			UIElementButtonState state = ((EditorWithTextAndDropDownBase)this.Editor).IsDroppedDown && this.IsInEditMode ? UIElementButtonState.MouseDown : UIElementButtonState.None;

			DrawUtility.DrawButton(graphics, this.dropDownButtonRect, UIElementButtonStyle.Default, state, Color.Empty, Color.Empty);
			DrawUtility.DrawArrow(graphics, this.dropDownButtonRect, ArrowDirection.Down, this.Enabled ? SystemColors.ControlText : SystemColors.GrayText, 1, false);
		}

		/// <summary>
		/// A left click on the drop-down button enters edit mode (through the owner) and drops the control down or closes it.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (!this.IncludeEditElements || MouseButtons.Left != e.Button || !this.dropDownButtonRect.Contains(e.Location))
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			if (!this.IsInEditMode)
				this.RaiseMouseDownEvent(this, e, false);

			EditorWithTextAndDropDownBase editor = (EditorWithTextAndDropDownBase)this.Editor;

			if (this.IsInEditMode)
			{
				if (editor.IsDroppedDown)
					editor.CloseUp();
				else
					editor.DropDown();
			}

			return true;
		}
	}
}
