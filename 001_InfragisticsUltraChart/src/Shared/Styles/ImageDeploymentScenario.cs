namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Image deployment scenario options.
	/// </summary>
	public enum ImageDeploymentScenario
	{
		/// <summary>
		/// FileSystem is zero, so it is what an unset field holds.
		/// </summary>
		FileSystem,
		Session
	}
}
