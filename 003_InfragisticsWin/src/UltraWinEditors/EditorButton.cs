using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A push button with a text and an image, shown on a side of an editor; a click raises <see cref="Click"/>
	/// (a drop-down button drops its control down instead).
	/// </summary>
	public class EditorButton : EditorButtonBase
	{
		private string text;
		private Image image;

		/// <summary>
		/// Constructor
		/// </summary>
		public EditorButton()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">The key of the button.</param>
		public EditorButton(string key) : base(key)
		{
		}

		#region Properties

		/// <summary>
		/// The text of the button.
		/// </summary>
		[DefaultValue(null)]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if (this.text == value)
					return;

				this.text = value;
				this.NotifyPropChange(EditorButtonPropertyId.Text);
			}
		}

		/// <summary>
		/// The image of the button.
		/// </summary>
		[DefaultValue(null)]
		public Image Image
		{
			get
			{
				return this.image;
			}
			set
			{
				if (this.image == value)
					return;

				this.image = value;
				this.NotifyPropChange(EditorButtonPropertyId.Image);
			}
		}

		/// <summary>
		/// True if the button has a text.
		/// </summary>
		[Browsable(false)]
		public bool HasText
		{
			get
			{
				return !string.IsNullOrEmpty(this.text);
			}
		}

		/// <summary>
		/// True if the button has an image.
		/// </summary>
		[Browsable(false)]
		public bool HasImage
		{
			get
			{
				return null != this.image;
			}
		}

		#endregion Properties

		#region Click

		/// <summary>
		/// Occurs when the button is clicked.
		/// </summary>
		public event EditorButtonEventHandler Click;

		/// <summary>
		/// Raises <see cref="Click"/>.
		/// </summary>
		protected virtual void OnClick(EditorButtonEventArgs e)
		{
			EditorButtonEventHandler handler = this.Click;

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Does what a click on the button does: drops a drop-down button down (or closes it), else raises Click.
		/// </summary>
		/// <param name="element">The element of the editor, or null.</param>
		internal virtual void PerformClick(EmbeddableUIElementBase element)
		{
			DropDownEditorButtonBase dropDownButton = this as DropDownEditorButtonBase;

			if (null != dropDownButton)
			{
				if (dropDownButton.IsDroppedDown)
					dropDownButton.CloseUp();
				else
					dropDownButton.DropDown();

				return;
			}

			this.OnClick(new EditorButtonEventArgs(this, null == element ? null : element.Owner, null == element ? null : element.OwnerContext));
		}

		#endregion Click

		#region Base class overrides

		/// <summary>
		/// Returns a new button with the settings of this one (and an empty key).
		/// </summary>
		public override object Clone()
		{
			EditorButton button = new EditorButton();

			button.InitializeFrom(this);

			return button;
		}

		/// <summary>
		/// Returns how the designer creates this button: with its key if it has one.
		/// </summary>
		protected override InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context)
		{
			Type type = this.GetType();

			if (this.Key.Length > 0)
				return new InstanceDescriptor(type.GetConstructor(new Type[] { typeof(string) }), new object[] { this.Key }, false);

			return new InstanceDescriptor(type.GetConstructor(Type.EmptyTypes), new object[0], false);
		}

		/// <summary>
		/// Copies the settings of another button (not its key).
		/// </summary>
		protected internal override void InitializeFrom(EditorButtonBase button)
		{
			base.InitializeFrom(button);

			EditorButton source = button as EditorButton;

			if (null == source)
				return;

			this.text = source.text;
			this.image = source.image;
		}

		/// <summary>
		/// The width of a scroll bar arrow, or what the text and image need.
		/// </summary>
		protected override Size CalculatePreferredSize(EditorButtonInfo buttonInfo)
		{
			int width = SystemInformation.VerticalScrollBarWidth;

			if (this.HasText || this.HasImage)
			{
				width = 6;

				if (this.HasImage)
					width += this.image.Width;

				if (this.HasText)
					width += Size.Ceiling(buttonInfo.Graphics.MeasureString(this.text, buttonInfo.Font)).Width + (this.HasImage ? 2 : 0);
			}

			return new Size(width, SystemInformation.HorizontalScrollBarHeight);
		}

		/// <summary>
		/// The type of the element that shows the button.
		/// </summary>
		protected internal override Type UIElementType
		{
			get
			{
				return typeof(EditorButtonUIElement);
			}
		}

		/// <summary>
		/// Returns the element that shows the button.
		/// </summary>
		protected internal override UIElement CreateUIElement(UIElement previousElement, UIElement parentElement)
		{
			EditorButtonUIElement element = previousElement as EditorButtonUIElement;

			if (null == element || element.Parent != parentElement)
				element = new EditorButtonUIElement(parentElement, this);

			element.Button = this;
			element.Text = this.text;
			element.Image = this.image;
			element.Enabled = this.Enabled;

			return element;
		}

		#endregion Base class overrides
	}
}
