using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The element of a <see cref="SpinEditorButton"/>: its spin arrows, stacked (vertical) or side by side (horizontal).
	/// Pressing an arrow raises SpinButtonClick, then again after the initial delay and at each interval while it is held.
	/// </summary>
	public class EditorButtonSpinButtonUIElement : UIElement
	{
		private SpinEditorButton button;
		private Orientation orientation;
		private SpinButtonTypes spinButtonTypes;
		private int interval;
		private int initialDelay;
		private Timer timer;
		private int pressedIndex = -1;
		private bool overPressed;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="orientation">Vertical to stack the arrows, horizontal to put them side by side.</param>
		/// <param name="parent">The element of the editor.</param>
		/// <param name="interval">The milliseconds between two clicks while an arrow is held.</param>
		/// <param name="initialDelay">The milliseconds before a held arrow starts repeating.</param>
		/// <param name="spinButtonTypes">Which pairs of arrows are shown.</param>
		public EditorButtonSpinButtonUIElement(Orientation orientation, UIElement parent, int interval, int initialDelay, SpinButtonTypes spinButtonTypes) : base(parent)
		{
			this.orientation = orientation;
			this.interval = Math.Max(1, interval);
			this.initialDelay = Math.Max(1, initialDelay);
			this.spinButtonTypes = spinButtonTypes;
		}

		#region Properties

		/// <summary>
		/// The spin button.
		/// </summary>
		public SpinEditorButton Button
		{
			get
			{
				return this.button;
			}
			set
			{
				this.button = value;
			}
		}

		/// <summary>
		/// Vertical to stack the arrows, horizontal to put them side by side.
		/// </summary>
		public Orientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				this.orientation = value;
			}
		}

		/// <summary>
		/// Which pairs of arrows are shown.
		/// </summary>
		public SpinButtonTypes SpinButtonTypes
		{
			get
			{
				return this.spinButtonTypes;
			}
			set
			{
				this.spinButtonTypes = value;
			}
		}

		/// <summary>
		/// The arrows shown, from top to bottom (vertical) or from left to right (horizontal).
		/// </summary>
		public SpinButtonItem[] Items
		{
			get
			{
				ArrayList items = new ArrayList();
				bool firstOrLast = 0 != (this.spinButtonTypes & SpinButtonTypes.FirstOrLast);
				bool page = 0 != (this.spinButtonTypes & SpinButtonTypes.NextOrPreviousPage);
				bool item = 0 != (this.spinButtonTypes & SpinButtonTypes.NextOrPreviousItem);

				if (firstOrLast)
					items.Add(SpinButtonItem.First);
				if (page)
					items.Add(SpinButtonItem.PreviousPage);
				if (item)
					items.Add(SpinButtonItem.PreviousItem);
				if (item)
					items.Add(SpinButtonItem.NextItem);
				if (page)
					items.Add(SpinButtonItem.NextPage);
				if (firstOrLast)
					items.Add(SpinButtonItem.Last);

				// vertical arrows put the next ones on top
				if (Orientation.Vertical == this.orientation)
					items.Reverse();

				return (SpinButtonItem[])items.ToArray(typeof(SpinButtonItem));
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// The rectangle of the arrow at the index of <see cref="Items"/>.
		/// </summary>
		public Rectangle GetItemRect(int index)
		{
			int count = this.Items.Length;
			Rectangle rect = this.Rect;

			if (Orientation.Vertical == this.orientation)
				return Rectangle.FromLTRB(rect.X, rect.Y + rect.Height * index / count, rect.Right, rect.Y + rect.Height * (index + 1) / count);

			return Rectangle.FromLTRB(rect.X + rect.Width * index / count, rect.Y, rect.X + rect.Width * (index + 1) / count, rect.Bottom);
		}

		private int IndexFromPoint(Point point)
		{
			int count = this.Items.Length;

			for (int i = 0; i < count; i++)
			{
				if (this.GetItemRect(i).Contains(point))
					return i;
			}

			return -1;
		}

		private bool CanSpin(SpinButtonItem item)
		{
			if (!this.Enabled || null == this.button)
				return false;

			switch (item)
			{
				case SpinButtonItem.NextItem:
					return this.button.CanSpinNextItem;
				case SpinButtonItem.PreviousItem:
					return this.button.CanSpinPreviousItem;
				case SpinButtonItem.NextPage:
					return this.button.CanSpinNextPage;
				case SpinButtonItem.PreviousPage:
					return this.button.CanSpinPreviousPage;
				case SpinButtonItem.First:
					return this.button.CanSpinFirst;
				default:
					return this.button.CanSpinLast;
			}
		}

		private void Spin(SpinButtonItem item)
		{
			EmbeddableUIElementBase editorElement = this.parentElement as EmbeddableUIElementBase;

			this.button.OnSpinButtonClick(new SpinButtonClickEventArgs(this.button, null == editorElement ? null : editorElement.Owner,
				null == editorElement ? null : editorElement.OwnerContext, item));
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			this.timer.Interval = this.interval;

			SpinButtonItem[] items = this.Items;

			if (this.pressedIndex >= 0 && this.pressedIndex < items.Length && this.overPressed && this.CanSpin(items[this.pressedIndex]))
				this.Spin(items[this.pressedIndex]);
		}

		private void StopRepeating()
		{
			if (null != this.timer)
				this.timer.Stop();

			this.pressedIndex = -1;
			this.Invalidate();
		}

		#endregion Methods

		#region Drawing

		/// <summary>
		/// Resolves the appearance of the owner's button area, then the spin button's.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			EmbeddableUIElementBase editorElement = this.parentElement as EmbeddableUIElementBase;
			UIElementButtonState state = this.IsMouseOver ? UIElementButtonState.MouseOver : UIElementButtonState.None;

			if (this.pressedIndex >= 0)
				state |= UIElementButtonState.MouseDown;

			if (null != editorElement)
				editorElement.Owner.ResolveAppearance(editorElement.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Button);

			if (null != this.button)
				this.button.ResolveAppearance(state, ref appearance, ref requestedProps);
		}

		/// <summary>
		/// The arrows draw their own faces.
		/// </summary>
		protected override void DrawBackColor(Graphics graphics, ref AppearanceData appearance)
		{
		}

		/// <summary>
		/// Draws each arrow: its face in the button style, and its glyph (gray when it cannot spin).
		/// </summary>
		protected override void DrawForeground(Graphics graphics, ref AppearanceData appearance)
		{
			SpinButtonItem[] items = this.Items;
			UIElementButtonStyle style = null == this.button ? UIElementButtonStyle.Default : this.button.ButtonStyle;
			bool vertical = Orientation.Vertical == this.orientation;

			for (int i = 0; i < items.Length; i++)
			{
				SpinButtonItem item = items[i];
				Rectangle rect = this.GetItemRect(i);
				bool next = SpinButtonItem.NextItem == item || SpinButtonItem.NextPage == item || SpinButtonItem.Last == item;
				ArrowDirection direction = vertical ? (next ? ArrowDirection.Up : ArrowDirection.Down) : (next ? ArrowDirection.Right : ArrowDirection.Left);
				UIElementButtonState state = i == this.pressedIndex && this.overPressed ? UIElementButtonState.MouseDown : UIElementButtonState.None;
				Color color = this.CanSpin(item) ? (appearance.ForeColor.IsEmpty ? SystemColors.ControlText : appearance.ForeColor) : SystemColors.GrayText;

				DrawUtility.DrawButton(graphics, rect, style, state, appearance.BackColor, appearance.BorderColor);
				DrawUtility.DrawArrow(graphics, rect, direction, color,
					SpinButtonItem.NextPage == item || SpinButtonItem.PreviousPage == item ? 2 : 1,
					SpinButtonItem.First == item || SpinButtonItem.Last == item);
			}
		}

		/// <summary>
		/// The arrows draw their own borders.
		/// </summary>
		protected override void DrawBorders(Graphics graphics, ref AppearanceData appearance)
		{
		}

		#endregion Drawing

		#region Mouse

		/// <summary>
		/// Lets the owner enter edit mode, then spins with the pressed arrow and starts repeating.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (MouseButtons.Left != e.Button || null == this.button)
				return false;

			EmbeddableUIElementBase editorElement = this.parentElement as EmbeddableUIElementBase;

			if (null != editorElement && !editorElement.IsInEditMode)
				editorElement.RaiseMouseDownEvent(this, e, false);

			int index = this.IndexFromPoint(e.Location);

			if (index < 0 || !this.CanSpin(this.Items[index]))
				return true;

			this.pressedIndex = index;
			this.overPressed = true;
			captureMouseForElement = this;
			this.Invalidate();

			this.Spin(this.Items[index]);

			if (null == this.timer)
			{
				this.timer = new Timer();
				this.timer.Tick += new EventHandler(this.OnTimerTick);
			}

			this.timer.Interval = this.initialDelay;
			this.timer.Start();

			return true;
		}

		/// <summary>
		/// Repeats only while the mouse stays over the pressed arrow.
		/// </summary>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			if (this.pressedIndex < 0)
				return;

			bool over = this.GetItemRect(this.pressedIndex).Contains(e.Location);

			if (over != this.overPressed)
			{
				this.overPressed = over;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Stops repeating.
		/// </summary>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			this.StopRepeating();

			return true;
		}

		#endregion Mouse

		/// <summary>
		/// Stops and disposes the timer.
		/// </summary>
		protected override void OnDispose()
		{
			if (null != this.timer)
			{
				this.timer.Dispose();
				this.timer = null;
			}

			base.OnDispose();
		}
	}
}
