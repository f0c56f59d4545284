using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class of the elements that an editor creates to show (and edit) a value of its owner.
	/// </summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorOwnerBase owner;
		private EmbeddableEditorBase editor;
		private object ownerContext;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner of the value.</param>
		/// <param name="editor">The editor that created the element.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		protected EmbeddableUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parentElement)
		{
			if (null == owner)
				throw new ArgumentNullException("owner");

			this.owner = owner;
			this.editor = editor;
			this.ownerContext = ownerContext;
		}

		/// <summary>
		/// The owner of the value.
		/// </summary>
		public EmbeddableEditorOwnerBase Owner
		{
			get
			{
				return this.owner;
			}
		}

		/// <summary>
		/// The context of the owner.
		/// </summary>
		public object OwnerContext
		{
			get
			{
				return this.ownerContext;
			}
		}

		/// <summary>
		/// The editor that created the element.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.editor;
			}
		}

		/// <summary>
		/// True if this element is the one in edit mode.
		/// </summary>
		public bool IsInEditMode
		{
			get
			{
				return this.editor.ElementBeingEdited == this;
			}
		}

		/// <summary>
		/// Marks the child elements to be positioned again.
		/// </summary>
		/// <param name="exitEditMode">True to also exit edit mode (with commit) if this element is in edit mode.</param>
		public void DirtyChildElements(bool exitEditMode)
		{
			if (exitEditMode && this.IsInEditMode)
				this.editor.ExitEditMode(true);

			this.DirtyChildElements();
		}

		/// <summary>
		/// Tells the owner that a mouse button was pressed on the element (or on one of its child elements), so that it can enter edit mode.
		/// </summary>
		/// <param name="element">The element under the mouse.</param>
		/// <param name="e">The mouse event data.</param>
		/// <param name="editArea">True if the mouse is on the edit area rather than on a button.</param>
		/// <returns>True if the owner handled the mouse down.</returns>
		public bool RaiseMouseDownEvent(UIElement element, MouseEventArgs e, bool editArea)
		{
			return this.owner.OnEditorMouseDown(this, e);
		}

		/// <summary>
		/// Resolves the appearance through the owner, with the colours of a window for the rest.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.owner.ResolveAppearance(this.ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text);

			if (0 != (requestedProps & AppearancePropFlags.BackColor))
				appearance.BackColor = this.Enabled ? SystemColors.Window : SystemColors.Control;

			if (0 != (requestedProps & AppearancePropFlags.ForeColor))
				appearance.ForeColor = SystemColors.WindowText;

			if (0 != (requestedProps & AppearancePropFlags.BorderColor))
				appearance.BorderColor = SystemColors.ControlDark;

			requestedProps &= AppearancePropFlags.FontData;
		}

		/// <summary>
		/// A mouse down on an element that is not in edit mode goes to the owner.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (this.IsInEditMode)
				return false;

			return this.RaiseMouseDownEvent(this, e, true);
		}

		/// <summary>
		/// Exits edit mode if this element is in edit mode.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.IsInEditMode)
				this.editor.ExitEditMode(false);

			base.OnDispose();
		}
	}
}
