namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// A category attribute whose name is read from the string resources.
	/// </summary>
	[ AttributeUsage( AttributeTargets.All ) ]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute( string category ) : base( category )
		{
		}

		protected override string GetLocalizedString( string value )
		{
			return SR.GetString( value );
		}
	}
}
