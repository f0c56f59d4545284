namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Skin tile options.
	/// </summary>
	public enum SkinTile
	{
		/// <summary>
		/// Stretched is the zero member, so an unset SkinTile field holds Stretched.
		/// </summary>
		Stretched,
		TileX,
		TileY
	}
}
