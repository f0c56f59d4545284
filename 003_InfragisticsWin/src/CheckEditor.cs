using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor of a check state (a bool or a CheckState value), shown as a check box or, in button style, as a toggle button.
	/// A click or Space in edit mode moves to the next state: Unchecked, Checked, then Indeterminate if ThreeState.
	/// </summary>
	public class CheckEditor : EmbeddableEditorBase
	{
		private bool threeState;
		private System.Windows.Forms.Appearance style = System.Windows.Forms.Appearance.Normal;

		/// <summary>
		/// Constructor
		/// </summary>
		public CheckEditor()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="defaultOwner">The owner used when none is given.</param>
		public CheckEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		#region Properties

		/// <summary>
		/// True to cycle through the Indeterminate state too.
		/// </summary>
		[DefaultValue(false)]
		public bool ThreeState
		{
			get
			{
				return this.threeState;
			}
			set
			{
				this.threeState = value;
			}
		}

		/// <summary>
		/// Normal to show a check box, Button to show a toggle button (<see cref="CustomToggleButton"/>).
		/// </summary>
		[DefaultValue(System.Windows.Forms.Appearance.Normal)]
		public System.Windows.Forms.Appearance Style
		{
			get
			{
				return this.style;
			}
			set
			{
				this.style = value;
			}
		}

		/// <summary>
		/// The check state being edited. It can be set only in edit mode.
		/// </summary>
		[Browsable(false)]
		public CheckState CheckState
		{
			get
			{
				return this.ToCheckState(this.EditorValue);
			}
			set
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if (null == element)
					throw new InvalidOperationException("The check state can only be set in edit mode.");

				Type dataType = element.Owner.GetDataType(element.OwnerContext);

				if (typeof(CheckState) == dataType)
					this.EditorValue = value;
				else if (CheckState.Indeterminate == value)
					this.EditorValue = null;
				else
					this.EditorValue = CheckState.Checked == value;

				this.OnValueChanged(EventArgs.Empty);
				element.DirtyChildElements();
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Moves to the next check state when in edit mode.
		/// </summary>
		public void SetNextState()
		{
			if (!this.IsInEditMode)
				return;

			switch (this.CheckState)
			{
				case CheckState.Unchecked:
					this.CheckState = CheckState.Checked;
					break;
				case CheckState.Checked:
					this.CheckState = this.threeState ? CheckState.Indeterminate : CheckState.Unchecked;
					break;
				default:
					this.CheckState = CheckState.Unchecked;
					break;
			}
		}

		/// <summary>
		/// Resolves the appearance of the editor; the mouse over it highlights the border.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isMouseOver)
		{
			if (isMouseOver && 0 != (requestedProps & AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = SystemColors.Highlight;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		internal CheckState GetCheckState(EmbeddableUIElementBase element)
		{
			return this.ToCheckState(element == this.ElementBeingEdited ? this.EditorValue : element.Owner.GetValue(element.OwnerContext));
		}

		private CheckState ToCheckState(object value)
		{
			if (value is CheckState)
				return (CheckState)value;

			if (value is bool)
				return (bool)value ? CheckState.Checked : CheckState.Unchecked;

			return this.threeState ? CheckState.Indeterminate : CheckState.Unchecked;
		}

		#endregion Methods

		#region Base class overrides

		/// <summary>
		/// Returns the type of the element of the editor.
		/// </summary>
		public override Type GetEmbeddableElementType()
		{
			return typeof(EmbeddableCheckUIElement);
		}

		/// <summary>
		/// Returns the element that shows the value of the owner context.
		/// </summary>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			if (null == owner)
				owner = this.DefaultOwner;

			if (this.CanReuseElement(previousElement, parentElement, owner, ownerContext))
				return previousElement;

			return new EmbeddableCheckUIElement(parentElement, owner, this, ownerContext);
		}

		/// <summary>
		/// Space changes the check state.
		/// </summary>
		public override bool IsInputKey(Keys keyData)
		{
			return Keys.Space == keyData;
		}

		/// <summary>
		/// Returns true for bool, nullable bool and CheckState.
		/// </summary>
		public override bool CanRenderType(Type type)
		{
			return typeof(bool) == type || typeof(bool?) == type || typeof(CheckState) == type;
		}

		/// <summary>
		/// Returns true for bool, nullable bool and CheckState.
		/// </summary>
		public override bool CanEditType(Type type)
		{
			return this.CanRenderType(type);
		}

		/// <summary>
		/// Returns a copy of the editor.
		/// </summary>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			CheckEditor editor = new CheckEditor(defaultOwner);

			editor.InitializeFrom(this);

			return editor;
		}

		/// <summary>
		/// Copies the settings of another editor.
		/// </summary>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom(source);

			CheckEditor editor = source as CheckEditor;

			if (null == editor)
				return;

			this.threeState = editor.threeState;
			this.style = editor.style;
		}

		/// <summary>
		/// Returns the size of the check box (or button) and its text, the text of the owner's control.
		/// </summary>
		public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders, int maxTextWidth)
		{
			if (null == owner)
				owner = this.DefaultOwner;

			Control control = owner.GetControl(ownerContext);
			string text = null == control ? null : control.Text;
			Graphics graphics = DrawUtility.GetCachedGraphics(control);
			Size size = Size.Ceiling(graphics.MeasureString(text, null == control ? Control.DefaultFont : control.Font));

			DrawUtility.ReleaseCachedGraphics(graphics);

			if (maxTextWidth > 0)
				size.Width = Math.Min(maxTextWidth, size.Width);

			if (System.Windows.Forms.Appearance.Button == this.style)
				return new Size(size.Width + 8, size.Height + 8);

			return new Size(size.Width + EmbeddableCheckUIElement.GlyphSize + 4, Math.Max(size.Height, EmbeddableCheckUIElement.GlyphSize));
		}

		#endregion Base class overrides
	}
}
