namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// A description attribute whose text is read from the string resources.
	/// </summary>
	[ AttributeUsage( AttributeTargets.All ) ]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded = false;

		public LocalizedDescriptionAttribute( string description ) : base( description )
		{
		}

		public override string Description
		{
			get
			{
				if ( !this.loaded )
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetString( base.Description );
				}

				return base.Description;
			}
		}
	}
}
