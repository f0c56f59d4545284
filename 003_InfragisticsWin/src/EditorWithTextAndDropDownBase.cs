using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class of the text editors with a drop-down: a control that drops down under the element in edit mode
	/// (with the drop-down button, F4 or Alt+Down) and whose value can be committed when it closes.
	/// </summary>
	public abstract class EditorWithTextAndDropDownBase : EditorWithText
	{
		private bool isDroppedDown;

		/// <summary>
		/// Constructor
		/// </summary>
		protected EditorWithTextAndDropDownBase()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="defaultOwner">The owner used when none is given.</param>
		protected EditorWithTextAndDropDownBase(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		/// <summary>
		/// True while the control is dropped down.
		/// </summary>
		public bool IsDroppedDown
		{
			get
			{
				return this.isDroppedDown;
			}
		}

		/// <summary>
		/// The control to drop down.
		/// </summary>
		protected abstract Control ControlToDrop { get; }

		/// <summary>
		/// The value that the dropped control holds.
		/// </summary>
		protected abstract object ControlToDropValue { get; }

		/// <summary>
		/// True to set the editor's value to <see cref="ControlToDropValue"/> when the control closes up.
		/// </summary>
		protected virtual bool ShouldCommitControlToDropValue
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gives the editor's value to the control before it drops down.
		/// </summary>
		protected virtual void InitControlToDropValue()
		{
		}

		/// <summary>
		/// Creates the element of the editor.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		/// <param name="includeEditElements">True to show the buttons.</param>
		/// <param name="reserveSpaceForEditElements">True to keep the space of the buttons even when they are not shown.</param>
		/// <param name="drawOuterBorders">True to draw the border of the element.</param>
		/// <param name="isToolTip">True if the element only shows the text in a tool tip.</param>
		protected abstract EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip);

		/// <summary>
		/// Returns the element that shows the value of the owner context.
		/// </summary>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			if (null == owner)
				owner = this.DefaultOwner;

			if (this.CanReuseElement(previousElement, parentElement, owner, ownerContext))
				return previousElement;

			return this.CreateEmbeddableUIElement(parentElement, owner, ownerContext, true, true, true, false);
		}

		/// <summary>
		/// Adds the width of the drop-down button.
		/// </summary>
		public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders, int maxTextWidth)
		{
			Size size = base.GetSize(owner, ownerContext, valueOnly, full, includeBorders, maxTextWidth);

			if (!valueOnly)
				size.Width += SystemInformation.VerticalScrollBarWidth;

			return size;
		}

		/// <summary>
		/// Drops the control down under the element in edit mode.
		/// </summary>
		public void DropDown()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;

			if (null == element || this.isDroppedDown)
				return;

			Control control = element.Control;
			Control dropDown = this.ControlToDrop;

			if (null == control || null == dropDown)
				return;

			this.InitControlToDropValue();

			Rectangle screenRect = control.RectangleToScreen(element.Rect);

			this.isDroppedDown = true;

			DropDownManager.DropDown(control, dropDown, null, new EventHandler(this.OnCloseUp), screenRect, dropDown.Size,
				new Point(screenRect.Left, screenRect.Bottom), false, true, true, true, DropDownPosition.BelowExclusionRect);

			this.isDroppedDown = DropDownManager.IsDroppedDown(control);
			element.Invalidate();
		}

		/// <summary>
		/// Closes the dropped control.
		/// </summary>
		public void CloseUp()
		{
			if (this.isDroppedDown && null != this.ElementBeingEdited)
				DropDownManager.CloseDropDown(this.ElementBeingEdited.Control);
		}

		private void OnCloseUp(object sender, EventArgs e)
		{
			this.isDroppedDown = false;

			EmbeddableUIElementBase element = this.ElementBeingEdited;

			if (null == element)
				return;

			if (this.ShouldCommitControlToDropValue)
			{
				this.Value = this.ControlToDropValue;
				this.OnValueChanged(EventArgs.Empty);
			}

			element.DirtyChildElements();

			if (this.TextBox.Visible)
				this.TextBox.Focus();
		}

		internal override void OnTextBoxKeyDown(KeyEventArgs e)
		{
			if (Keys.F4 == e.KeyCode || (e.Alt && (Keys.Down == e.KeyCode || Keys.Up == e.KeyCode)))
			{
				if (this.isDroppedDown)
					this.CloseUp();
				else
					this.DropDown();

				e.Handled = true;
				return;
			}

			base.OnTextBoxKeyDown(e);
		}
	}
}
