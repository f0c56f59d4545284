namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Delegate of the BeforeCheckStateChanged event of a state editor button.
	/// </summary>
	public delegate void BeforeCheckStateChangedEventHandler(object sender, BeforeCheckStateChangedEventArgs e);

	/// <summary>
	/// The data of the BeforeCheckStateChanged event: the handler can cancel the change.
	/// </summary>
	public class BeforeCheckStateChangedEventArgs : EditorButtonEventArgs
	{
		private bool cancel;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="button">The state button.</param>
		/// <param name="owner">The owner of the element, or null.</param>
		/// <param name="ownerContext">The context of the owner, or null.</param>
		public BeforeCheckStateChangedEventArgs(EditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext)
			: base(button, owner, ownerContext)
		{
		}

		/// <summary>
		/// True to keep the check state.
		/// </summary>
		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
			set
			{
				this.cancel = value;
			}
		}
	}
}
