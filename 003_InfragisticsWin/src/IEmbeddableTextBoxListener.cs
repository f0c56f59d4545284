using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that is told of the keys typed in its text box before the text box handles them.
	/// </summary>
	public interface IEmbeddableTextBoxListener
	{
		/// <summary>
		/// Called when a key is pressed in the text box; set Handled to keep it from the text box.
		/// </summary>
		void OnKeyDown(KeyEventArgs e);

		/// <summary>
		/// Called when a character is typed in the text box; set Handled to keep it from the text box.
		/// </summary>
		void OnKeyPress(KeyPressEventArgs e);
	}
}
