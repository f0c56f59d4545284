namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Symbol icon options. The drawable shapes run from Dot to Star.
	/// </summary>
	public enum SymbolIcon
	{
		None,
		Dot,
		Circle,
		Square,
		Diamond,
		Triangle,
		Cross,
		Plus,
		Star,
		Character,
		Random
	}
}
