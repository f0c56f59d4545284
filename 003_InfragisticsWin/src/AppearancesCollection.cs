namespace Infragistics.Win
{
	using System.Collections.ObjectModel;

	/// <summary>
	/// The appearances that a control shares between its elements.
	/// </summary>
	public class AppearancesCollection : Collection<AppearanceBase>
	{
	}
}
