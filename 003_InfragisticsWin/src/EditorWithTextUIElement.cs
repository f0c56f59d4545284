using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	/// <summary>
	/// The element of an <see cref="EditorWithText"/>: the buttons of ButtonsLeft on its left, those of ButtonsRight on its right,
	/// and the text between them, over which the text box is put in edit mode.
	/// </summary>
	public class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		private bool includeEditElements;
		private bool reserveSpaceForEditElements;
		private bool drawOuterBorders;
		private Rectangle textRect;
		private Hashtable buttonElements = new Hashtable();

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
		public EditorWithTextUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EditorWithText editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext)
		{
			this.includeEditElements = includeEditElements && !isToolTip;
			this.reserveSpaceForEditElements = (includeEditElements || reserveSpaceForEditElements) && !isToolTip;
			this.drawOuterBorders = drawOuterBorders;
		}

		/// <summary>
		/// True if the buttons are shown.
		/// </summary>
		protected bool IncludeEditElements
		{
			get
			{
				return this.includeEditElements;
			}
		}

		/// <summary>
		/// True if the space of the buttons is kept.
		/// </summary>
		protected bool ReserveSpaceForEditElements
		{
			get
			{
				return this.reserveSpaceForEditElements;
			}
		}

		/// <summary>
		/// Positions the editor buttons, the text and, in edit mode, the text box.
		/// </summary>
		protected override void PositionChildElements()
		{
			EditorWithText editor = (EditorWithText)this.Editor;
			Rectangle area = this.Rect;
			Hashtable previousElements = this.buttonElements;

			this.buttonElements = new Hashtable();
			this.ChildElements.Clear();

			if (this.drawOuterBorders)
				area.Inflate(-1, -1);

			if (this.reserveSpaceForEditElements && editor.CalculateButtonExtent(this.Owner, this.OwnerContext) > 0)
			{
				if (editor.HasButtonsLeft)
				{
					foreach (EditorButtonBase button in editor.ButtonsLeft)
					{
						if (!button.Visible)
							continue;

						this.PositionButton(button, new Rectangle(area.X, area.Y, button.WidthResolved, area.Height), previousElements);
						area.X += button.WidthResolved;
						area.Width -= button.WidthResolved;
					}
				}

				if (editor.HasButtonsRight)
				{
					int x = area.Right;

					foreach (EditorButtonBase button in editor.ButtonsRight)
					{
						if (button.Visible)
							x -= button.WidthResolved;
					}

					area.Width = x - area.X;

					foreach (EditorButtonBase button in editor.ButtonsRight)
					{
						if (!button.Visible)
							continue;

						this.PositionButton(button, new Rectangle(x, area.Y, button.WidthResolved, area.Height), previousElements);
						x += button.WidthResolved;
					}
				}
			}

			this.textRect = this.PositionTextArea(area);

			if (this.IsInEditMode)
			{
				EmbeddableTextBox textBox = editor.TextBox;
				Rectangle rect = Rectangle.Inflate(this.textRect, -2, 0);

				textBox.Bounds = new Rectangle(rect.X, rect.Y + (rect.Height - textBox.Height) / 2, Math.Max(0, rect.Width), textBox.Height);
				textBox.Visible = true;
			}
		}

		private void PositionButton(EditorButtonBase button, Rectangle rect, Hashtable previousElements)
		{
			if (!this.includeEditElements)
				return;

			UIElement previous = previousElements[button] as UIElement;

			if (null != previous && previous.GetType() != button.UIElementType)
				previous = null;

			UIElement element = button.CreateUIElement(previous, this);

			element.Rect = rect;
			this.ChildElements.Add(element);
			this.buttonElements[button] = element;
		}

		/// <summary>
		/// Takes what the text area needs besides the text (a drop-down button, a colour box) and returns the rectangle of the text.
		/// </summary>
		/// <param name="area">The area left by the editor buttons.</param>
		protected virtual Rectangle PositionTextArea(Rectangle area)
		{
			return area;
		}

		/// <summary>
		/// Draws the text, unless the text box shows it.
		/// </summary>
		protected override void DrawForeground(Graphics graphics, ref AppearanceData appearance)
		{
			if (this.IsInEditMode)
				return;

			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;

				this.DrawText(graphics, ((EditorWithText)this.Editor).GetElementText(this, false), Rectangle.Inflate(this.textRect, -2, 0), ref appearance, format);
			}
		}

		/// <summary>
		/// Draws the outer border if asked.
		/// </summary>
		protected override void DrawBorders(Graphics graphics, ref AppearanceData appearance)
		{
			if (this.drawOuterBorders)
				base.DrawBorders(graphics, ref appearance);
		}
	}
}
