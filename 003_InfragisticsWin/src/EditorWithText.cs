using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that shows its value as text and edits it in a text box, with editor buttons on its left and right.
	/// </summary>
	public class EditorWithText : EmbeddableEditorButtonBase
	{
		/// <summary>
		/// Created on first use by the TextBox getter. OnDispose disposes it and sets it back to
		/// null, so a later access creates a fresh text box.
		/// </summary>
		private EmbeddableTextBox textBox;
		/// <summary>
		/// The font created for the current edit from the resolved appearance. It is null when the
		/// control's own font is used, and it is disposed when the next edit replaces it.
		/// </summary>
		private Font textBoxFont;
		private char passwordChar;
		private CharacterCasing characterCasing = CharacterCasing.Normal;

		/// <summary>
		/// Constructor
		/// </summary>
		public EditorWithText()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="defaultOwner">The owner used when none is given.</param>
		public EditorWithText(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		#region Properties

		/// <summary>
		/// The text box in which the text is edited.
		/// </summary>
		protected internal EmbeddableTextBox TextBox
		{
			get
			{
				if (null == this.textBox)
					this.textBox = new EmbeddableTextBox(this);

				return this.textBox;
			}
		}

		/// <summary>
		/// The text being edited, or null when not in edit mode.
		/// </summary>
		[Browsable(false)]
		public string CurrentEditText
		{
			get
			{
				// Outside edit mode this returns null without touching TextBox, so reading it
				// never creates the text box.
				return this.IsInEditMode ? this.TextBox.Text : null;
			}
		}

		/// <summary>
		/// The character shown in place of each character of the text, or '\0' to show the text.
		/// </summary>
		[DefaultValue('\0')]
		public char PasswordChar
		{
			get
			{
				return this.passwordChar;
			}
			set
			{
				this.passwordChar = value;
			}
		}

		/// <summary>
		/// Whether the text is shown and typed in upper or lower case.
		/// </summary>
		[DefaultValue(CharacterCasing.Normal)]
		public CharacterCasing CharacterCasing
		{
			get
			{
				return this.characterCasing;
			}
			set
			{
				this.characterCasing = value;
			}
		}

		/// <summary>
		/// The value being edited: the text converted to the data type of the owner.
		/// </summary>
		public override object Value
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				// Outside edit mode the stored value is returned as is. During an edit the text
				// box text is converted on every read, so the result follows what has been typed.
				if (null == element)
					return this.EditorValue;

				return this.ValueToDataValue(this.TextBox.Text, element.Owner.GetDataType(element.OwnerContext), element.Owner, element.OwnerContext);
			}
			set
			{
				// This must be set before the text is refreshed, because GetElementText reads
				// EditorValue for the element being edited.
				this.EditorValue = value;

				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if (null != element)
				{
					this.TextBox.SetTextWithoutFiringValueChangedEvent(this.GetElementText(element, true));
					element.DirtyChildElements();
				}
			}
		}

		#endregion Properties

		#region Text

		/// <summary>
		/// Replaces each character of the text by the password character of the element's editor, if it has one.
		/// </summary>
		/// <returns>True if the password character was applied.</returns>
		public static bool ApplyPasswordChar(EmbeddableUIElementBase element, ref string text)
		{
			EditorWithText editor = null == element ? null : element.Editor as EditorWithText;

			// Null or empty text is left unchanged, so an empty value shows no password
			// characters.
			if (null == editor || '\0' == editor.passwordChar || string.IsNullOrEmpty(text))
				return false;

			// Only the length is kept. For example, "abc" with '*' becomes "***".
			text = new string(editor.passwordChar, text.Length);

			return true;
		}

		/// <summary>
		/// Changes the case of the text as the character casing of the element's editor asks.
		/// </summary>
		public static void ApplyCharacterCasing(EmbeddableUIElementBase element, ref string text)
		{
			EditorWithText editor = null == element ? null : element.Editor as EditorWithText;

			// Null text stays null.
			if (null == editor || null == text)
				return;

			if (CharacterCasing.Upper == editor.characterCasing)
				text = text.ToUpper(CultureInfo.CurrentCulture);
			else if (CharacterCasing.Lower == editor.characterCasing)
				text = text.ToLower(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the text that the element shows: the value being edited for the element in edit mode, else the owner's value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="ignorePasswordChar">True to return the text itself rather than password characters.</param>
		protected internal virtual string GetElementText(EmbeddableUIElementBase element, bool ignorePasswordChar)
		{
			object value = element == this.ElementBeingEdited ? this.EditorValue : element.Owner.GetValue(element.OwnerContext);
			string text = this.DataValueToText(value, element.Owner, element.OwnerContext, true);

			// Casing is applied only when the text is not masked. For example, "Ab" with Upper
			// casing and no password character gives "AB".
			if (ignorePasswordChar || !ApplyPasswordChar(element, ref text))
				ApplyCharacterCasing(element, ref text);

			return text;
		}

		/// <summary>
		/// Returns the size of the text that shows the owner's value.
		/// </summary>
		/// <param name="owner">The owner.</param>
		/// <param name="ownerContext">The context of the owner.</param>
		/// <param name="allowMultiline">True to wrap the text at maxWidth.</param>
		/// <param name="maxWidth">The largest width, or 0.</param>
		protected virtual Size GetTextSizeOfValue(EmbeddableEditorOwnerBase owner, object ownerContext, bool allowMultiline, int maxWidth)
		{
			if (null == owner)
				return Size.Empty;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			Control control = owner.GetControl(ownerContext);

			owner.ResolveAppearance(ownerContext, ref appData, ref flags, EmbeddableEditorArea.Text);

			Font baseFont = null == control ? Control.DefaultFont : control.Font;
			Font font = appData.HasFontData ? appData.CreateFont(baseFont) : null;
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			// For the context being edited, the typed text is measured instead of the owner's
			// stored value.
			string text = null != element && element.Owner == owner && object.Equals(element.OwnerContext, ownerContext)
				? this.CurrentEditText
				: this.DataValueToText(owner.GetValue(ownerContext), owner, ownerContext, true);

			Graphics graphics = DrawUtility.GetCachedGraphics(control);
			// The text wraps only when multiline is allowed and maxWidth is positive. Ceiling
			// rounds the float size up, so 40.2 by 13.1 becomes 41 by 14.
			Size size = Size.Ceiling(allowMultiline && maxWidth > 0
				? graphics.MeasureString(text, null == font ? baseFont : font, maxWidth)
				: graphics.MeasureString(text, null == font ? baseFont : font));

			DrawUtility.ReleaseCachedGraphics(graphics);

			// Only a font created here from the appearance is disposed. baseFont belongs to the
			// control or is the default font.
			if (null != font)
				font.Dispose();

			// The width is clamped even when the text does not wrap, so single-line text wider
			// than maxWidth is cut.
			if (maxWidth > 0)
				size.Width = Math.Min(maxWidth, size.Width);

			return size;
		}

		#endregion Text

		#region Base class overrides

		/// <summary>
		/// Returns the type of the element of the editor.
		/// </summary>
		public override Type GetEmbeddableElementType()
		{
			return typeof(EditorWithTextUIElement);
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

			// A new element is created only when the previous one cannot be reused for this
			// parent, owner and context.
			return new EditorWithTextUIElement(parentElement, owner, this, ownerContext, true, true, true, false);
		}

		/// <summary>
		/// Returns true if values of the type convert to text.
		/// </summary>
		public override bool CanRenderType(Type type)
		{
			return null != type && TypeDescriptor.GetConverter(type).CanConvertTo(typeof(string));
		}

		/// <summary>
		/// Returns true if values of the type convert from text.
		/// </summary>
		public override bool CanEditType(Type type)
		{
			// String is accepted directly, without asking its converter.
			return null != type && (typeof(string) == type || TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(string)));
		}

		/// <summary>
		/// Returns a copy of the editor.
		/// </summary>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			EditorWithText editor = new EditorWithText(defaultOwner);

			editor.InitializeFrom(this);

			return editor;
		}

		/// <summary>
		/// Copies the settings of another editor.
		/// </summary>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom(source);

			EditorWithText editor = source as EditorWithText;

			if (null == editor)
				return;

			this.passwordChar = editor.passwordChar;
			this.characterCasing = editor.characterCasing;
		}

		/// <summary>
		/// Returns the size of the text with its margins, the editor buttons and the borders.
		/// </summary>
		public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders, int maxTextWidth)
		{
			if (null == owner)
				owner = this.DefaultOwner;

			Size size = this.GetTextSizeOfValue(owner, ownerContext, full, maxTextWidth);

			if (valueOnly)
				return size;

			// The text gets 4 pixels of margin each way plus the button widths. For example, text
			// 50 by 13 with 18 pixels of buttons gives 72 by 17, or 74 by 19 with borders.
			size.Width += 4 + this.CalculateButtonExtent(owner, ownerContext);
			size.Height += 4;

			if (includeBorders)
				size += new Size(2, 2);

			return size;
		}

		/// <summary>
		/// Puts the text box on the control of the element being edited.
		/// </summary>
		protected override void OnEnterEditMode()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			EmbeddableTextBox textBox = this.TextBox;
			// The element's own control is preferred, and the owner's control is used only when
			// the element has none.
			Control control = null != element.Control ? element.Control : element.Owner.GetControl(element.OwnerContext);
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor;

			element.Owner.ResolveAppearance(element.OwnerContext, ref appData, ref flags, EmbeddableEditorArea.Text);

			Font font = appData.HasFontData ? appData.CreateFont(control.Font) : null;

			// The new font is assigned before the previous one is disposed, so the text box never
			// holds a disposed font.
			textBox.Font = null != font ? font : control.Font;

			// the font created for the previous edit is no longer used
			if (null != this.textBoxFont)
				this.textBoxFont.Dispose();

			this.textBoxFont = font;

			// Empty resolved colours fall back to the system window colours.
			textBox.ForeColor = appData.ForeColor.IsEmpty ? SystemColors.WindowText : appData.ForeColor;
			textBox.BackColor = appData.BackColor.IsEmpty ? SystemColors.Window : appData.BackColor;
			textBox.PasswordChar = this.passwordChar;
			textBox.CharacterCasing = this.characterCasing;
			// The real text is passed in; the text box masks it itself through its PasswordChar.
			textBox.SetTextWithoutFiringValueChangedEvent(this.GetElementText(element, true));

			// The text box is moved only when it is on another control.
			if (textBox.Parent != control)
				textBox.Parent = control;
		}

		/// <summary>
		/// Focuses the text box and selects its text.
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			// A hidden text box is not focused.
			if (!this.TextBox.Visible)
				return;

			this.TextBox.Focus();
			this.TextBox.SelectAll();
		}

		/// <summary>
		/// Closes the drop-downs of the control and hides the text box.
		/// </summary>
		protected override void OnExitEditMode()
		{
			Control control = this.ElementBeingEdited.Control;

			if (null != control)
				DropDownManager.CloseDropDown(control);

			// Focus is read before hiding, because hiding the text box can move focus away. Focus
			// goes back to the control only if the text box had it.
			bool focused = this.TextBox.Focused;

			this.TextBox.Visible = false;

			if (focused && null != control)
				control.Focus();
		}

		/// <summary>
		/// Disposes the text box.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			if (null != this.textBox)
			{
				this.textBox.Dispose();
				this.textBox = null;
			}
		}

		#endregion Base class overrides

		#region Text box notifications

		internal void OnTextBoxTextChanged()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;

			// Text changes outside edit mode are ignored.
			if (null == element)
				return;

			// During an edit EditorValue holds the raw text, and Value converts it to the data
			// type when read.
			this.EditorValue = this.TextBox.Text;
			this.OnValueChanged(EventArgs.Empty);
			element.DirtyChildElements();
		}

		internal virtual void OnTextBoxKeyDown(KeyEventArgs e)
		{
			// Keys reach only editors that implement IEmbeddableTextBoxListener; this class does
			// not implement it itself.
			IEmbeddableTextBoxListener listener = this as IEmbeddableTextBoxListener;

			if (null != listener)
				listener.OnKeyDown(e);
		}

		#endregion Text box notifications
	}
}
