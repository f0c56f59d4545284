using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Shows a control as a drop-down of an owner control, in a borderless top-level window, and closes it.
	/// An owner control has at most one drop-down at a time.
	/// </summary>
	public static class DropDownManager
	{
		private static Hashtable dropDowns = new Hashtable();

		// while above zero, a drop-down does not close when it is deactivated (a dialog opened from it)
		internal static int suspendCloseOnDeactivate;

		/// <summary>
		/// Drops a control down (after closing the owner's drop-down, if any).
		/// </summary>
		/// <param name="owner">The control that owns the drop-down.</param>
		/// <param name="dropDownControl">The control to drop down.</param>
		/// <param name="focusControl">The control to focus once dropped down, or null for the dropped control.</param>
		/// <param name="onCloseUp">Called (with the owner as sender) when the drop-down closes, whatever closes it.</param>
		/// <param name="exclusionRect">The screen rectangle that the drop-down must not cover (the editor).</param>
		/// <param name="size">The size of the drop-down.</param>
		/// <param name="location">The screen point where the drop-down's top left corner goes (top right when right aligned).</param>
		/// <param name="rightAlign">True if location is the top right corner.</param>
		/// <param name="closeOnDeactivate">True to close when the drop-down loses the focus to another window.</param>
		/// <param name="closeOnEscape">True to close on the Escape key.</param>
		/// <param name="keepOnScreen">True to move the drop-down into the working area of the screen, above the exclusion rectangle if there is no room below.</param>
		/// <param name="position">Whether the drop-down goes below or above the exclusion rectangle.</param>
		public static void DropDown(Control owner, Control dropDownControl, Control focusControl, EventHandler onCloseUp, Rectangle exclusionRect, Size size, Point location, bool rightAlign, bool closeOnDeactivate, bool closeOnEscape, bool keepOnScreen, DropDownPosition position)
		{
			if (null == owner)
				throw new ArgumentNullException("owner");

			if (null == dropDownControl)
				throw new ArgumentNullException("dropDownControl");

			CloseDropDown(owner);

			Rectangle bounds = new Rectangle(rightAlign ? location.X - size.Width : location.X, location.Y, size.Width, size.Height);

			if (DropDownPosition.AboveExclusionRect == position)
				bounds.Y = exclusionRect.Top - size.Height;

			if (keepOnScreen)
			{
				Rectangle screen = Screen.FromRectangle(exclusionRect).WorkingArea;

				if (bounds.Bottom > screen.Bottom && exclusionRect.Top - size.Height >= screen.Top)
					bounds.Y = exclusionRect.Top - size.Height;

				bounds.X = Math.Max(screen.Left, Math.Min(bounds.X, screen.Right - bounds.Width));
				bounds.Y = Math.Max(screen.Top, Math.Min(bounds.Y, screen.Bottom - bounds.Height));
			}

			DropDownForm form = new DropDownForm(owner, dropDownControl, onCloseUp, closeOnDeactivate, closeOnEscape);

			dropDowns[owner] = form;
			form.Bounds = bounds;
			form.Show(owner.FindForm());
			form.Bounds = bounds;

			(null != focusControl ? focusControl : dropDownControl).Focus();
		}

		/// <summary>
		/// Closes the drop-down of the owner control, if any.
		/// </summary>
		public static void CloseDropDown(Control owner)
		{
			DropDownForm form = null == owner ? null : dropDowns[owner] as DropDownForm;

			if (null != form)
				form.Close();
		}

		/// <summary>
		/// Returns true if the owner control has a drop-down.
		/// </summary>
		public static bool IsDroppedDown(Control owner)
		{
			return null != owner && dropDowns.ContainsKey(owner);
		}

		/// <summary>
		/// Returns true if the child is inside the parent control.
		/// </summary>
		public static bool IsChildControl(Control parent, Control child)
		{
			for (Control control = null == child ? null : child.Parent; null != control; control = control.Parent)
			{
				if (control == parent)
					return true;
			}

			return false;
		}

		/// <summary>
		/// The borderless window that holds a dropped control.
		/// </summary>
		private class DropDownForm : Form
		{
			private Control owner;
			private Control control;
			private EventHandler onCloseUp;
			private bool closeOnDeactivate;
			private bool closeOnEscape;
			private bool closing;

			internal DropDownForm(Control owner, Control control, EventHandler onCloseUp, bool closeOnDeactivate, bool closeOnEscape)
			{
				this.owner = owner;
				this.control = control;
				this.onCloseUp = onCloseUp;
				this.closeOnDeactivate = closeOnDeactivate;
				this.closeOnEscape = closeOnEscape;

				this.FormBorderStyle = FormBorderStyle.None;
				this.ShowInTaskbar = false;
				this.StartPosition = FormStartPosition.Manual;
				this.ControlBox = false;
				this.Text = string.Empty;

				control.Dock = DockStyle.Fill;
				control.Visible = true;
				this.Controls.Add(control);
			}

			protected override void OnDeactivate(EventArgs e)
			{
				base.OnDeactivate(e);

				if (this.closeOnDeactivate && 0 == suspendCloseOnDeactivate && !this.closing)
					this.Close();
			}

			protected override void OnFormClosing(FormClosingEventArgs e)
			{
				this.closing = true;

				base.OnFormClosing(e);
			}

			protected override bool ProcessDialogKey(Keys keyData)
			{
				if (this.closeOnEscape && Keys.Escape == keyData)
				{
					this.Close();
					return true;
				}

				return base.ProcessDialogKey(keyData);
			}

			protected override void OnClosed(EventArgs e)
			{
				base.OnClosed(e);

				// give the control back before the window is disposed
				this.Controls.Remove(this.control);
				this.control.Visible = false;
				this.control.Dock = DockStyle.None;

				if (dropDowns[this.owner] == this)
					dropDowns.Remove(this.owner);

				if (null != this.onCloseUp)
					this.onCloseUp(this.owner, EventArgs.Empty);

				Form ownerForm = this.owner.FindForm();

				if (null != ownerForm && !ownerForm.IsDisposed)
					ownerForm.Activate();
			}
		}
	}
}
