namespace Infragistics.Win
{
	/// <summary>
	/// The font settings of an appearance; each part left unset is taken from the base font.
	/// </summary>
	public struct FontData
	{
		/// <summary>Whether the font is bold.</summary>
		public DefaultableBoolean Bold;

		/// <summary>Whether the font is italic.</summary>
		public DefaultableBoolean Italic;

		/// <summary>The size in points, or 0 when not set.</summary>
		public float SizeInPoints;

		/// <summary>The font family name, or null when not set.</summary>
		public string Name;

		/// <summary>
		/// True if any part of the font is set.
		/// </summary>
		public bool HasFontData
		{
			get
			{
				return DefaultableBoolean.Default != this.Bold || DefaultableBoolean.Default != this.Italic
					|| this.SizeInPoints > 0 || !string.IsNullOrEmpty( this.Name );
			}
		}
	}
}
