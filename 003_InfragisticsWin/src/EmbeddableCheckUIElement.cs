using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The element of a <see cref="CheckEditor"/>: a check box and its text, or in button style a <see cref="CustomToggleButton"/>.
	/// The text is the text of the owner's control.
	/// </summary>
	public class EmbeddableCheckUIElement : EmbeddableUIElementBase
	{
		internal const int GlyphSize = 13;

		private CustomToggleButton toggleButton;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner of the value.</param>
		/// <param name="editor">The check editor.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		public EmbeddableCheckUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, CheckEditor editor, object ownerContext)
			: base(parentElement, owner, editor, ownerContext)
		{
		}

		/// <summary>
		/// The check editor of the element.
		/// </summary>
		public CheckEditor CheckEditor
		{
			get
			{
				return (CheckEditor)this.Editor;
			}
		}

		/// <summary>
		/// The check state that the element shows.
		/// </summary>
		public CheckState CheckState
		{
			get
			{
				return this.CheckEditor.GetCheckState(this);
			}
		}

		private bool IsButtonStyle
		{
			get
			{
				return System.Windows.Forms.Appearance.Button == this.CheckEditor.Style;
			}
		}

		private string Text
		{
			get
			{
				Control control = this.Owner.GetControl(this.OwnerContext);

				return null == control ? null : control.Text;
			}
		}

		/// <summary>
		/// In button style, positions the toggle button over the whole element.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			if (!this.IsButtonStyle)
				return;

			if (null == this.toggleButton)
				this.toggleButton = new CustomToggleButton(this, UIElementButtonType.ToggleButton);

			this.toggleButton.Rect = this.Rect;
			this.toggleButton.Text = this.Text;
			this.toggleButton.CheckState = this.CheckState;
			this.ChildElements.Add(this.toggleButton);
		}

		/// <summary>
		/// Resolves the appearance through the owner only: the check box is drawn on the control's background.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Draws the check box and the text (in button style, the toggle button draws itself).
		/// </summary>
		protected override void DrawForeground(Graphics graphics, ref AppearanceData appearance)
		{
			if (this.IsButtonStyle)
				return;

			Rectangle rect = this.Rect;
			Rectangle glyph = new Rectangle(rect.X + 1, rect.Y + (rect.Height - GlyphSize) / 2, GlyphSize, GlyphSize);
			ButtonState state = this.Enabled ? ButtonState.Normal : ButtonState.Inactive;

			switch (this.CheckState)
			{
				case CheckState.Checked:
					ControlPaint.DrawCheckBox(graphics, glyph, state | ButtonState.Checked);
					break;
				case CheckState.Indeterminate:
					ControlPaint.DrawMixedCheckBox(graphics, glyph, state | ButtonState.Checked);
					break;
				default:
					ControlPaint.DrawCheckBox(graphics, glyph, state);
					break;
			}

			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				format.LineAlignment = StringAlignment.Center;
				format.HotkeyPrefix = this.Owner.ShowHotkeyPrefix(this.OwnerContext) ? HotkeyPrefix.Show : HotkeyPrefix.None;

				this.DrawText(graphics, this.Text, Rectangle.FromLTRB(glyph.Right + 3, rect.Y, rect.Right, rect.Bottom), ref appearance, format);
			}
		}

		/// <summary>
		/// Enters edit mode through the owner; a left click on the check box then moves to the next state.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (!this.IsInEditMode)
				this.RaiseMouseDownEvent(this, e, true);

			if (!this.IsButtonStyle && this.IsInEditMode && MouseButtons.Left == e.Button)
				this.CheckEditor.SetNextState();

			return true;
		}

		/// <summary>
		/// Space moves to the next state in edit mode.
		/// </summary>
		protected internal override bool OnKeyDown(KeyEventArgs e)
		{
			if (!this.IsInEditMode || Keys.Space != e.KeyCode)
				return false;

			this.CheckEditor.SetNextState();

			return true;
		}
	}
}
