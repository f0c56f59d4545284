namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Paint element fill options.
	/// </summary>
	public enum PaintElementType
	{
		SolidFill,
		Image
	}
}
