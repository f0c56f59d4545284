namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Symbol Icon size options.
	/// </summary>
	public enum SymbolIconSize
	{
		/// <summary>
		/// Indicates to make the symbol icon size Auto so it automatically gets sized to fit to the available legend item height.
		/// </summary>
		Auto		= -1,
		/// <summary>
		/// Indicates to make the symbol icon size Small which is 5 x 5 pixels.
		/// </summary>
		Small		= 5,
		/// <summary>
		/// Indicates to make the symbol icon size Medium which is 11 x 11 pixels.
		/// </summary>
		Medium		= 11,
		/// <summary>
		/// Indicates to make the symbol icon size Large which is 17 x 17 pixels.
		/// </summary>
		Large		= 17
	}
}
