namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Enumeration for specifying the tooltipDisplaySide in order to control where it is processed "ClientSide" or "ServerSide".
	/// </summary>
	public enum EventProcessingSide
	{
			/// <summary>
			/// ClientSide is zero and is therefore the default for an unset field.
			/// </summary>
			ClientSide,
			ServerSide
	}
}
