namespace Infragistics.Win
{
	/// <summary>
	/// An appearance: the colours and font settings of an element.
	/// </summary>
	public class Appearance : AppearanceBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Appearance( )
		{
		}
	}
}
