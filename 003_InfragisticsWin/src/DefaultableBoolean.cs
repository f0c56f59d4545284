namespace Infragistics.Win
{
	/// <summary>
	/// A boolean setting that can also be left at its default, which the owner resolves.
	/// </summary>
	public enum DefaultableBoolean
	{
		/// <summary>Use the default.</summary>
		Default = 0,
		/// <summary>True</summary>
		True = 1,
		/// <summary>False</summary>
		False = 2
	}
}
