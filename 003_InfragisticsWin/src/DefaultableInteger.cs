using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Win
{
	/// <summary>
	/// An integer setting that can also be left at its default, which the owner resolves.
	/// A new (zeroed) value is the default.
	/// </summary>
	[ TypeConverter( typeof( DefaultableInteger.Converter ) ) ]
	public struct DefaultableInteger
	{
		private int value;
		private bool isSet;

		/// <summary>
		/// Constructor: a set value.
		/// </summary>
		/// <param name="value">The value.</param>
		public DefaultableInteger( int value )
		{
			this.value = value;
			this.isSet = true;
		}

		/// <summary>
		/// The default (unset) value.
		/// </summary>
		public static DefaultableInteger Default
		{
			get
			{
				return new DefaultableInteger( );
			}
		}

		/// <summary>
		/// True if no value is set.
		/// </summary>
		public bool IsDefault
		{
			get
			{
				return !this.isSet;
			}
		}

		/// <summary>
		/// The value (0 when default).
		/// </summary>
		public int Value
		{
			get
			{
				return this.value;
			}
		}

		/// <summary>
		/// Converts an int to a set DefaultableInteger.
		/// </summary>
		public static implicit operator DefaultableInteger( int value )
		{
			return new DefaultableInteger( value );
		}

		/// <summary>
		/// True if both are default, or both are set to the same value.
		/// </summary>
		public static bool operator ==( DefaultableInteger a, DefaultableInteger b )
		{
			return a.isSet == b.isSet && a.value == b.value;
		}

		/// <summary>
		/// True unless both are default, or both are set to the same value.
		/// </summary>
		public static bool operator !=( DefaultableInteger a, DefaultableInteger b )
		{
			return !( a == b );
		}

		/// <summary>
		/// Compares with another DefaultableInteger.
		/// </summary>
		public override bool Equals( object obj )
		{
			return obj is DefaultableInteger && this == (DefaultableInteger)obj;
		}

		/// <summary>
		/// Returns the hash code of the value.
		/// </summary>
		public override int GetHashCode( )
		{
			return this.isSet ? this.value : -1;
		}

		/// <summary>
		/// Returns "Default" or the value.
		/// </summary>
		public override string ToString( )
		{
			return this.isSet ? this.value.ToString( ) : "Default";
		}

		/// <summary>
		/// Lets a property grid edit the value as text: "Default" (or empty) for the default, an integer otherwise.
		/// </summary>
		internal class Converter : TypeConverter
		{
			public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
			{
				return typeof( string ) == sourceType || base.CanConvertFrom( context, sourceType );
			}

			public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
			{
				string text = value as string;

				if ( null == text )
					return base.ConvertFrom( context, culture, value );

				text = text.Trim( );

				return 0 == text.Length || string.Equals( text, "Default", StringComparison.OrdinalIgnoreCase ) ? Default : new DefaultableInteger( int.Parse( text, culture ) );
			}
		}
	}
}
