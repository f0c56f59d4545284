using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class of the elements that draw a part of a control and take its mouse and keyboard input.
	/// The elements form a tree whose root is a <see cref="ControlUIElementBase"/> bound to the control.
	/// </summary>
	public abstract class UIElement : IDisposable
	{
		/// <summary>
		/// The parent element, or null for the root element.
		/// </summary>
		protected UIElement parentElement;

		private Rectangle rect;
		private UIElementsCollection childElements;
		private bool childElementsDirty = true;
		private bool enabled = true;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element, or null for the root element.</param>
		protected UIElement(UIElement parent)
		{
			this.parentElement = parent;
		}

		#region Properties

		/// <summary>
		/// The rectangle of the element, in the client coordinates of its control.
		/// </summary>
		public Rectangle Rect
		{
			get
			{
				return this.rect;
			}
			set
			{
				if (this.rect == value)
					return;

				this.rect = value;
				this.childElementsDirty = true;
			}
		}

		/// <summary>
		/// The parent element, or null for the root element.
		/// </summary>
		public UIElement Parent
		{
			get
			{
				return this.parentElement;
			}
		}

		/// <summary>
		/// The control that the element draws on.
		/// </summary>
		public virtual Control Control
		{
			get
			{
				return null == this.parentElement ? null : this.parentElement.Control;
			}
		}

		private ControlUIElementBase ControlElement
		{
			get
			{
				UIElement element = this;

				while (null != element.parentElement)
					element = element.parentElement;

				return element as ControlUIElementBase;
			}
		}

		/// <summary>
		/// The child elements, positioned by <see cref="PositionChildElements"/>.
		/// </summary>
		public UIElementsCollection ChildElements
		{
			get
			{
				if (null == this.childElements)
					this.childElements = new UIElementsCollection();

				return this.childElements;
			}
		}

		/// <summary>
		/// False if the element, or one of its parents, is disabled.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return this.enabled && (null == this.parentElement || this.parentElement.Enabled);
			}
			set
			{
				if (this.enabled == value)
					return;

				this.enabled = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// True if the mouse is over this element or one of its child elements.
		/// </summary>
		public bool IsMouseOver
		{
			get
			{
				ControlUIElementBase root = this.ControlElement;

				for (UIElement element = null == root ? null : root.ElementWithMouse; null != element; element = element.parentElement)
				{
					if (element == this)
						return true;
				}

				return false;
			}
		}

		#endregion Properties

		#region Layout

		/// <summary>
		/// Marks the child elements to be positioned again and redraws the element.
		/// </summary>
		public void DirtyChildElements()
		{
			this.childElementsDirty = true;
			this.Invalidate();
		}

		/// <summary>
		/// Positions the child elements if they were marked dirty.
		/// </summary>
		public void VerifyChildElements()
		{
			if (!this.childElementsDirty)
				return;

			this.childElementsDirty = false;
			this.PositionChildElements();
		}

		/// <summary>
		/// Creates and positions the child elements inside <see cref="Rect"/>.
		/// </summary>
		protected virtual void PositionChildElements()
		{
		}

		/// <summary>
		/// Returns the innermost element under the point, or null if the point is outside this element.
		/// </summary>
		/// <param name="point">A point in the client coordinates of the control.</param>
		public UIElement ElementFromPoint(Point point)
		{
			if (!this.rect.Contains(point))
				return null;

			this.VerifyChildElements();

			if (null != this.childElements)
			{
				for (int i = this.childElements.Count - 1; i >= 0; i--)
				{
					UIElement element = this.childElements[i].ElementFromPoint(point);

					if (null != element)
						return element;
				}
			}

			return this;
		}

		#endregion Layout

		#region Drawing

		/// <summary>
		/// Redraws the element on its control.
		/// </summary>
		public void Invalidate()
		{
			Control control = this.Control;

			if (null != control && !control.IsDisposed)
				control.Invalidate(this.rect);
		}

		/// <summary>
		/// Draws the element and then its child elements: the background, the foreground and the borders with the resolved appearance.
		/// </summary>
		/// <param name="graphics">The graphics to draw on.</param>
		/// <param name="invalidRect">The area to draw; elements outside it are skipped.</param>
		public void Draw(Graphics graphics, Rectangle invalidRect)
		{
			if (!this.rect.IntersectsWith(invalidRect) || this.rect.Width <= 0 || this.rect.Height <= 0)
				return;

			this.VerifyChildElements();

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor | AppearancePropFlags.FontData;

			this.InitAppearance(ref appearance, ref requestedProps);

			this.DrawBackColor(graphics, ref appearance);
			this.DrawForeground(graphics, ref appearance);
			this.DrawBorders(graphics, ref appearance);

			if (null != this.childElements)
			{
				for (int i = 0; i < this.childElements.Count; i++)
					this.childElements[i].Draw(graphics, invalidRect);
			}
		}

		/// <summary>
		/// Resolves the appearance of the element before it is drawn. The default leaves it empty.
		/// </summary>
		/// <param name="appearance">The appearance to initialize.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		/// <summary>
		/// Fills the element with the back colour of the appearance, if it has one.
		/// </summary>
		protected virtual void DrawBackColor(Graphics graphics, ref AppearanceData appearance)
		{
			if (appearance.BackColor.IsEmpty)
				return;

			using (SolidBrush brush = new SolidBrush(appearance.BackColor))
				graphics.FillRectangle(brush, this.rect);
		}

		/// <summary>
		/// Draws the content of the element (text, images). The default draws nothing.
		/// </summary>
		protected virtual void DrawForeground(Graphics graphics, ref AppearanceData appearance)
		{
		}

		/// <summary>
		/// Draws a single line border in the border colour of the appearance, if it has one.
		/// </summary>
		protected virtual void DrawBorders(Graphics graphics, ref AppearanceData appearance)
		{
			if (appearance.BorderColor.IsEmpty)
				return;

			using (Pen pen = new Pen(appearance.BorderColor))
				graphics.DrawRectangle(pen, this.rect.X, this.rect.Y, this.rect.Width - 1, this.rect.Height - 1);
		}

		/// <summary>
		/// Draws text in a rectangle with the font and fore colour of the appearance (the control's font and ControlText by default).
		/// </summary>
		protected void DrawText(Graphics graphics, string text, Rectangle textRect, ref AppearanceData appearance, StringFormat format)
		{
			if (string.IsNullOrEmpty(text) || textRect.Width <= 0 || textRect.Height <= 0)
				return;

			Control control = this.Control;
			Font baseFont = null == control ? Control.DefaultFont : control.Font;
			Font font = appearance.HasFontData ? appearance.CreateFont(baseFont) : null;
			Color color = appearance.ForeColor.IsEmpty ? SystemColors.ControlText : appearance.ForeColor;

			if (!this.Enabled)
				color = SystemColors.GrayText;

			using (SolidBrush brush = new SolidBrush(color))
				graphics.DrawString(text, null == font ? baseFont : font, brush, textRect, format);

			if (null != font)
				font.Dispose();
		}

		#endregion Drawing

		#region Mouse and keyboard

		/// <summary>
		/// Called when a mouse button is pressed over the element.
		/// </summary>
		/// <param name="e">The mouse event data.</param>
		/// <param name="adjustableArea">If true, the mouse is over an area that adjusts borders.</param>
		/// <param name="captureMouseForElement">Set to an element to send it the mouse messages until the button is released.</param>
		/// <returns>True if handled; otherwise the parent element is called.</returns>
		protected internal virtual bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			return false;
		}

		/// <summary>
		/// Called when a mouse button is released over the element, or after the element captured the mouse.
		/// </summary>
		/// <returns>True if handled; otherwise the parent element is called.</returns>
		protected internal virtual bool OnMouseUp(MouseEventArgs e)
		{
			return false;
		}

		/// <summary>
		/// Called when the mouse moves over the element, or after the element captured the mouse.
		/// </summary>
		protected internal virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected internal virtual void OnMouseEnter()
		{
		}

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected internal virtual void OnMouseLeave()
		{
		}

		/// <summary>
		/// Called when a key is pressed while the control has the focus.
		/// </summary>
		/// <returns>True if handled.</returns>
		protected internal virtual bool OnKeyDown(KeyEventArgs e)
		{
			return false;
		}

		#endregion Mouse and keyboard

		#region Dispose

		/// <summary>
		/// Releases the element and its child elements.
		/// </summary>
		public void Dispose()
		{
			this.OnDispose();
		}

		/// <summary>
		/// Called when the element is disposed; disposes the child elements.
		/// </summary>
		protected virtual void OnDispose()
		{
			if (null == this.childElements)
				return;

			for (int i = 0; i < this.childElements.Count; i++)
				this.childElements[i].Dispose();

			this.childElements.Clear();
		}

		#endregion Dispose
	}
}
