namespace Infragistics.Shared
{
	using System.Resources;

	/// <summary>
	/// Looks up the localized strings of the Infragistics.Win assembly.
	/// </summary>
	public sealed class SR
	{
		private static readonly ResourceManager resources = new ResourceManager( "Infragistics.Shared.Strings", typeof( SR ).Assembly );

		private SR( )
		{
		}

		/// <summary>
		/// Returns the localized string of the given resource key.
		/// </summary>
		/// <param name="name">The resource key.</param>
		public static string GetString( string name )
		{
			return resources.GetString( name );
		}
	}
}
