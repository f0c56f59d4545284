using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Base class of the buttons shown on the left or right of an editor (<see cref="EmbeddableEditorButtonBase.ButtonsLeft"/>,
	/// <see cref="EmbeddableEditorButtonBase.ButtonsRight"/>). Each button creates the element that shows it.
	/// </summary>
	[TypeConverter(typeof(Infragistics.Win.Design.EditorButtonTypeConverter))]
	public abstract class EditorButtonBase : SubObjectBase, ICloneable
	{
		private string key = string.Empty;
		private EmbeddableEditorBase editor;
		private bool enabled = true;
		private bool visible = true;
		private int widthResolved;
		private AppearanceBase appearance;

		/// <summary>
		/// Constructor
		/// </summary>
		protected EditorButtonBase()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">The key of the button.</param>
		protected EditorButtonBase(string key)
		{
			this.key = null == key ? string.Empty : key;
		}

		#region Properties

		/// <summary>
		/// The key of the button.
		/// </summary>
		public string Key
		{
			get
			{
				return this.key;
			}
		}

		/// <summary>
		/// The editor whose buttons collection holds the button, or null.
		/// </summary>
		[Browsable(false)]
		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.editor;
			}
		}

		/// <summary>
		/// Whether the button can be clicked.
		/// </summary>
		[DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if (this.enabled == value)
					return;

				this.enabled = value;
				this.NotifyPropChange(EditorButtonPropertyId.Enabled);
			}
		}

		/// <summary>
		/// Whether the button is shown.
		/// </summary>
		[DefaultValue(true)]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if (this.visible == value)
					return;

				this.visible = value;
				this.NotifyPropChange(EditorButtonPropertyId.Visible);
			}
		}

		/// <summary>
		/// The width of the button, as last measured.
		/// </summary>
		[Browsable(false)]
		public int WidthResolved
		{
			get
			{
				return this.widthResolved;
			}
		}

		/// <summary>
		/// The appearance of the button (created when first asked for).
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (null == this.appearance)
					this.Appearance = new Infragistics.Win.Appearance();

				return this.appearance;
			}
			set
			{
				if (this.appearance == value)
					return;

				if (null != this.appearance)
					this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appearance = value;

				if (null != this.appearance)
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.NotifyPropChange(EditorButtonPropertyId.Appearance);
			}
		}

		/// <summary>
		/// True if the button has an appearance.
		/// </summary>
		[Browsable(false)]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearance;
			}
		}

		#endregion Properties

		#region Methods

		internal void InitializeEditor(EmbeddableEditorBase editor)
		{
			this.editor = editor;
		}

		internal void CachePreferredSize(EditorButtonInfo info)
		{
			this.widthResolved = this.CalculatePreferredSize(info).Width;
		}

		internal InstanceDescriptor GetInstanceDescriptor(ITypeDescriptorContext context)
		{
			return this.CreateInstanceDescriptor(context);
		}

		/// <summary>
		/// Returns a new button with the settings of this one (and an empty key).
		/// </summary>
		public abstract object Clone();

		/// <summary>
		/// Returns how the designer creates this button.
		/// </summary>
		protected abstract InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context);

		/// <summary>
		/// Copies the settings of another button (not its key).
		/// </summary>
		protected internal virtual void InitializeFrom(EditorButtonBase button)
		{
			this.enabled = button.enabled;
			this.visible = button.visible;
			this.Appearance = button.appearance;
		}

		/// <summary>
		/// Returns the size that the button needs.
		/// </summary>
		protected abstract Size CalculatePreferredSize(EditorButtonInfo buttonInfo);

		/// <summary>
		/// The type of the element that shows the button.
		/// </summary>
		protected internal abstract Type UIElementType { get; }

		/// <summary>
		/// Returns the element that shows the button: the previous one if it still fits, or else a new one.
		/// </summary>
		/// <param name="previousElement">The element returned last time, or null.</param>
		/// <param name="parentElement">The element of the editor.</param>
		protected internal abstract UIElement CreateUIElement(UIElement previousElement, UIElement parentElement);

		/// <summary>
		/// Notifies a change of the appearance.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(EditorButtonPropertyId.Appearance, propChange);
		}

		/// <summary>
		/// Unhooks the appearance.
		/// </summary>
		protected override void OnDispose()
		{
			if (null != this.appearance)
				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.OnDispose();
		}

		#endregion Methods
	}
}
