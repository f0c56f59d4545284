namespace Infragistics.Win.UltraWinEditors
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;

    /// <summary>
    /// Base class for editor buttons that can be dropped down.
    /// </summary>
    public abstract class DropDownEditorButtonBase : EditorButton
    {
        #region Private members

        /// <summary>
        /// This field is never initialized. It holds the enum's zero value until it is set or
        /// copied by InitializeFrom.
        /// </summary>
        private DefaultableBoolean rightAlignDropDown;

        #endregion // Private members

        #region Public Properties

        #region IsDroppedDown

        /// <summary>
        /// Gets a boolean value indicating whether the dropdown associated with this button is currently dropped down.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>The value of this property indicates intent to make the control visible, not that the control is actually visible since the control may be hidden due to a number of reasons such as its visibility to false.</para>
        /// </remarks>
        /// <value>True if the dropdown is dropped down, false otherwise</value>
        /// <seealso cref="DropDown"/>
        /// <seealso cref="CloseUp"/>
        /// <seealso cref="EditorButtonBase.Action"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract bool IsDroppedDown
        {
            // Implementations report the intent to show the dropdown, not whether the dropdown is
            // actually visible.
            get;
        }

        #endregion // IsDroppedDown

        #region RightAlignDropDown

        /// <summary>
        /// Determines whether the dropdown is aligned to the right edge of the editor.
        /// </summary>
        /// <remarks>
        /// <para class="body">If this property is set to Default, then the <see cref="EmbeddableEditorButtonBase.ButtonsRight"/> collection is checked to see if this button is in the collection. If it is, then the dropdown is aligned to the right edge of the editor, if not, it is aligned to the left edge of the editor.</para>
        /// </remarks>
        /// <value>Value of type <see cref="Infragistics.Win.DefaultableBoolean"/>.</value>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButtonBase.RightAlignDropDown"/>
        [Description("Determines whether the dropdown is aligned to the right edge of the editor")]
        [DefaultValue(DefaultableBoolean.Default)]
        [Category("Appearance")]
        public DefaultableBoolean RightAlignDropDown
        {
            get
            {
                return this.rightAlignDropDown;
            }
            set
            {
                // The equality check runs before validation. Re-setting the current value
                // therefore never throws and never raises a property change.
                if (value == this.rightAlignDropDown)
                    return;

                // Integers cast to DefaultableBoolean that are not declared members are rejected
                // here.
                if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));
                }

                this.rightAlignDropDown = value;
                // Listeners are notified only after the value has been validated and stored.
                this.NotifyPropChange(EditorButtonPropertyId.RightAlignDropDown);
            }
        }

        #endregion // RightAlignDropDown

        #endregion // Public Properties

        #region Constructor

        /// <summary>
        /// Creates a new instance of the DropDownEditorButtonBase class.
        /// </summary>
        /// <remarks>
        /// <para class="body">An instance of this class can be added to an editor's <see cref="EmbeddableEditorButtonBase.ButtonsLeft"/> or <see cref="EmbeddableEditorButtonBase.ButtonsRight"/> collection.
        /// Once associated with a <see cref="Infragistics.Win.UltraWinEditors.UltraTextEditor"/>, they can be displayed next to the editing area of the control by setting the <see cref="EmbeddableEditorBase.SpinButtonDisplayStyle"/> to<b>OnRight</b> or <b>OnLeft</b>.</para>
        /// </remarks>
        protected DropDownEditorButtonBase()
            : base()
        {
        }

        /// <summary>
        /// Creates a new instance of the DropDownEditorButtonBase class.
        /// </summary>
        /// <param name="key">Key of this button.</param>
        /// <remarks>
        /// <para class="body">An instance of this class can be added to an editor's <see cref="EmbeddableEditorButtonBase.ButtonsLeft"/> or <see cref="EmbeddableEditorButtonBase.ButtonsRight"/> collection.
        /// Once associated with a <see cref="Infragistics.Win.UltraWinEditors.UltraTextEditor"/>, they can be displayed next to the editing area of the control by setting the <see cref="EmbeddableEditorBase.SpinButtonDisplayStyle"/> to<b>OnRight</b> or <b>OnLeft</b>.</para>
        /// </remarks>
        protected DropDownEditorButtonBase(string key)
            : base(key)
        {
        }

        #endregion // Constructor

        #region Method overrides

        #region Clone

        /// <summary>
        /// Creates a new instance of the button with its property values intialized to match this instance.
        /// </summary>
        /// <returns>A new instance of the object with its property values intialized to match this instance.</returns>
        /// <remarks>
        /// <para class="body">Clone is an explicit requirement of the <b>ICloneable</b> interface. When called, this method creates a new instance of the button.
        /// This new instance is then initialized with the values of this instance and returned to the caller.</para>
        /// <para class="body">The main difference between this method and the <b><see cref="InitializeFrom"/></b> method is that, when used to create a new instance of the object, the <b>Key</b> property of the new instance is set to Empty string. The <b>InitializeFrom</b> method does not affect the <b>Key</b> property of the instance being modified.</para>
        /// </remarks>
        public abstract override object Clone();

        #endregion // Clone

        #region CreateInstanceDescriptor

        /// <summary>
        /// Creates a design-time instance descriptor for an object.
        /// </summary>
        /// <param name="context">A design-time context</param>
        /// <returns>An InstanceDescriptor that can be used to persist the value of this object.</returns>
        /// <remarks>The instance descriptor specifies how to invoke the best constructor available for persisting this object.</remarks>
        protected abstract override InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context);

        #endregion // CreateInstanceDescriptor

        #endregion // Method overrides

        #region Methods

        #region CloseUp

        /// <summary>
        /// Closes the dropdown (if it is displayed).
        /// </summary>
        /// <seealso cref="DropDown"/>
        /// <seealso cref="IsDroppedDown"/>
        public abstract void CloseUp();

        #endregion // CloseUp

        #region DropDown

        /// <summary>
        /// Displays the dropdown associated with this button.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>The owning editor must be in edit mode.</para>
        /// </remarks>
        /// <seealso cref="CloseUp"/>
        /// <seealso cref="IsDroppedDown"/>
        /// <exception cref="System.InvalidOperationException">The owning editor is not in edit mode.</exception>
        public abstract void DropDown();

        #endregion // DropDown

        #endregion // Methods

        #region Events

        #region AfterCloseUp

        /// <summary>
        /// Holds the AfterCloseUp invocation list. It stays null while no handler is attached.
        /// </summary>
        private EditorButtonEventHandler afterCloseUpDelegate;
        /// <summary>
        /// Occurs when the dropdown associated with the button is closed.
        /// </summary>
        /// <remarks>
        /// <p class="body">In some cases, the <see cref="BeforeEditorButtonDropDownEventArgs.Cancel"/> property might fail if the dropdown is displayed as a modal window (for example, a messagebox is displayed as a dropdown).</p>
        /// </remarks>
        /// <seealso cref="DropDown"/>
        /// <seealso cref="CloseUp"/>
        ///<seealso cref="IsDroppedDown"/>
        public event EditorButtonEventHandler AfterCloseUp
        {
            // Combining with a null delegate yields the added handler, so both branches end in the
            // same list.
            add
            {
                if (null == this.afterCloseUpDelegate)
                {
                    this.afterCloseUpDelegate = value;
                }
                else
                {
                    this.afterCloseUpDelegate += value;
                }
            }
            // Removing the last handler leaves the field null. OnAfterCloseUp then raises nothing.
            remove
            {
                if (null != this.afterCloseUpDelegate)
                {
                    this.afterCloseUpDelegate -= value;
                }
            }
        }

        /// <summary>
        /// Fires the <see cref="AfterCloseUp"/> event.
        /// </summary>
        /// <param name="e">An EditorButtonEventArgs that contains the event data.</param>
        protected virtual void OnAfterCloseUp(EditorButtonEventArgs e)
        {
            // Handlers run synchronously on the calling thread. An exception thrown in a handler
            // propagates to the code that closed the dropdown.
            if (this.afterCloseUpDelegate != null)
                this.afterCloseUpDelegate(this, e);
        }

        #endregion // AfterCloseUp

        #region BeforeDropDown

        /// <summary>
        /// Holds the BeforeDropDown invocation list. It stays null while no handler is attached.
        /// </summary>
        private BeforeEditorButtonDropDownEventHandler beforeDropDownDelegate;

        /// <summary>
        /// Occurs before the dropdown associated with the button is displayed.
        /// </summary>
        /// <remarks>
        /// <p class="body"> Use this event to cancel the dropdown event (by setting <see cref="Infragistics.Win.BeforeEditorButtonDropDownEventArgs.Cancel"/> to<b>True</b>) or to determine where the dropdown should be displayed on the screen.</p>
        /// </remarks>
        /// <seealso cref="DropDown"/>
        /// <seealso cref="CloseUp"/>
        ///<seealso cref="IsDroppedDown"/>
        public event BeforeEditorButtonDropDownEventHandler BeforeDropDown
        {
            // Same pattern as AfterCloseUp: the first handler is stored as is, and later handlers
            // are combined into it.
            add
            {
                if (null == this.beforeDropDownDelegate)
                {
                    this.beforeDropDownDelegate = value;
                }
                else
                {
                    this.beforeDropDownDelegate += value;
                }
            }
            // Removing a handler that is not in the list leaves the list unchanged.
            remove
            {
                if (null != this.beforeDropDownDelegate)
                {
                    this.beforeDropDownDelegate -= value;
                }
            }
        }
        /// <summary>
        /// Fires the <see cref="BeforeDropDown"/> event.
        /// </summary>
        /// <param name="e">An EditorButtonDropDownEventArgs that contains the event data.</param>
        protected virtual void OnBeforeDropDown(BeforeEditorButtonDropDownEventArgs e)
        {
            // Handlers run synchronously. DropDown reads Cancel and Location back from the same
            // args object after this returns.
            if (this.beforeDropDownDelegate != null)
                this.beforeDropDownDelegate(this, e);
        }

        #endregion // BeforeDropDown

        #endregion // Events

        #region Protected & Internal Overrides

        #region InitializeFrom

        /// <summary>
        /// Initializes an instance of this class from another instance.
        /// </summary>
        /// <param name="button">Source button.</param>
        protected internal override void InitializeFrom(EditorButtonBase button)
        {
            // The base state is copied first. A source that is not a DropDownEditorButtonBase
            // leaves RightAlignDropDown unchanged.
            base.InitializeFrom(button);
            DropDownEditorButtonBase dropDownButton = button as DropDownEditorButtonBase;
            if (dropDownButton == null)
            {
                return;
            }

            // The field is written directly, so the value is neither validated nor announced with
            // a property change.
            this.rightAlignDropDown = dropDownButton.rightAlignDropDown;
        }

        #endregion // InitializeFrom

        #region CalculatePreferredSize

        /// <summary>
        /// Returns the preferred size of the dropdown (this size does not include the up/down arrow element next to the dropdown).
        /// </summary>
        /// <param name="buttonInfo">The EditorButtonInfo off which to base the calculations.</param>
        /// <returns>The preferred size of the button.</returns>
        protected override Size CalculatePreferredSize(EditorButtonInfo buttonInfo)
        {
            // The base size is computed first, and only the width is adjusted afterwards.
            Size size = base.CalculatePreferredSize(buttonInfo);
			// Tweak the width if the button has text or an image 
			// in order to make button appear more 'natural'
			//
			if ( this.HasText ||
				  this.HasImage )
				size.Width += 10;

            // A button with text or an image is 10 pixels wider than the base size. For example, a
            // base of 20x18 becomes 30x18, while a plain arrow keeps the base size.
            return size;
        }

        #endregion // CalculatePreferredSize

        #endregion // Protected & Internal Overrides
    }
}
