namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Cache level options.
	/// </summary>
	public enum CacheLevel
	{
		/// <summary>
		/// Members are implicitly numbered 0 to 3, so reordering them changes stored values.
		/// </summary>
		SceneGraphLevelCache,
		ImageLevelCache,
		LayerLevelCache,
		AdornmentLayerCache
	}
}
