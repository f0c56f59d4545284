namespace Infragistics.Shared
{
	using System;

	/// <summary>
	/// Describes a property change notified by a <see cref="SubObjectBase"/>.
	/// </summary>
	public class PropChangeInfo
	{
		private object source;
		private Enum propId;
		private PropChangeInfo trigger;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="source">The object whose property changed.</param>
		/// <param name="propId">Identifies the property that changed.</param>
		/// <param name="trigger">The change of a sub-object that caused this one, or null.</param>
		public PropChangeInfo( object source, Enum propId, PropChangeInfo trigger )
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		/// <summary>
		/// The object whose property changed.
		/// </summary>
		public object Source
		{
			get
			{
				return this.source;
			}
		}

		/// <summary>
		/// Identifies the property that changed.
		/// </summary>
		public Enum PropId
		{
			get
			{
				return this.propId;
			}
		}

		/// <summary>
		/// The change of a sub-object that caused this one, or null.
		/// </summary>
		public PropChangeInfo Trigger
		{
			get
			{
				return this.trigger;
			}
		}
	}
}
