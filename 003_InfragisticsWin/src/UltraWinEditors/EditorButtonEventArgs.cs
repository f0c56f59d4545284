using System;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Delegate of the events of an editor button.
	/// </summary>
	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

	/// <summary>
	/// The data of an event of an editor button.
	/// </summary>
	public class EditorButtonEventArgs : EventArgs
	{
		private EditorButtonBase button;
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="button">The button.</param>
		/// <param name="owner">The owner of the element in edit mode, or null.</param>
		/// <param name="ownerContext">The context of the owner, or null.</param>
		public EditorButtonEventArgs(EditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.button = button;
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		/// <summary>
		/// The button.
		/// </summary>
		public EditorButtonBase Button
		{
			get
			{
				return this.button;
			}
		}

		/// <summary>
		/// The owner of the element in edit mode, or null.
		/// </summary>
		public EmbeddableEditorOwnerBase Owner
		{
			get
			{
				return this.owner;
			}
		}

		/// <summary>
		/// The context of the owner, or null.
		/// </summary>
		public object OwnerContext
		{
			get
			{
				return this.ownerContext;
			}
		}
	}
}
