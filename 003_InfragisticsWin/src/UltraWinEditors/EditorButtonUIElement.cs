using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The element of an <see cref="EditorButton"/>: a push button in the element of the editor (a drop-down button without text or image shows an arrow).
	/// </summary>
	public class EditorButtonUIElement : ImageAndTextButtonUIElement
	{
		private EditorButton button;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The element of the editor.</param>
		/// <param name="button">The button.</param>
		public EditorButtonUIElement(UIElement parent, EditorButton button) : base(parent, UIElementButtonType.PushButton)
		{
			this.button = button;
		}

		/// <summary>
		/// The button.
		/// </summary>
		public EditorButton Button
		{
			get
			{
				return this.button;
			}
			set
			{
				this.button = value;
			}
		}

		private EmbeddableUIElementBase EditorElement
		{
			get
			{
				return this.parentElement as EmbeddableUIElementBase;
			}
		}

		/// <summary>
		/// Resolves the appearance of the owner's button area, then the button's appearance.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			EmbeddableUIElementBase editorElement = this.EditorElement;

			if (null != editorElement)
				editorElement.Owner.ResolveAppearance(editorElement.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Button);

			if (this.button.HasAppearance)
				this.button.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Draws the text and image, or the arrow of a drop-down button.
		/// </summary>
		protected override void DrawForeground(Graphics graphics, ref AppearanceData appearance)
		{
			if (this.button is DropDownEditorButtonBase && !this.button.HasText && !this.button.HasImage)
				DrawUtility.DrawArrow(graphics, this.Rect, ArrowDirection.Down, this.Enabled ? SystemColors.ControlText : SystemColors.GrayText, 1, false);
			else
				base.DrawForeground(graphics, ref appearance);
		}

		/// <summary>
		/// Lets the owner enter edit mode first, then presses the button.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			EmbeddableUIElementBase editorElement = this.EditorElement;

			if (null != editorElement && !editorElement.IsInEditMode)
				editorElement.RaiseMouseDownEvent(this, e, false);

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Clicks the button.
		/// </summary>
		protected override void OnClick()
		{
			this.button.PerformClick(this.EditorElement);
		}
	}
}
