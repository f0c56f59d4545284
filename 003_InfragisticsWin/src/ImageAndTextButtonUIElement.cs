using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A button element that shows an image and a text. A left click raises <see cref="OnClick"/>, which changes the check state of a toggle button.
	/// </summary>
	public class ImageAndTextButtonUIElement : UIElement
	{
		private UIElementButtonType buttonType;
		private CheckState checkState = CheckState.Unchecked;
		private string text;
		private Image image;
		private bool wrapText;
		private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.None;
		private bool pressed;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="buttonType">What a click on the button does.</param>
		public ImageAndTextButtonUIElement(UIElement parent, UIElementButtonType buttonType) : base(parent)
		{
			this.buttonType = buttonType;
		}

		#region Properties

		/// <summary>
		/// The way the button is drawn.
		/// </summary>
		public virtual UIElementButtonStyle ButtonStyle
		{
			get
			{
				return UIElementButtonStyle.Default;
			}
		}

		/// <summary>
		/// The check state that a toggle button shows.
		/// </summary>
		public CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			set
			{
				if (this.checkState == value)
					return;

				this.checkState = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// The text of the button.
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		/// <summary>
		/// The image of the button, shown before the text.
		/// </summary>
		public Image Image
		{
			get
			{
				return this.image;
			}
			set
			{
				this.image = value;
			}
		}

		/// <summary>
		/// True to wrap the text on several lines.
		/// </summary>
		public bool WrapText
		{
			get
			{
				return this.wrapText;
			}
			set
			{
				this.wrapText = value;
			}
		}

		/// <summary>
		/// Whether an ampersand in the text underlines the next character.
		/// </summary>
		public HotkeyPrefix HotkeyPrefix
		{
			get
			{
				return this.hotkeyPrefix;
			}
			set
			{
				this.hotkeyPrefix = value;
			}
		}

		private UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState state = UIElementButtonState.None;
				bool over = this.IsMouseOver;

				if (over)
					state |= UIElementButtonState.MouseOver;

				if (this.pressed && over)
					state |= UIElementButtonState.MouseDown;

				if (CheckState.Unchecked != this.checkState)
					state |= UIElementButtonState.Checked;

				return state;
			}
		}

		#endregion Properties

		#region Drawing

		/// <summary>
		/// Draws the button face and border for the style and state; an indeterminate button is the checked one half faded.
		/// </summary>
		protected override void DrawBackColor(Graphics graphics, ref AppearanceData appearance)
		{
			DrawUtility.DrawButton(graphics, this.Rect, this.ButtonStyle, this.ButtonState, appearance.BackColor, appearance.BorderColor);

			if (CheckState.Indeterminate == this.checkState)
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(128, appearance.BackColor.IsEmpty ? SystemColors.Control : appearance.BackColor)))
					graphics.FillRectangle(brush, this.Rect);
		}

		/// <summary>
		/// Draws the image and the text.
		/// </summary>
		protected override void DrawForeground(Graphics graphics, ref AppearanceData appearance)
		{
			Rectangle rect = Rectangle.Inflate(this.Rect, -3, -2);

			if (null != this.image)
			{
				bool imageOnly = string.IsNullOrEmpty(this.text);
				int x = imageOnly ? rect.X + (rect.Width - this.image.Width) / 2 : rect.X;

				graphics.DrawImage(this.image, x, rect.Y + (rect.Height - this.image.Height) / 2, this.image.Width, this.image.Height);

				if (imageOnly)
					return;

				rect.X += this.image.Width + 2;
				rect.Width -= this.image.Width + 2;
			}

			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				format.HotkeyPrefix = this.hotkeyPrefix;
				format.Trimming = StringTrimming.EllipsisCharacter;

				if (!this.wrapText)
					format.FormatFlags |= StringFormatFlags.NoWrap;

				this.DrawText(graphics, this.text, rect, ref appearance, format);
			}
		}

		/// <summary>
		/// The border is drawn with the face.
		/// </summary>
		protected override void DrawBorders(Graphics graphics, ref AppearanceData appearance)
		{
		}

		#endregion Drawing

		#region Mouse

		/// <summary>
		/// Presses the button on a left click and captures the mouse until it is released.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (MouseButtons.Left != e.Button)
				return false;

			this.pressed = true;
			captureMouseForElement = this;
			this.Invalidate();

			return true;
		}

		/// <summary>
		/// Releases the button; it is clicked if the mouse is still over it.
		/// </summary>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			if (!this.pressed)
				return false;

			this.pressed = false;
			this.Invalidate();

			if (this.Rect.Contains(e.Location) && this.Enabled)
				this.OnClick();

			return true;
		}

		/// <summary>
		/// Called when the button is clicked. A toggle button changes its check state.
		/// </summary>
		protected virtual void OnClick()
		{
			if (UIElementButtonType.ToggleButton == this.buttonType)
				this.OnCheckStateChange();
		}

		/// <summary>
		/// Called when a toggle button is clicked: checks or unchecks it.
		/// </summary>
		protected virtual void OnCheckStateChange()
		{
			this.CheckState = CheckState.Checked == this.checkState ? CheckState.Unchecked : CheckState.Checked;
		}

		#endregion Mouse
	}
}
