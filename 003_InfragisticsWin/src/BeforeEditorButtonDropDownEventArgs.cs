using System.Drawing;

using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	/// <summary>
	/// Delegate of the BeforeDropDown event of a drop-down editor button.
	/// </summary>
	public delegate void BeforeEditorButtonDropDownEventHandler(object sender, BeforeEditorButtonDropDownEventArgs e);

	/// <summary>
	/// The data of the BeforeDropDown event: the handler can cancel the drop-down or move it.
	/// </summary>
	public class BeforeEditorButtonDropDownEventArgs : EditorButtonEventArgs
	{
		private Point location;
		private bool cancel;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="button">The button.</param>
		/// <param name="owner">The owner of the element in edit mode.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		/// <param name="location">The screen point where the drop-down will be shown.</param>
		public BeforeEditorButtonDropDownEventArgs(EditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext, Point location)
			: base(button, owner, ownerContext)
		{
			this.location = location;
		}

		/// <summary>
		/// True to cancel the drop-down.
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

		/// <summary>
		/// The screen point where the drop-down will be shown.
		/// </summary>
		public Point Location
		{
			get
			{
				return this.location;
			}
			set
			{
				this.location = value;
			}
		}
	}
}
