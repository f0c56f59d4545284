namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// The mouse action an InteractionHandler is called for.
	/// </summary>
	public enum InteractionEvent
	{
		MouseDown,
		MouseMove,
		MouseUp
	}
}
