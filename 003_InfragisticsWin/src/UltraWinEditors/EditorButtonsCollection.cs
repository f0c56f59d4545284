using System;
using System.Collections;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The buttons on one side of an editor. Adding, removing and clearing raise events, and a change of a button is notified as a change of the collection.
	/// </summary>
	public class EditorButtonsCollection : SubObjectBase, IEnumerable
	{
		private ArrayList list = new ArrayList();

		/// <summary>
		/// Constructor
		/// </summary>
		public EditorButtonsCollection()
		{
		}

		#region Events

		/// <summary>
		/// Occurs before the collection is cleared, while it still holds its buttons.
		/// </summary>
		public event EventHandler CollectionClearing;

		/// <summary>
		/// Occurs after a button is removed.
		/// </summary>
		public event EditorButtonEventHandler ItemRemoved;

		/// <summary>
		/// Occurs after a button is added.
		/// </summary>
		public event EditorButtonEventHandler ItemAdded;

		#endregion Events

		#region Properties

		/// <summary>
		/// The number of buttons.
		/// </summary>
		public int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		/// <summary>
		/// The button at the index.
		/// </summary>
		public EditorButtonBase this[int index]
		{
			get
			{
				return (EditorButtonBase)this.list[index];
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds a button.
		/// </summary>
		public void Add(EditorButtonBase button)
		{
			if (null == button)
				throw new ArgumentNullException("button");

			if (this.list.Contains(button))
				throw new ArgumentException("The button is already in the collection.", "button");

			this.list.Add(button);
			button.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			EditorButtonEventHandler handler = this.ItemAdded;

			if (null != handler)
				handler(this, new EditorButtonEventArgs(button, null, null));

			this.NotifyPropChange(EditorButtonPropertyId.Item);
		}

		/// <summary>
		/// Removes a button.
		/// </summary>
		public void Remove(EditorButtonBase button)
		{
			if (!this.list.Contains(button))
				return;

			this.list.Remove(button);
			button.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			EditorButtonEventHandler handler = this.ItemRemoved;

			if (null != handler)
				handler(this, new EditorButtonEventArgs(button, null, null));

			this.NotifyPropChange(EditorButtonPropertyId.Item);
		}

		/// <summary>
		/// Removes all buttons.
		/// </summary>
		public void Clear()
		{
			if (0 == this.list.Count)
				return;

			EventHandler handler = this.CollectionClearing;

			if (null != handler)
				handler(this, EventArgs.Empty);

			this.UnhookButtons();
			this.list.Clear();
			this.NotifyPropChange(EditorButtonPropertyId.Item);
		}

		/// <summary>
		/// Returns true if the collection holds the button.
		/// </summary>
		public bool Contains(EditorButtonBase button)
		{
			return this.list.Contains(button);
		}

		/// <summary>
		/// Replaces the buttons with copies of the buttons of another collection.
		/// </summary>
		public void InitializeFrom(EditorButtonsCollection source)
		{
			this.Clear();

			foreach (EditorButtonBase button in source.list)
				this.Add((EditorButtonBase)button.Clone());
		}

		/// <summary>
		/// Returns an enumerator over the buttons.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		private void UnhookButtons()
		{
			foreach (EditorButtonBase button in this.list)
				button.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Notifies the change of a button as a change of the collection.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(EditorButtonPropertyId.Item, propChange);
		}

		/// <summary>
		/// Unhooks the buttons and empties the collection.
		/// </summary>
		protected override void OnDispose()
		{
			this.UnhookButtons();
			this.list.Clear();

			base.OnDispose();
		}

		#endregion Methods
	}
}
