using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The text box in which an <see cref="EditorWithText"/> edits its text. The editor adds it to the control of the element in edit mode.
	/// </summary>
	public class EmbeddableTextBox : TextBox
	{
		private EditorWithText editor;
		private bool settingText;

		internal EmbeddableTextBox(EditorWithText editor)
		{
			this.editor = editor;
			this.BorderStyle = BorderStyle.None;
			this.Visible = false;
		}

		/// <summary>
		/// Sets the text without telling the editor that the user changed its value.
		/// </summary>
		public void SetTextWithoutFiringValueChangedEvent(string text)
		{
			this.settingText = true;

			try
			{
				this.Text = text;
			}
			finally
			{
				this.settingText = false;
			}
		}

		/// <summary>
		/// Tells the editor that the user changed the text.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);

			if (!this.settingText)
				this.editor.OnTextBoxTextChanged();
		}

		/// <summary>
		/// Gives the key to the editor first.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			this.editor.OnTextBoxKeyDown(e);

			if (!e.Handled)
				base.OnKeyDown(e);
		}

		/// <summary>
		/// Gives the character to the editor first.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			IEmbeddableTextBoxListener listener = this.editor as IEmbeddableTextBoxListener;

			if (null != listener)
				listener.OnKeyPress(e);

			if (!e.Handled)
				base.OnKeyPress(e);
		}
	}
}
