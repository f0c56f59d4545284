namespace Infragistics.Win
{
	using System.Drawing;

	/// <summary>
	/// The plain appearance values filled in while an appearance is resolved.
	/// </summary>
	public struct AppearanceData
	{
		/// <summary>The foreground (text) colour, or Color.Empty.</summary>
		public Color ForeColor;

		/// <summary>The background colour, or Color.Empty.</summary>
		public Color BackColor;

		/// <summary>The border colour, or Color.Empty.</summary>
		public Color BorderColor;

		/// <summary>The font settings.</summary>
		public FontData FontData;

		/// <summary>
		/// True if any part of the font is set.
		/// </summary>
		public bool HasFontData
		{
			get
			{
				return this.FontData.HasFontData;
			}
		}

		/// <summary>
		/// Creates a font from the base font with the parts of FontData that are set. The caller disposes it.
		/// </summary>
		/// <param name="baseFont">The font that supplies the parts not set.</param>
		public Font CreateFont( Font baseFont )
		{
			FontStyle style = baseFont.Style;

			if ( DefaultableBoolean.True == this.FontData.Bold )
				style |= FontStyle.Bold;
			else if ( DefaultableBoolean.False == this.FontData.Bold )
				style &= ~FontStyle.Bold;

			if ( DefaultableBoolean.True == this.FontData.Italic )
				style |= FontStyle.Italic;
			else if ( DefaultableBoolean.False == this.FontData.Italic )
				style &= ~FontStyle.Italic;

			string name = string.IsNullOrEmpty( this.FontData.Name ) ? baseFont.Name : this.FontData.Name;
			float size = this.FontData.SizeInPoints > 0 ? this.FontData.SizeInPoints : baseFont.SizeInPoints;

			return new Font( name, size, style, GraphicsUnit.Point );
		}
	}
}
