using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Shared;

using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates support for a UIElement that handles user interaction for an ColorPickerEditor.
	/// </summary>
	/// <remarks>
	/// <p class="body">Note: The type of the UIElement is <see cref="EmbeddableColorPickerUIElement"/>.</p>
	/// </remarks>
	public class ColorPickerEditor : EditorWithTextAndDropDownBase, IEmbeddableTextBoxListener
    {
        private System.Drawing.Color defaultColor;
        private readonly System.Drawing.Color defaultDisplayColor = System.Drawing.SystemColors.Control;

        /// <summary>
        /// Reads are unconditional, but writes are kept only while the editor is in edit mode, so
        /// colors computed for elements not being edited never overwrite the fallback used for
        /// unparseable text.
        /// </summary>
        private Color LastKnownGoodDisplayColor
        {
            get
            {
                return this.lastKnownGoodDisplayColor;
            }
            set
            {
                if (this.IsInEditMode)
                    this.lastKnownGoodDisplayColor = value;
            }
        }
        private Color lastKnownGoodDisplayColor = System.Drawing.SystemColors.Control;

        private TabbedColorPicker tabbedColorPicker = null;

        internal static readonly int colorBoxWidth = 22;

        private bool allowEmpty = true;

        /// <summary>
        /// Creates new instance of a ColorPickerEditor
        /// </summary>
        public ColorPickerEditor(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
            // Both constructors start DefaultColor at SystemColors.Control, the same value
            // ShouldSerializeDefaultColor and ResetDefaultColor compare against.
            defaultColor = this.defaultDisplayColor;
        }
        /// <summary>
        /// Creates new instance of a ColorPickerEditor
        /// </summary>
        public ColorPickerEditor()
        {
            defaultColor = this.defaultDisplayColor;
        }
        /// <summary>
        /// Access the TabbedColorPicker object for the drop down
        /// </summary>
		protected TabbedColorPicker TabbedColorPicker
        {
            get
            {
                // The picker is created on first use and reused after that, so the mouse-up
                // handler and the custom color box back-reference are wired exactly once per
                // picker.
                if (this.tabbedColorPicker == null)
                {
                    this.tabbedColorPicker = new TabbedColorPicker();
                    // close the drop down and select the color if you click on a predefined color
                    this.tabbedColorPicker.MouseUpOnColor += new System.Windows.Forms.MouseEventHandler(this.tabbedColorPicker_MouseUpOnColor);
                    this.tabbedColorPicker.CustomColorBox.ColorPickerEditor = this;
                }					
                return this.tabbedColorPicker;
            }
        }

        // close the drop down and select the color if you click on a predefined color
        private void tabbedColorPicker_MouseUpOnColor(object sender, System.Windows.Forms.MouseEventArgs e)
        {                        
            // Assumes an element is being edited, since the picker is only dropped down from an
            // element in edit mode.
            DropDownManager.CloseDropDown(this.ElementBeingEdited.Control);
        }

        /// <summary>
        /// Disposes of the editor and all its resources.
        /// </summary>
        protected override void OnDispose()
		{
			// dispose of the tabbed color picker
			if (this.tabbedColorPicker != null)
			{
				this.tabbedColorPicker.Dispose();
				// Clearing the field keeps a repeated OnDispose from disposing the same picker
				// twice.
				this.tabbedColorPicker = null;
			}
			
			base.OnDispose();
		}

        /// <summary>
        /// Resolves the color shown in the element's swatch. The element in edit mode shows the
        /// uncommitted EditorValue; every other element shows its owner's stored value.
        /// </summary>
        internal Color GetElementDisplayColor(EmbeddableUIElementBase element)
        {
            object returnVal = null;

            if (element != null && element == this.ElementBeingEdited)
                returnVal = this.EditorValue;
            else
                returnVal = element.Owner.GetValue(element.OwnerContext);
            
            string nullText = string.Empty;
            element.Owner.GetNullText(element.OwnerContext, out nullText);
            Color displayColor = this.DefaultColor;

            // Null and DBNull mean "no color": Color.Empty when AllowEmpty is set, otherwise
            // DefaultColor.
            if (returnVal == null || returnVal is System.DBNull)
            {
                if (this.AllowEmpty)
                    return System.Drawing.Color.Empty;

                return this.DefaultColor;
            }

            if (returnVal.GetType() == typeof(System.Drawing.Color))
            {
                displayColor = (Color)returnVal;

                // An empty Color follows the same AllowEmpty rule as null.
                if (displayColor == System.Drawing.Color.Empty)
                {
                    if (this.AllowEmpty)
                        return System.Drawing.Color.Empty;

                    return this.DefaultColor;
                }
            }
            else if (returnVal.GetType() == typeof(string))
            {
                try
                {
                    // Try to convert the color from the string first using
                    // some special parsing in case it fails we will revert
                    // to our older approach. The other approach, using the color
                    // converter did not handle the Color[A=...] format.
                    //
                    Color color = Color.Empty;
                    // Parse order matters. The "Color [A=..., R=..., ...]" and "Color [Name]"
                    // forms are tried first. Then come hex digits and TypeConverter names. Text
                    // that fits none of them keeps the last color that did parse, so a half-typed
                    // entry doesn't blank the swatch.
                    if (GetColorFromString(returnVal as string, out color))
                        displayColor = color;
                    else if (CanConvertColorFromString((string)returnVal))
                        displayColor = ColorFromString((string)returnVal,
                            this.DefaultColor,
                            this.AllowEmpty);
                    else
                        displayColor = this.LastKnownGoodDisplayColor;
                }
                catch
                {
                    // Any exception while parsing returns DefaultColor and skips the update of the
                    // last known good color below.
                    return this.DefaultColor;
                }
            }
            // Values of any other type reach here still holding DefaultColor, and that is also
            // recorded as the last good color.
            this.LastKnownGoodDisplayColor = displayColor;
            return displayColor;
        }


        /// <summary>
        /// Called to get the value that should be displayed for the specified element. 
        /// </summary>
        /// <param name="element">The element for which to return the text.</param>
        ///	<param name="ignorePasswordChar">True to ignore the PasswordChar property of the element's editor, false to apply it</param>
        /// <returns>The text that should be displayed for the element</returns>
        protected internal override string GetElementText(EmbeddableUIElementBase element, bool ignorePasswordChar)
        {
            // Only editors deriving from EditorWithText get text; anything else displays an empty
            // string.
            EditorWithText editorWithText = element.Editor as EditorWithText;
            
            if (editorWithText == null)
                return string.Empty;
            object returnVal = null;

            if (element != null && element == this.ElementBeingEdited)
            {
                returnVal = this.EditorValue;
            }
            else
            {
                returnVal = element.Owner.GetValue(element.OwnerContext);
            }
            string nullText = string.Empty;
            element.Owner.GetNullText(element.OwnerContext, out nullText);            
            if (returnVal == null || returnVal is System.DBNull)
            {
                return nullText;
            }
            string displayString = string.Empty;
            // Values that are neither Color nor string leave displayString empty rather than null,
            // so they show as empty text, not the null text.
            if (returnVal.GetType() == typeof(System.Drawing.Color))
            {
                displayString = Infragistics.Win.EmbeddableColorPickerUIElement.GetColorName((System.Drawing.Color)returnVal);
            }
            else if (returnVal.GetType() == typeof(string))
            {
                displayString = (string)returnVal;
            }
            if (displayString == null)
            {
                return nullText;
            }
            else
            {
                // Character casing is applied only when no password character was applied, so a
                // masked string is never re-cased.
                if (ignorePasswordChar == false)
                {
                    if (!EditorWithText.ApplyPasswordChar(element, ref displayString))
                    {
                        EditorWithText.ApplyCharacterCasing(element, ref displayString);
                    }
                }
                else
                {
                    EditorWithText.ApplyCharacterCasing(element, ref displayString);
                }

                return displayString;
            }
        }
        /// <summary>
        /// only commit on drop up
        /// </summary>
        protected override bool ShouldCommitControlToDropValue
        {
            get
            {
                // Always true, so the color chosen in the drop down is committed back to the
                // editor when it closes.
                return true;
            }
        }
        /// <summary>
        /// Creates an EmbeddableUIElement for rendering, positioning and user interaction.
        /// </summary>
        /// <param name="parentElement">The UIElement to be used as the parent of the element managed by this editor. This may be null if none is available.</param>
        /// <param name="owner">The owner of this editor</param>
        /// <param name="ownerContext">The context with which the editor will be associated</param>
        /// <param name="includeEditElements">True to create elements in edit mode</param>
		/// <param name="reserveSpaceForEditElements">Indicates if space should be allocated for editing elements regardless of whether or not the editor is in edit mode.</param>
        /// <param name="drawOuterBorders">True to have cell element be responsible for drawing borders (if cell element resides within another full-width element) so edit elements do not draw them again.</param>
        /// <param name="isToolTip">Indicates if this instance will be used in a ToolTip to display non-editable text.</param>
        /// <returns>An element.</returns>
        protected override EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
        {
            return new EmbeddableColorPickerUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }
        /// <summary>
        /// Sets the value of the ControlToDrop property
        /// </summary>
        protected override void InitControlToDropValue()
        {
            // Seeds the picker and its custom color box with the current color so the drop down
            // opens showing it. This reads Color, which reads Value and therefore needs edit mode.
            this.TabbedColorPicker.Color = this.Color;
            if (this.TabbedColorPicker != null && this.TabbedColorPicker.CustomColorBox != null && this.TabbedColorPicker.CustomColorBox.CustomColorBoxUIElement != null)			
                this.TabbedColorPicker.CustomColorBox.CustomColorBoxUIElement.SelectedColor = this.Color;
        }
        /// <summary>
        /// Used to return the type of UIElement the editor utilizes for rendering, positioning and interaction with the user.
        /// </summary>
        public override Type GetEmbeddableElementType()
        {
            return typeof(EmbeddableColorPickerUIElement);
        }

        #region Properties
        /// <summary>
        /// Defines the custom colors
        /// </summary>
        public CustomColor[] CustomColors
        {
            get
            {
                return this.TabbedColorPicker.CustomColors;
            }
            set
            {
                this.TabbedColorPicker.CustomColors = value;
            }
        }
        /// <summary>
        /// Defines the default Color
        /// </summary>
        public Color DefaultColor
        {
            get
            {
                return this.defaultColor;
            }
            set
            {
                // Setting an equal value is a no-op.
                if (this.DefaultColor == value)
                    return;

                this.defaultColor = value;
            }
        }
        /// <summary>
        /// Property used to get or set the current Color
        /// </summary>     
        public System.Drawing.Color Color
        {
            get
            {
                // Value throws outside edit mode, so this getter does too.
                System.Drawing.Color editorColor = this.DefaultColor;
                // A null Value yields DefaultColor. A value whose type ColorConverter cannot
                // convert also yields DefaultColor.
                if (this.Value != null)
                {

                    if (this.Value.GetType() == typeof(System.Drawing.Color))
                    {
                        editorColor = (System.Drawing.Color)this.Value;
                    }
                    else
                    {
                        // use a converter here
                        try
                        {
                            System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
                            if (converter.CanConvertFrom(this.Value.GetType()))
                            {
                                editorColor = (System.Drawing.Color)converter.ConvertFrom(this.Value);
                            }
                        }
                        catch
                        {
                            Color returnVal;
                            // ColorConverter rejects the "Color [A=.., R=.., G=.., B=..]" text, so
                            // strings get a second try with the local parser. A string that fails
                            // that too yields DefaultColor.
                            if (this.Value.GetType() == typeof(string) &&
                                GetColorFromString(this.Value as string, out returnVal))
                            {
                                return returnVal;
                            }
                        }
                    }
                }
              
            return editorColor;
            }
            set
            {
                // Goes through Value, so the text box is rewritten without raising ValueChanged.
                this.Value = value;
            }
        }
        /// <summary>
        /// When true allows the editor to return empty for the color
        /// </summary>
        public bool AllowEmpty
        {
            get
            {
                return this.allowEmpty;
            }
            set
            {
                this.allowEmpty = value;
            }
        }
        #endregion

        #region Base class overrides
        /// <summary>
        /// Returns true if the specified key is an input key.
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        public override bool IsInputKey(Keys keyData)
        {
                // While closed, every key goes to the text box; while dropped down, the picker
                // decides which keys it consumes.
                return !IsDroppedDown || this.TabbedColorPicker.InternalIsInputKey( keyData );
        }
        #endregion

        /// <summary>
        /// Gets a color from the Text
        /// </summary>
        private System.Drawing.Color ColorFromTextBox
        {
            get
            {
                Color color;
                // Same parse order as for string values in GetElementDisplayColor. Text that
                // parses as nothing falls back to the last good display color, and empty text
                // gives Color.Empty when AllowEmpty is set.
                return GetColorFromString( this.TextBox.Text, out color ) ? color : ColorFromString( this.TextBox.Text, this.LastKnownGoodDisplayColor, this.AllowEmpty );
            }
        }
        /// <summary>
        /// Sets the value of the editor to the specified value
        /// </summary>
        public override object Value
        {
            get
            {
                // Value is only meaningful in edit mode; reading or writing it outside edit mode
                // throws.
                if (this.IsInEditMode == false)
                    throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_15"));
                
                if (false == this.IsValid)
                    throw new Exception(Shared.SR.GetString("LE_Exception_140"));
               
                // Each read re-parses the text box and overwrites EditorValue with the result
                // converted to the owner's data type, so typed text becomes the value. A null
                // EditorValue is returned as is and is never re-parsed here.
                if (null != this.EditorValue)
                {
                    // Use the value-to-datavalue-converter interface to convert the editor value
                    // to data value other wise Nullable types will show up in the grid.
                    // 
                    EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
                    object ownerContext = this.ElementBeingEdited.OwnerContext;
                    this.EditorValue = this.ValueToDataValue( this.ColorFromTextBox, owner.GetDataType( ownerContext ), owner, ownerContext );
                }
                
                return this.EditorValue;
            }
            set
            {
                if (this.IsInEditMode == false)
                    throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_15"));
                
                // EditorValue must be set before GetElementDisplayColor is called below, because
                // for the element being edited that method reads EditorValue.
                this.EditorValue = value;

                string valueString = string.Empty;
                // A null value clears the text box.
                if (value != null)
                {
                    if (value.GetType() == typeof(System.Drawing.Color))
                    {
                        valueString = Infragistics.Win.EmbeddableColorPickerUIElement.GetColorName((System.Drawing.Color)value);
                    }
                    else
                    {
                        // the color of the value just set; the Color property would read the text box's old one back into it
                        valueString = Infragistics.Win.EmbeddableColorPickerUIElement.GetColorName(this.GetElementDisplayColor(this.ElementBeingEdited));
                    }
                }

                // Use SetTextWithoutFiringValueChangedEvent since ValueChanged event will raise 
                // the ValueChanged event for the editor which in turn will cause value of embeddable 
                // element's owner (eg. grid cell) to be updated which will result in changes being 
                // marked dirty.
                // 
                this.TextBox.SetTextWithoutFiringValueChangedEvent( valueString );
            }
        }

        /// <summary>
        /// Determines whether the editor can render a user interface for the specified value type.
        /// </summary>
        /// <param name="type">The type to be tested.</param>
        /// <returns>A boolean value indicating whether this editor can render the specified type.</returns>
        public override bool CanRenderType(System.Type type)
        {
            if (type != null)
            {
                // CanRenderType and CanEditType accept the same set: these numeric types, Color
                // and string, plus any type whose TypeConverter can convert to decimal. A null
                // type is rejected.
                if (
                    typeof(System.Decimal) == type ||
                    typeof(System.Int32) == type ||
                    typeof(System.Int64) == type ||
                    typeof(System.Single) == type ||
                    typeof(System.Double) == type ||
                    typeof(System.Drawing.Color) == type||
                    typeof(string) == type
                    ) 
                {
                    return true;
                }
                else
                {
                    System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(type);
                    if (converter != null && converter.CanConvertTo(typeof(System.Decimal)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether the editor can edit the specified value type.
        /// </summary>
        /// <param name="type">The type to be tested.</param>
        /// <returns>A boolean value indicating whether this editor can render the specified type.</returns>
        public override bool CanEditType(System.Type type)
        {
            if (type != null)
            {
                if (
                    typeof(System.Decimal) == type ||
                    typeof(System.Int32) == type ||
                    typeof(System.Int64) == type ||
                    typeof(System.Single) == type ||
                    typeof(System.Double) == type  ||
                    typeof(System.Drawing.Color) == type  ||
                    typeof(string) == type
                    ) 
                {
                    return true;
                }
                else
                {
                    System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(type);
                    if (converter != null && converter.CanConvertTo(typeof(System.Decimal)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Overriden. Returns the TabbedColorPicker
        /// </summary>
        protected override Control ControlToDrop
        {
            get
            {
                return this.TabbedColorPicker;
            }
        }
        /// <summary>
        /// Overriden. Returns the Color from the TabbedColorPicker
        /// </summary>
        protected override object ControlToDropValue
        {
            get
            {
                return this.TabbedColorPicker.Color;
            }
        }
		
        #region ITextBoxListener Implementation
		/// <summary>
		/// Keydown event responder. Not used.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
		}
		/// <summary>
		/// Keypress event responder. Swallows keystrokes while the drop down is open.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
		public void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
			if (this.IsDroppedDown)
			{
				// Keystrokes typed while the drop down is open are swallowed so they don't alter
				// the text behind the picker.
				e.Handled = true;

				return;
			}

			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements();
		}
        #endregion //ITextBoxListener Implementation
	
        #region Utility methods for converting a string to a color
        /// <summary>
        /// Returns true if the specified text can be converted to a color.
        /// </summary>
        /// <param name="text">The text to check.</param>
        /// <returns>True if the specified text can be converted to a color, false otherwise</returns>
        public static bool CanConvertColorFromString(string text)
        {
            try
            {
                // Null or empty text is never convertible, unlike in ColorFromString, where
                // AllowEmpty turns empty text into Color.Empty.
                if (text == null || text.Length == 0)
                    return false;

                // Any string made only of hex digits is accepted here without checking its length.
                if (ColorPickerEditor.IsHexString(text) == true)
                    return true;

                System.ComponentModel.TypeConverter converter =
                    System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color));
                    // The result is discarded; only whether the conversion throws matters.
                    converter.ConvertFromString(text);
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Converts the specified text into a color.
        /// </summary>
        /// <param name="text">The text to be converted into color.</param>
        /// <param name="original">The original color to be returned if the specified text cannot be converted into a color.</param>
        /// <param name="allowEmpty">Specifies whether an empty color should be returned if the specified text is empty.</param>
        /// <returns>A System.Drawing.Color</returns>
        public static System.Drawing.Color ColorFromString(string text, 
            System.Drawing.Color original, 
            bool allowEmpty)
        {
            System.Drawing.Color returnColor = original;
            
            try
            {
                if (text == null || text.Length == 0)
                {
                    // Empty text yields Color.Empty only when allowEmpty is set; otherwise the
                    // original color is kept.
                    return (allowEmpty == true) ? System.Drawing.Color.Empty : original;
                }
                else if (ColorPickerEditor.IsHexString(text) == true)
                {
                    // Exceptions from the hex path land in the catch below and return the original
                    // color.
                    returnColor = ColorPickerEditor.HexToColor(text);
                    return returnColor;
                }

                System.ComponentModel.TypeConverter converter =
                    System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color));
                returnColor = (System.Drawing.Color)converter.ConvertFromString(text);
            }
            catch
            {
                // Any failure to convert returns the caller's fallback rather than throwing.
                returnColor = original;
            }

            return returnColor;
        }


        /// <summary>
        /// Converts the specified text into a color.
        /// </summary>
        /// <param name="text">The text to be converted into color.</param>
        /// <param name="original">The original color to be returned if the specified text cannot be converted into a color.</param>
        /// <returns>A System.Drawing.Color</returns>
        public static System.Drawing.Color ColorFromString(string text, 
            System.Drawing.Color original)
        {
            // This overload always allows an empty result.
            return ColorFromString(text, original, true);
        }

        internal static bool IsHexString(string hex)
        {
            // An empty string has no non-hex digit and so counts as hex; the callers shown reject
            // empty text before calling this.
            for (int i=0;i<hex.Length;i++)
            {
                if (System.Uri.IsHexDigit(hex[i]) == false)
                    return false;
            }

            return true;
        }

        internal static Color HexToColor(string hex)
        {
            // Components not given in the hex string stay at 255
            //
            int[] colorVals = new int[4]{255,255,255,255};
            int i = 0;

            // Reads two digits per component, so the length must be even and at most 8. For
            // example, "FF8000" gives R=255, G=128, B=0, and "80FF0000" gives A=128, R=255, G=0,
            // B=0.
            for (int j = 0; j < hex.Length; j+=2)
            {
                colorVals[i] = HexCharToInt(hex[j+1]) + (HexCharToInt(hex[j]) * 16);
                i++;
            }

            // Only an 8-digit string carries alpha. Otherwise the first three pairs are taken as
            // RGB with full alpha.
            if (hex.Length == 8)
                return Color.FromArgb(colorVals[0],colorVals[1],colorVals[2],colorVals[3]);
            else
                return Color.FromArgb(colorVals[0],colorVals[1],colorVals[2]);
        }

        private static int HexCharToInt(char hexChar)
        {
            // Upper case the char so that lower case hex digits are recognized
            //
            hexChar = Char.ToUpper(hexChar, System.Globalization.CultureInfo.InvariantCulture );
            try
            {
                // Decimal digits parse directly. A letter makes Parse throw and is mapped below;
                // anything else gives -1.
                return Int32.Parse(hexChar.ToString());
            }
            catch
            {
                switch (hexChar)
                {
                    case 'A':
                        return 10;
                    case 'B':
                        return 11;
                    case 'C':
                        return 12;
                    case 'D':
                        return 13;
                    case 'E':
                        return 14;
                    case 'F':
                        return 15;
                    default:
                        return -1;
                }
            }
        }
        #endregion Utility methods for converting a string to a color
    
        #region Designability

        /// <summary>
        /// Specifies whether the DefaultColor should be persisted at design time. This member supports the Infragistics infrastructure and is not intended to be used from your code.
        /// </summary>
        /// <returns>True if the DefaultColor has changed from its default and should be persisted by the designer, false otherwise.</returns>
        public bool ShouldSerializeDefaultColor()
        {
            // Persisted only when it differs from SystemColors.Control, the value every
            // constructor assigns.
            return !this.defaultDisplayColor.Equals(this.DefaultColor);
        }

        /// <summary>
        /// Specifies whether the Color should be persisted at design time. This member supports the Infragistics infrastructure and is not intended to be used from your code.
        /// </summary>
        /// <returns>True if the Color has changed from its default and should be persisted by the designer, false otherwise.</returns>
        public bool ShouldSerializeColor()
        {
            // Reads Color, which reads Value, so this depends on edit mode like those members.
            return !this.defaultDisplayColor.Equals(this.Color );
        }
        
        /// <summary>
        /// Resets the DefaultColor to its default value. This member supports the Infragistics infrastructure and is not intended to be used from your code.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetDefaultColor()
        {
            this.DefaultColor = this.defaultDisplayColor;
        }
        
        /// <summary>
        /// Resets the Color to its default value. This member supports the Infragistics infrastructure and is not intended to be used from your code.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetColor()
        {
            this.Color = this.defaultDisplayColor;

			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements();
        }
        #endregion //Designability

        /// <summary>
        /// Creates a clone of the editor.
        /// </summary>
        /// <param name="defaultOwner">The default owner for the new editor.</param>
        /// <returns>The new instance of the editor.</returns>
        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
        {
            ColorPickerEditor newEditor = new ColorPickerEditor(defaultOwner);

            // Copies settings only; the clone builds its own picker lazily on first use.
            newEditor.InitializeFrom(this);

            return newEditor;
        }

        /// <summary>
        /// Initializes this editor instance from the specified source.
        /// </summary>
        /// <param name="source">The source to initialize from</param>
        protected override void InitializeFrom(EmbeddableEditorBase source)
        {
            base.InitializeFrom (source);

            ColorPickerEditor sourceEditor = source as ColorPickerEditor;

            if (sourceEditor == null)
                return;
            // This override copies only DefaultColor and AllowEmpty.
            defaultColor = sourceEditor.defaultColor;
            allowEmpty = sourceEditor.allowEmpty;
        }

        #region GetWidthOfValue

		/// <summary>
		/// Called to get the size of the element, including the space taken by the color box.
		/// </summary>
        /// <param name="owner">Owner of the editor</param>
        /// <param name="ownerContext">Context with which the editor is associated</param>
        /// <param name="valueOnly">Determines if the size should just be the size of the value or included element</param>
        /// <param name="full">Determines whether the retrieved size should allow for multiline text if the style allows and multiline text exists.</param>
        /// <param name="includeBorders">True to include borders in the returned size.</param>
		/// <param name="maxTextWidth">Maximum allowed width of text area. The returned size is never beyond the MaxTextWidth limit</param>
        /// <returns>The proper size for the editor including the color box</returns>
        public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders, int maxTextWidth)
        {
            Size size = Size.Empty;

            size = base.GetSize(owner, ownerContext, valueOnly, full, includeBorders, maxTextWidth);

            // Reserves room for the color swatch beside the text. For example, a base width of 80
            // becomes 102.
            size.Width += ColorPickerEditor.colorBoxWidth;
            
            return size;
        }
        #endregion //GetWidthOfValue

		#region GetTextSizeOfValue

		/// <summary>
		/// Returns the text size.
		/// </summary>
		/// <param name="owner">The owner of the context</param>
		/// <param name="ownerContext">The context which is associated with this editor</param>
		/// <param name="allowMultiline">If true, editors that can be multiline; such text boxes, should be considered as multiline and so the width should be calculated accordingly</param>
		/// <param name="maxWidth">Maximum allowed width of text area. The returned size is never beyond the MaxTextWidth limit</param>
        /// <returns>The size of the displayed text</returns>
		protected override Size GetTextSizeOfValue(EmbeddableEditorOwnerBase owner, object ownerContext, bool allowMultiline, int maxWidth)
		{
			if (owner == null)
				return Size.Empty;

			Size returnSize;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			owner.ResolveAppearance(ownerContext, ref appData, ref flags, EmbeddableEditorArea.Text);
			Font aFont = null;
			Font fontToUse = owner.GetControl(ownerContext).Font;
			// A font is created only when the appearance supplies font data. That font is disposed
			// after measuring, while the control's own font is never disposed.
			if ( appData.HasFontData )
			{
				aFont = appData.CreateFont(fontToUse);
				if ( aFont != null )
					fontToUse = aFont;
			}

			Graphics graphics = DrawUtility.GetCachedGraphics( owner.GetControl(ownerContext) );

			String displayText = string.Empty;
			// The current edit text is measured only when this editor is editing this very owner
			// and context and is no longer entering edit mode. Otherwise the stored value is
			// measured.
			bool isThisEditing = (this.IsInEditMode == true && this.IsEnteringEditMode == false && ElementBeingEdited.Owner == owner && ElementBeingEdited.OwnerContext == ownerContext);

			if (isThisEditing)
				displayText = this.CurrentEditText;
			else
			{
				object value = owner.GetValue(ownerContext);

				if (value == null)
					owner.GetNullText(ownerContext, out displayText );
				else if (value is System.Drawing.Color)
				{
					try
					{
						displayText = Infragistics.Win.EmbeddableColorPickerUIElement.GetColorName((System.Drawing.Color)value);
					}
					catch{}
				}
				else
					displayText = this.DataValueToText(value, owner, ownerContext, true);
			}
            returnSize = Size.Ceiling( graphics.MeasureString( displayText, fontToUse) );
			// A maxWidth of zero or less means no limit.
			if (maxWidth > 0)
				returnSize.Width = System.Math.Min(maxWidth, returnSize.Width);

			if (aFont != null)
				aFont.Dispose();

			// The cached Graphics is released after measuring; it must not be kept.
			DrawUtility.ReleaseCachedGraphics(graphics);
						
			return returnSize;
		}
		#endregion //GetTextSizeOfValue	

		#region OnAfterEnterEditMode
		/// <summary>
		/// Invoked after enterring edit mode
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			try
			{
                if (this.ElementBeingEdited == null)
					return;

				object value = this.ElementBeingEdited.Owner.GetValue(this.ElementBeingEdited.OwnerContext);

				// A Color value is applied directly. A string is applied only if the local parser
				// reads it; otherwise the editor keeps whatever value it had.
				if (value is System.Drawing.Color)
					this.Color = (System.Drawing.Color)value;
				else if (value is string)
				{
					Color returnVal;
					if ( GetColorFromString( value as string, out returnVal) )
						this.Color = returnVal;
				}
				else
					this.Value = value;
			}
			finally
			{
				// The base handler runs even when the value could not be applied or an early
				// return was taken.
				base.OnAfterEnterEditMode();
			}
		}
		#endregion //OnAfterEnterEditMode
		
		/// <summary>
		/// Parses a string assumed to be in the format "Color [A=a, R=r, G=g, B=b]" or "Color [Name]"
		/// and returns the color.  This function returns true on success or false if the color
		/// could not be parsed, which may happen if the text format was incorrect.
		/// Caller may then try to perform ConvertFromString().
		/// </summary>
		/// <param name="stringVal"></param>
		/// <param name="color"></param>
		/// <returns></returns>
        internal static bool GetColorFromString( string stringVal, out Color color )
        {
            
            color = Color.Empty;

            // The component form is detected by "R=", and each of A=, R=, G= and B= must then be
            // present or parsing fails. InStr compares as text, so "r=" matches as well.
            if (Microsoft.VisualBasic.Strings.InStr(stringVal, "R=", Microsoft.VisualBasic.CompareMethod.Text) > 0)
            {
                int a = 0;
                int r = 0;
                int g = 0;
                int b = 0;

				// positions are one-based, zero means not found
				int position = 0;
				int end = 0;
				string value = String.Empty;
				
				// Find A=
				position = Microsoft.VisualBasic.Strings.InStr(stringVal, "A=", Microsoft.VisualBasic.CompareMethod.Text);
				if (position == 0)
					return false;

				// A component ends at the next comma or, for the last one, at "]". Both searches
				// start from the component's own position.
				end = Microsoft.VisualBasic.Strings.InStr(position, stringVal, ",", Microsoft.VisualBasic.CompareMethod.Text);
				if (end == 0)
				{
					end = Microsoft.VisualBasic.Strings.InStr(position, stringVal, "]", Microsoft.VisualBasic.CompareMethod.Text);
					if (end == 0)
						return false;
				}
				
				// Converts the one-based positions to a zero-based substring. In "Color [A=255,
				// R=1, G=2, B=3]", "A=" is at 8 and the comma at 13, giving Substring(9, 3), which
				// is "255".
				value = stringVal.Substring(position + 1, end - position - 2);
				if (!int.TryParse(value, out a))
					return false;

				// Find R=
				position = Microsoft.VisualBasic.Strings.InStr(stringVal, "R=", Microsoft.VisualBasic.CompareMethod.Text);
				if (position == 0)
					return false;

				end = Microsoft.VisualBasic.Strings.InStr(position, stringVal, ",", Microsoft.VisualBasic.CompareMethod.Text);
				if (end == 0)
				{
					end = Microsoft.VisualBasic.Strings.InStr(position, stringVal, "]", Microsoft.VisualBasic.CompareMethod.Text);
					if (end == 0)
						return false;
				}
				
				value = stringVal.Substring(position + 1, end - position - 2);
				if (!int.TryParse(value, out r))
					return false;

				// Find G=
				position = Microsoft.VisualBasic.Strings.InStr(stringVal, "G=", Microsoft.VisualBasic.CompareMethod.Text);
				if (position == 0)
					return false;

				end = Microsoft.VisualBasic.Strings.InStr(position, stringVal, ",", Microsoft.VisualBasic.CompareMethod.Text);
				if (end == 0)
				{
					end = Microsoft.VisualBasic.Strings.InStr(position, stringVal, "]", Microsoft.VisualBasic.CompareMethod.Text);
					if (end == 0)
						return false;
				}
				
				value = stringVal.Substring(position + 1, end - position - 2);
				if (!int.TryParse(value, out g))
					return false;

				// Find B=
				position = Microsoft.VisualBasic.Strings.InStr(stringVal, "B=", Microsoft.VisualBasic.CompareMethod.Text);
				if (position == 0)
					return false;

				end = Microsoft.VisualBasic.Strings.InStr(position, stringVal, ",", Microsoft.VisualBasic.CompareMethod.Text);
				if (end == 0)
				{
					end = Microsoft.VisualBasic.Strings.InStr(position, stringVal, "]", Microsoft.VisualBasic.CompareMethod.Text);
					if (end == 0)
						return false;
				}
				
				value = stringVal.Substring(position + 1, end - position - 2);
				if (!int.TryParse(value, out b))
					return false;

				// a component outside 0 to 255 cannot be read either
				if (a < 0 || a > 255 || r < 0 || r > 255 || g < 0 || g > 255 || b < 0 || b > 255)
					return false;

				// Construct the color
				color = Color.FromArgb(a, r, g, b);
                return true;
            }
            else if ( 1 == Microsoft.VisualBasic.Strings.InStr( stringVal, "Color [", Microsoft.VisualBasic.CompareMethod.Text ) )
            {
                stringVal = stringVal.Replace( "Color [", string.Empty );
                stringVal = stringVal.Replace( "]", string.Empty );
                color = Color.FromName( stringVal );

                // If the fromname fails, then handle that.
                //
                if (color.A == 0 && color.B == 0 && color.R == 0 && color.G == 0)
                {
                    color = Color.Empty;
                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
