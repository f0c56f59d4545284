using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The root element of a control. The control calls <see cref="UIElement.Draw"/> when it paints and the Process methods with its
	/// mouse and keyboard input, which this element routes to the elements of its tree.
	/// </summary>
	public abstract class ControlUIElementBase : UIElement
	{
		private Control control;
		private IUltraControl ultraControl;
		private UIElement elementWithMouse;
		private UIElement captureElement;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control">The control that the tree draws.</param>
		/// <param name="ultraControl">The control as the owner of this root element.</param>
		protected ControlUIElementBase(Control control, IUltraControl ultraControl) : base(null)
		{
			if (null == control)
				throw new ArgumentNullException("control");

			this.control = control;
			this.ultraControl = ultraControl;
			this.Rect = control.ClientRectangle;
		}

		/// <summary>
		/// The control that the tree draws.
		/// </summary>
		public override Control Control
		{
			get
			{
				return this.control;
			}
		}

		/// <summary>
		/// The control as the owner of this root element.
		/// </summary>
		public IUltraControl UltraControl
		{
			get
			{
				return this.ultraControl;
			}
		}

		internal UIElement ElementWithMouse
		{
			get
			{
				return this.elementWithMouse;
			}
		}

		/// <summary>
		/// Fills the root with the back colour of the control.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 != (requestedProps & AppearancePropFlags.BackColor))
			{
				appearance.BackColor = this.control.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// Called first when a mouse button is pressed on the control.
		/// </summary>
		/// <param name="msgInfo">The mouse message.</param>
		/// <returns>True to stop the message from reaching the elements.</returns>
		protected virtual bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			return false;
		}

		/// <summary>
		/// Routes a mouse down of the control to the element under the mouse, then to its parents until one handles it.
		/// </summary>
		public void ProcessMouseDown(MouseEventArgs e)
		{
			MouseMessageInfo msgInfo = new MouseMessageInfo(e);

			if (this.OnPreMouseDown(ref msgInfo))
				return;

			UIElement capture = null;

			for (UIElement element = this.ElementFromPoint(e.Location); null != element; element = element.Parent)
			{
				if (element.Enabled && element.OnMouseDown(e, false, ref capture))
					break;
			}

			this.captureElement = capture;
		}

		/// <summary>
		/// Routes a mouse up of the control to the element that captured the mouse, or else to the element under the mouse and its parents.
		/// </summary>
		public void ProcessMouseUp(MouseEventArgs e)
		{
			UIElement element = this.captureElement;

			this.captureElement = null;

			if (null != element)
			{
				element.OnMouseUp(e);
				return;
			}

			for (element = this.ElementFromPoint(e.Location); null != element; element = element.Parent)
			{
				if (element.Enabled && element.OnMouseUp(e))
					break;
			}
		}

		/// <summary>
		/// Tracks the element under the mouse (enter, leave, hot tracking) and routes the move to it or to the element that captured the mouse.
		/// </summary>
		public void ProcessMouseMove(MouseEventArgs e)
		{
			this.SetElementWithMouse(this.ElementFromPoint(e.Location));

			UIElement element = null != this.captureElement ? this.captureElement : this.elementWithMouse;

			if (null != element)
				element.OnMouseMove(e);
		}

		/// <summary>
		/// Called when the mouse leaves the control.
		/// </summary>
		public void ProcessMouseLeave()
		{
			this.SetElementWithMouse(null);
		}

		/// <summary>
		/// Offers a key of the control to the elements of the tree until one handles it.
		/// </summary>
		/// <returns>True if an element handled the key.</returns>
		public bool ProcessKeyDown(KeyEventArgs e)
		{
			return KeyDownToTree(this, e);
		}

		private static bool KeyDownToTree(UIElement element, KeyEventArgs e)
		{
			if (element.OnKeyDown(e))
				return true;

			for (int i = 0; i < element.ChildElements.Count; i++)
			{
				if (KeyDownToTree(element.ChildElements[i], e))
					return true;
			}

			return false;
		}

		private void SetElementWithMouse(UIElement element)
		{
			UIElement old = this.elementWithMouse;

			if (old == element)
				return;

			this.elementWithMouse = element;

			if (null != old)
			{
				old.OnMouseLeave();
				old.Invalidate();
			}

			if (null != element)
			{
				element.OnMouseEnter();
				element.Invalidate();
			}
		}

		/// <summary>
		/// Forgets the elements under and capturing the mouse, and disposes the tree.
		/// </summary>
		protected override void OnDispose()
		{
			this.elementWithMouse = null;
			this.captureElement = null;

			base.OnDispose();
		}
	}
}
