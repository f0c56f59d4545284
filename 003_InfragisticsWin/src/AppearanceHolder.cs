namespace Infragistics.Win
{
	using Infragistics.Shared;

	/// <summary>
	/// Holds the appearance of one property of its owner: the appearance set on it, or one it creates when first asked.
	/// It passes the changes of that appearance on through SubObjectPropChanged.
	/// </summary>
	public class AppearanceHolder
	{
		private AppearanceBase appearance = null;
		private AppearancesCollection collection = null;
		private SubObjectPropChangeEventHandler appearanceChangedHandler = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public AppearanceHolder( )
		{
			this.appearanceChangedHandler = new SubObjectPropChangeEventHandler( this.OnAppearanceChanged );
		}

		/// <summary>
		/// Fired with the change of the held appearance (its Source is the appearance).
		/// </summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		/// <summary>
		/// The appearances collection of the owner (may be null).
		/// </summary>
		public AppearancesCollection Collection
		{
			get
			{
				return this.collection;
			}
			set
			{
				this.collection = value;
			}
		}

		/// <summary>
		/// The held appearance. Reading it when none is set creates one.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.Appearance = new Appearance( );

				return this.appearance;
			}
			set
			{
				if ( this.appearance == value )
					return;

				if ( null != this.appearance )
					this.appearance.SubObjectPropChanged -= this.appearanceChangedHandler;

				this.appearance = value;

				if ( null != this.appearance )
					this.appearance.SubObjectPropChanged += this.appearanceChangedHandler;
			}
		}

		/// <summary>
		/// True if an appearance is held.
		/// </summary>
		public bool HasAppearance
		{
			get
			{
				return null != this.appearance;
			}
		}

		/// <summary>
		/// The held appearance, without creating one (the Source of the changes passed on).
		/// </summary>
		public AppearanceBase RootAppearance
		{
			get
			{
				return this.appearance;
			}
		}

		/// <summary>
		/// Returns true if the held appearance has any property set.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return null != this.appearance && this.appearance.ShouldSerialize( );
		}

		/// <summary>
		/// Releases the held appearance.
		/// </summary>
		public void Reset( )
		{
			this.Appearance = null;
		}

		private void OnAppearanceChanged( PropChangeInfo propChange )
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;

			if ( null != handler )
				handler( propChange );
		}
	}
}
