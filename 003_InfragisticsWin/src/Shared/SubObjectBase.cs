namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Delegate for the SubObjectPropChanged event of a <see cref="SubObjectBase"/>.
	/// </summary>
	public delegate void SubObjectPropChangeEventHandler( PropChangeInfo propChange );

	/// <summary>
	/// Base class of the settings objects that notify their owner when one of their properties changes.
	/// </summary>
	public abstract class SubObjectBase : IDisposable
	{
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
		private object tag = null;

		/// <summary>
		/// Constructor
		/// </summary>
		protected SubObjectBase( )
		{
		}

		/// <summary>
		/// Fired when a property of this object, or of one of its sub-objects, changes.
		/// </summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		/// <summary>
		/// The handler to hook to the SubObjectPropChanged event of a sub-object (the same delegate each time).
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Called when a sub-object hooked through SubObjectPropChangeHandler changes.
		/// </summary>
		/// <param name="propChange">The change of the sub-object.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		/// <summary>
		/// Fires SubObjectPropChanged for a property of this object.
		/// </summary>
		/// <param name="propId">Identifies the property that changed.</param>
		protected void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>
		/// Fires SubObjectPropChanged for a property of this object, caused by the change of a sub-object.
		/// </summary>
		/// <param name="propId">Identifies the property that changed.</param>
		/// <param name="trigger">The change of the sub-object that caused it, or null.</param>
		protected void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;

			if ( null != handler )
				handler( new PropChangeInfo( this, propId, trigger ) );
		}

		/// <summary>
		/// Any object the application stores with this object.
		/// </summary>
		[ DefaultValue( null ) ]
		[ Browsable( false ) ]
		public object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		/// <summary>
		/// Resets Tag to null.
		/// </summary>
		public void ResetTag( )
		{
			this.Tag = null;
		}

		/// <summary>
		/// Releases the object: unhooks the listeners and calls OnDispose.
		/// </summary>
		public void Dispose( )
		{
			this.OnDispose( );
			this.SubObjectPropChanged = null;
		}

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected virtual void OnDispose( )
		{
		}
	}
}
