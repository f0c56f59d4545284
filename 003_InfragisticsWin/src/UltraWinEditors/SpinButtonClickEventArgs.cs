namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Delegate of the SpinButtonClick event.
	/// </summary>
	public delegate void SpinButtonClickEventHandler(object sender, SpinButtonClickEventArgs e);

	/// <summary>
	/// The data of the SpinButtonClick event: which spin button was clicked.
	/// </summary>
	public class SpinButtonClickEventArgs : EditorButtonEventArgs
	{
		private SpinButtonItem buttonType;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="button">The spin button.</param>
		/// <param name="owner">The owner of the element, or null.</param>
		/// <param name="ownerContext">The context of the owner, or null.</param>
		/// <param name="buttonType">The spin button that was clicked.</param>
		public SpinButtonClickEventArgs(EditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext, SpinButtonItem buttonType)
			: base(button, owner, ownerContext)
		{
			this.buttonType = buttonType;
		}

		/// <summary>
		/// The spin button that was clicked.
		/// </summary>
		public SpinButtonItem ButtonType
		{
			get
			{
				return this.buttonType;
			}
		}
	}
}
