namespace Infragistics.Win
{
	/// <summary>
	/// A control drawn by a tree of elements whose root is a <see cref="ControlUIElementBase"/>.
	/// </summary>
	public interface IUltraControl
	{
		/// <summary>
		/// The root element of the control.
		/// </summary>
		ControlUIElementBase ControlUIElement { get; }
	}
}
