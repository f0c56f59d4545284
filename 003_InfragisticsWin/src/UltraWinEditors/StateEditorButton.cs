using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// An editor button that is checked and unchecked by clicks.
	/// </summary>
	public class StateEditorButton : EditorButton
	{
		private CheckState checkState = CheckState.Unchecked;

		/// <summary>
		/// Constructor
		/// </summary>
		public StateEditorButton()
		{
		}

		/// <summary>
		/// The check state of the button.
		/// </summary>
		[DefaultValue(CheckState.Unchecked)]
		public CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			set
			{
				// Setting the same value sends no notification.
				if (this.checkState == value)
					return;

				this.checkState = value;
				this.NotifyPropChange(EditorButtonPropertyId.CheckState);
			}
		}

		#region Events

		/// <summary>
		/// Occurs when the button is shown for an owner context, to set its check state.
		/// </summary>
		public event InitializeCheckStateEventHandler InitializeCheckState;

		/// <summary>
		/// Occurs before a click changes the check state; the change can be cancelled.
		/// </summary>
		public event BeforeCheckStateChangedEventHandler BeforeCheckStateChanged;

		/// <summary>
		/// Occurs after a click changed the check state.
		/// </summary>
		public event EditorButtonEventHandler AfterCheckStateChanged;

		/// <summary>
		/// Raises <see cref="InitializeCheckState"/>.
		/// </summary>
		protected virtual void OnInitializeCheckState(InitializeCheckStateEventArgs e)
		{
			InitializeCheckStateEventHandler handler = this.InitializeCheckState;

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises <see cref="BeforeCheckStateChanged"/>.
		/// </summary>
		protected virtual void OnBeforeCheckStateChanged(BeforeCheckStateChangedEventArgs e)
		{
			BeforeCheckStateChangedEventHandler handler = this.BeforeCheckStateChanged;

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises <see cref="AfterCheckStateChanged"/>.
		/// </summary>
		protected virtual void OnAfterCheckStateChanged(EditorButtonEventArgs e)
		{
			EditorButtonEventHandler handler = this.AfterCheckStateChanged;

			if (null != handler)
				handler(this, e);
		}

		#endregion Events

		#region Base class overrides

		/// <summary>
		/// Checks or unchecks the button (unless cancelled), then raises Click.
		/// </summary>
		internal override void PerformClick(EmbeddableUIElementBase element)
		{
			EmbeddableEditorOwnerBase owner = null == element ? null : element.Owner;
			object ownerContext = null == element ? null : element.OwnerContext;
			BeforeCheckStateChangedEventArgs before = new BeforeCheckStateChangedEventArgs(this, owner, ownerContext);

			// This is raised even with a null element, and then owner and context are null.
			this.OnBeforeCheckStateChanged(before);

			if (!before.Cancel)
			{
				// start from the check state shown for the clicked owner context
				for (int i = 0; null != element && i < element.ChildElements.Count; i++)
				{
					EditorButtonUIElement buttonElement = element.ChildElements[i] as EditorButtonUIElement;

					// The field is set directly so that no notification is sent; when several
					// elements match, the last one wins.
					if (null != buttonElement && this == buttonElement.Button)
						this.checkState = buttonElement.CheckState;
				}

				// Checked becomes Unchecked, and Unchecked or Indeterminate becomes Checked. Going
				// through the property sends the change notification.
				this.CheckState = CheckState.Checked == this.checkState ? CheckState.Unchecked : CheckState.Checked;
				this.OnAfterCheckStateChanged(new EditorButtonEventArgs(this, owner, ownerContext));
			}

			// Click is raised even when the check change was cancelled.
			base.PerformClick(element);
		}

		/// <summary>
		/// Returns a new button with the settings of this one (and an empty key).
		/// </summary>
		public override object Clone()
		{
			StateEditorButton button = new StateEditorButton();

			button.InitializeFrom(this);

			return button;
		}

		/// <summary>
		/// Copies the settings of another button (not its key).
		/// </summary>
		protected internal override void InitializeFrom(EditorButtonBase button)
		{
			base.InitializeFrom(button);

			StateEditorButton source = button as StateEditorButton;

			if (null != source)
				this.checkState = source.checkState;
		}

		/// <summary>
		/// Raises InitializeCheckState for the owner context, then returns the element showing the check state.
		/// </summary>
		protected internal override UIElement CreateUIElement(UIElement previousElement, UIElement parentElement)
		{
			EmbeddableUIElementBase editorElement = parentElement as EmbeddableUIElementBase;
			InitializeCheckStateEventArgs e = new InitializeCheckStateEventArgs(this, null == editorElement ? null : editorElement.Owner,
				null == editorElement ? null : editorElement.OwnerContext, this.checkState);

			// Handlers start from the button's own state and may change e.CheckState.
			this.OnInitializeCheckState(e);

			// The cast requires the base class to return an EditorButtonUIElement.
			EditorButtonUIElement element = (EditorButtonUIElement)base.CreateUIElement(previousElement, parentElement);

			// the state of this owner context only: the button's own state stays the one the next context starts from
			element.CheckState = e.CheckState;

			return element;
		}

		#endregion Base class overrides
	}
}
