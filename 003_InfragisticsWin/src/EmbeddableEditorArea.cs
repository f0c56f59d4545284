namespace Infragistics.Win
{
	/// <summary>
	/// The area of an editor whose appearance the owner resolves.
	/// </summary>
	public enum EmbeddableEditorArea
	{
		/// <summary>The text (and value) area.</summary>
		Text = 0,
		/// <summary>The buttons of the editor.</summary>
		Button = 1
	}
}
