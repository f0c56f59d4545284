using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A colour bucket of a <see cref="CustomColorBoxUIElement"/> (or, with a text, one of its buttons): it hot tracks,
	/// shows the name of its colour as a tool tip, takes the focus when pressed and chooses its colour when clicked.
	/// A right click on a customizable bucket redefines its colour.
	/// </summary>
	public class CustomColorBoxHotTrackingButtonUIElement : UIElement
	{
		private CustomColor customColor;
		private bool isCustomizable;
		private string text;

		/// <summary>
		/// Constructor of a button without colour (More Colors: a click chooses a colour in a colour dialog).
		/// </summary>
		/// <param name="parent">The custom colour box element.</param>
		public CustomColorBoxHotTrackingButtonUIElement(CustomColorBoxUIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// Constructor of a fixed colour bucket.
		/// </summary>
		/// <param name="parent">The custom colour box element.</param>
		/// <param name="color">The colour.</param>
		public CustomColorBoxHotTrackingButtonUIElement(CustomColorBoxUIElement parent, CustomColor color) : this(parent, color, false)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The custom colour box element.</param>
		/// <param name="color">The colour.</param>
		/// <param name="isCustomizable">True if the user can redefine the colour.</param>
		public CustomColorBoxHotTrackingButtonUIElement(CustomColorBoxUIElement parent, CustomColor color, bool isCustomizable) : base(parent)
		{
			this.customColor = color;
			this.isCustomizable = isCustomizable;
		}

		#region Properties

		/// <summary>
		/// The text of a button, or null for a bucket.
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
		/// True if the user can redefine the colour.
		/// </summary>
		public bool IsCustomizable
		{
			get
			{
				return this.isCustomizable;
			}
		}

		/// <summary>
		/// The colour, or null for the More Colors button.
		/// </summary>
		public CustomColor CustomColor
		{
			get
			{
				return this.customColor;
			}
		}

		private CustomColorBoxUIElement ColorBoxElement
		{
			get
			{
				return (CustomColorBoxUIElement)this.parentElement;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Shows a colour dialog starting at the colour. OK redefines a customizable colour, or chooses the colour for the More Colors button.
		/// </summary>
		public void ShowColorPicker(Color initial)
		{
			CustomColorBox box = this.ColorBoxElement.CustomColorBox;
			DialogResult result;

			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = initial;
				dialog.FullOpen = true;

				DropDownManager.suspendCloseOnDeactivate++;

				try
				{
					result = dialog.ShowDialog(box);
				}
				finally
				{
					DropDownManager.suspendCloseOnDeactivate--;
				}

				Form form = box.FindForm();

				if (null != form)
					form.Activate();

				if (DialogResult.OK != result)
					return;

				if (null == this.customColor)
				{
					box.ChooseColor(dialog.Color, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
					return;
				}

				if (this.isCustomizable)
					this.customColor.Color = dialog.Color;

				box.FireColorChanged(this.customColor.Color);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Draws a bucket (its colour, with a frame when focused or hot) or a button (its text, after its colour if it has one).
		/// </summary>
		protected override void DrawForeground(Graphics graphics, ref AppearanceData appearance)
		{
			Rectangle rect = this.Rect;
			bool hot = this.IsMouseOver;

			if (null != this.text)
			{
				DrawUtility.DrawButton(graphics, rect, UIElementButtonStyle.Popup, hot ? UIElementButtonState.MouseOver : UIElementButtonState.None, Color.Empty, Color.Empty);

				if (null != this.customColor)
				{
					Rectangle swatch = new Rectangle(rect.X + 4, rect.Y + 4, rect.Height - 8, rect.Height - 8);

					DrawSwatch(graphics, swatch, this.customColor.Color);
					rect = Rectangle.FromLTRB(swatch.Right + 2, rect.Y, rect.Right, rect.Bottom);
				}

				using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;

					this.DrawText(graphics, this.text, rect, ref appearance, format);
				}

				return;
			}

			CustomColorBoxUIElement boxElement = this.ColorBoxElement;
			bool focused = boxElement.FocusedElement == this;

			if (focused || hot)
			{
				using (Pen pen = new Pen(focused ? SystemColors.Highlight : SystemColors.ControlDark, focused && boxElement.CustomColorBox.Focused ? 2 : 1))
					graphics.DrawRectangle(pen, rect.X + 1, rect.Y + 1, rect.Width - 3, rect.Height - 3);
			}

			DrawSwatch(graphics, Rectangle.Inflate(rect, -4, -4), this.customColor.Color);
		}

		private static void DrawSwatch(Graphics graphics, Rectangle rect, Color color)
		{
			using (SolidBrush brush = new SolidBrush(color))
				graphics.FillRectangle(brush, rect);

			graphics.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
		}

		#endregion Methods

		#region Mouse

		/// <summary>
		/// Focuses a bucket when pressed.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (this.ColorBoxElement.GetIndexOfColorBucket(this) >= 0)
				this.ColorBoxElement.FocusElement(this);

			return true;
		}

		/// <summary>
		/// A left click chooses the colour (More Colors shows a colour dialog); a right click on a customizable bucket redefines it.
		/// </summary>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			if (!this.Rect.Contains(e.Location))
				return true;

			if (MouseButtons.Right == e.Button && this.isCustomizable)
				this.ColorBoxElement.ShowColorPicker();
			else if (MouseButtons.Left == e.Button && null == this.customColor)
				this.ShowColorPicker(this.ColorBoxElement.CustomColorBox.Color);
			else if (MouseButtons.Left == e.Button)
				this.ColorBoxElement.CustomColorBox.ChooseColor(this.customColor.Color, e);

			return true;
		}

		/// <summary>
		/// Shows the name of the colour as a tool tip.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			if (null == this.customColor || null != this.text)
				return;

			CustomColorBoxUIElement boxElement = this.ColorBoxElement;

			boxElement.ToolTip.SetToolTip(boxElement.CustomColorBox, EmbeddableColorPickerUIElement.GetColorName(this.customColor.Color));
		}

		/// <summary>
		/// Hides the tool tip.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			CustomColorBoxUIElement boxElement = this.ColorBoxElement;

			boxElement.ToolTip.SetToolTip(boxElement.CustomColorBox, null);
		}

		#endregion Mouse
	}
}
