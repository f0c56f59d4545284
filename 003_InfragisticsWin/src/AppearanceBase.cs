namespace Infragistics.Win
{
	using System.ComponentModel;
	using System.Drawing;
	using Infragistics.Shared;

	/// <summary>
	/// Base class of the appearances: colours and font settings, each of which may be left unset.
	/// A change raises SubObjectPropChanged with the <see cref="AppearancePropFlags"/> value of the property as id.
	/// </summary>
	[ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	public abstract class AppearanceBase : SubObjectBase
	{
		private Color foreColor = Color.Empty;
		private Color backColor = Color.Empty;
		private Color borderColor = Color.Empty;
		private FontData fontData;

		/// <summary>
		/// The foreground (text) colour, or Color.Empty when not set.
		/// </summary>
		[ DefaultValue( typeof( Color ), "" ) ]
		public Color ForeColor
		{
			get
			{
				return this.foreColor;
			}
			set
			{
				if ( this.foreColor != value )
				{
					this.foreColor = value;
					this.NotifyPropChange( AppearancePropFlags.ForeColor );
				}
			}
		}

		/// <summary>
		/// The background colour, or Color.Empty when not set.
		/// </summary>
		[ DefaultValue( typeof( Color ), "" ) ]
		public Color BackColor
		{
			get
			{
				return this.backColor;
			}
			set
			{
				if ( this.backColor != value )
				{
					this.backColor = value;
					this.NotifyPropChange( AppearancePropFlags.BackColor );
				}
			}
		}

		/// <summary>
		/// The border colour, or Color.Empty when not set.
		/// </summary>
		[ DefaultValue( typeof( Color ), "" ) ]
		public Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				if ( this.borderColor != value )
				{
					this.borderColor = value;
					this.NotifyPropChange( AppearancePropFlags.BorderColor );
				}
			}
		}

		/// <summary>
		/// The font settings; the parts left unset come from the control's font.
		/// </summary>
		public FontData FontData
		{
			get
			{
				return this.fontData;
			}
			set
			{
				if ( !this.fontData.Equals( value ) )
				{
					this.fontData = value;
					this.NotifyPropChange( AppearancePropFlags.FontData );
				}
			}
		}

		/// <summary>
		/// Returns true if any property is set.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return !this.foreColor.IsEmpty || !this.backColor.IsEmpty || !this.borderColor.IsEmpty || this.fontData.HasFontData;
		}

		/// <summary>
		/// Copies the set properties that are requested into the appearance data and removes them from the requested flags.
		/// </summary>
		/// <param name="appearance">The data being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		public void MergeData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && !this.foreColor.IsEmpty )
			{
				appearance.ForeColor = this.foreColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !this.backColor.IsEmpty )
			{
				appearance.BackColor = this.backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && !this.borderColor.IsEmpty )
			{
				appearance.BorderColor = this.borderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.FontData ) && this.fontData.HasFontData )
			{
				// each part of the font resolves on its own: fill only the parts not set yet
				if ( DefaultableBoolean.Default == appearance.FontData.Bold )
					appearance.FontData.Bold = this.fontData.Bold;
				if ( DefaultableBoolean.Default == appearance.FontData.Italic )
					appearance.FontData.Italic = this.fontData.Italic;
				if ( appearance.FontData.SizeInPoints <= 0 )
					appearance.FontData.SizeInPoints = this.fontData.SizeInPoints;
				if ( string.IsNullOrEmpty( appearance.FontData.Name ) )
					appearance.FontData.Name = this.fontData.Name;

				if ( DefaultableBoolean.Default != appearance.FontData.Bold && DefaultableBoolean.Default != appearance.FontData.Italic
					&& appearance.FontData.SizeInPoints > 0 && !string.IsNullOrEmpty( appearance.FontData.Name ) )
					requestedProps &= ~AppearancePropFlags.FontData;
			}
		}
	}
}
