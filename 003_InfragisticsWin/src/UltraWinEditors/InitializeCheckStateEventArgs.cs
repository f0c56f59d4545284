using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Delegate of the InitializeCheckState event of a state editor button.
	/// </summary>
	public delegate void InitializeCheckStateEventHandler(object sender, InitializeCheckStateEventArgs e);

	/// <summary>
	/// The data of the InitializeCheckState event: the handler can set the check state that the button shows for the owner context.
	/// </summary>
	public class InitializeCheckStateEventArgs : EditorButtonEventArgs
	{
		private CheckState checkState;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="button">The state button.</param>
		/// <param name="owner">The owner of the element.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		/// <param name="checkState">The check state of the button.</param>
		public InitializeCheckStateEventArgs(EditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext, CheckState checkState)
			: base(button, owner, ownerContext)
		{
			this.checkState = checkState;
		}

		/// <summary>
		/// The check state of the button.
		/// </summary>
		public CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			set
			{
				this.checkState = value;
			}
		}
	}
}
