namespace Infragistics.Win.UltraWinEditors
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Collections;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// An EditorButtonBase object that displays a dropdown.
    /// </summary>
    public class DropDownEditorButton : DropDownEditorButtonBase
    {
        /// <summary>
        /// Shared by every instance. It maps each control that is currently dropped down to the
        /// button that dropped it. It is created on first use through DropDownList, so FromControl
        /// can skip the lookup while it is still null.
        /// </summary>
        private static System.Collections.Hashtable dropDownTable = null;

		private System.Windows.Forms.Control control;
		/// <summary>
		/// Becomes true only after DropDownManager confirms the drop down. CloseUp and the
		/// OnCloseUp callback clear it again, and the Control setter refuses to change while it is
		/// true.
		/// </summary>
		bool isDroppedDown = false;

        #region Constructor

        /// <summary>
		/// Initializes a new <see cref="DropDownEditorButton"/>.
		/// </summary>
        /// <remarks>
        /// <para class="body">An instance of this class can be added to an editor's <see cref="EmbeddableEditorButtonBase.ButtonsLeft"/> or <see cref="EmbeddableEditorButtonBase.ButtonsRight"/> collection.
        /// Once associated with a <see cref="Infragistics.Win.UltraWinEditors.UltraTextEditor"/>, they can be displayed next to the editing area of the control by setting the <see cref="EmbeddableEditorBase.SpinButtonDisplayStyle"/> to<b>OnRight</b> or <b>OnLeft</b>.</para>
        /// </remarks>
		public DropDownEditorButton() : base()
		{
		}

        /// <summary>
        /// Initializes a new <see cref="DropDownEditorButton"/>.
        /// </summary>
        /// <param name="key">Key of this button.</param>
        /// <remarks>
        /// <para class="body">An instance of this class can be added to an editor's <see cref="EmbeddableEditorButtonBase.ButtonsLeft"/> or <see cref="EmbeddableEditorButtonBase.ButtonsRight"/> collection.
        /// Once associated with a <see cref="Infragistics.Win.UltraWinEditors.UltraTextEditor"/>, they can be displayed next to the editing area of the control by setting the <see cref="EmbeddableEditorBase.SpinButtonDisplayStyle"/> to<b>OnRight</b> or <b>OnLeft</b>.</para>
        /// </remarks>
        public DropDownEditorButton(string key)
            : base(key)
        {
        }
		#endregion Constructor

		#region Public properties
		/// <summary>
		/// Returns or sets the control to dropdown.
		/// </summary>
        /// <value>Value of type <see cref="System.Windows.Forms.Control"/></value>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButton.Control"/>
		[Description("The control to dropdown.")]
        [Category("Behavior")]
		[DefaultValue(null)]
		public System.Windows.Forms.Control Control
		{
			get
			{
				return this.control;
			}
			set
			{
				// Assigning the same control again does nothing, so it neither hides the control
				// nor raises a property change.
				if ( this.control == value )
					return;

				// OnCloseUp removes the shared table entry by looking up this.control. Swapping
				// the control while dropped down would leave the old control registered, so the
				// change is refused instead.
				if ( this.isDroppedDown )
					throw new InvalidOperationException("The 'Control' property cannot be changed while the control is dropped down.");

				// The field is stored first so that the new control is the one hidden below. The
				// previous control is left in whatever visibility state it had.
				this.control = value;

				// hide the control automatically when it is set, since we'll need 
				// do this to show it properly in any case
				//
				HideControl(this.Control);

				// Listeners are notified only after the new control has been stored and hidden.
				this.NotifyPropChange( EditorButtonPropertyId.Control );
			}
		}

		/// <summary>
		/// <p class="body">Returns a boolean value indicating whether the dropdown associated with this button is currently dropped down.</p>
		/// </summary>
		/// <remarks>
		/// <p class="note">Note: The value of this property indicates intent to make the control visible, not that the control is actually visible since the control may be hidden due to a number of reasons such as its <see cref="System.Windows.Forms.Control.Visible">Visible</see> property being set to false.</p>
		/// </remarks>
		/// <value>True if the dropdown is dropped down, false otherwise</value>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.EditorButtonBase.Action"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButtonBase.DropDown"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButtonBase.CloseUp"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsDroppedDown
		{
			get
			{
				// This reports the intent flag only. A dropped control whose Visible is false
				// still reads as dropped down.
				if ( this.isDroppedDown == false )
					return false;

                return true;
			}
		}
		#endregion //Public properties

		#region Public methods

		#region Clone
		/// <summary>
		/// Clones the current instance of the EmbeddableEditorButton object.
		/// </summary>
		/// <returns>An object with all of the same properties as the EmbeddableEditorButton. The return value needs to be cast to the appropriate object type.</returns>
        /// <remarks>
        /// <para class="body">Clone is an explicit requirement of the <b>ICloneable</b> interface. When called, this method creates a new instance of the button.
        /// This new instance is then initialized with the values of this instance and returned to the caller.</para>
        /// <para class="body">The main difference between this method and the <b><see cref="InitializeFrom"/></b> method is that, when used to create a new instance of the object, the <b>Key</b> property of the new instance is set to Empty string. The <b>InitializeFrom</b> method does not affect the <b>Key</b> property of the instance being modified.</para>
        /// </remarks>
		public override object Clone()
		{
			// Clone uses the parameterless constructor, so the copy's Key stays empty.
			// InitializeFrom then copies everything else.
			DropDownEditorButton button = new DropDownEditorButton( );

			button.InitializeFrom( this );

			return button;
		}
		#endregion //Clone

		#region InitializeFrom

		/// <summary>
        /// Initializes an instance of this class from another instance.
		/// </summary>
        /// <param name="button">Button to initialize from.</param>
        protected internal override void InitializeFrom(EditorButtonBase button)
		{
			base.InitializeFrom( button );

			DropDownEditorButton dropDownButton = button as DropDownEditorButton;

			if ( dropDownButton == null )
				return;

			// The copy shares the same Control instance rather than a copy of it. Writing the
			// field directly bypasses the setter, so the control is not hidden and no change is
			// raised. isDroppedDown is not copied, so a clone always starts closed.
			this.control = dropDownButton.control;
		}
		#endregion //InitializeFrom

		#region CreateInstanceDescriptor
		/// <summary>
		/// Creates a design-time instance descriptor for an object.
		/// </summary>
		/// <param name="context">A design-time context</param>
		/// <returns>An InstanceDescriptor that can be used to persist the value of this object.</returns>
		/// <remarks>The instance descriptor specifies how to invoke the best constructor available for persisting this object.</remarks>
		protected override System.ComponentModel.Design.Serialization.InstanceDescriptor CreateInstanceDescriptor(System.ComponentModel.ITypeDescriptorContext context)
		{
			// if we have the key properly to initialize from then call
			// the other constructor
			//
			Type type = typeof(DropDownEditorButton);
			// A null or empty Key is persisted through the parameterless constructor. The
			// descriptor is marked incomplete (false), so the serializer still writes the
			// remaining properties.
			if ( this.Key != null && this.Key.Length > 0 )
			{
				System.Reflection.ConstructorInfo ci = type.GetConstructor(new Type[] {typeof(string)});
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] {this.Key}, false );
			}
			
			System.Reflection.ConstructorInfo defaultConstructor = type.GetConstructor(new Type[] {});

			return new System.ComponentModel.Design.Serialization.InstanceDescriptor(defaultConstructor, new object[] {}, false );
		}
		#endregion //CreateInstanceDescriptor

		#region CloseUp
		/// <summary>
		/// Closes the dropdown (if it is displayed).
		/// </summary>
		/// <seealso cref="DropDown"/>
		/// <seealso cref="IsDroppedDown"/>
		public override void CloseUp()
		{
			// exit if the drop down is not already dropped
			if (!isDroppedDown)
				return;

			// mark it as closed
			this.isDroppedDown = false;

			// close down the drop down if we have an editor control
            if ( this.Editor != null )
            {
				// Always drop down the control that is actually in edit mode
                EmbeddableUIElementBase mainElem = this.Editor.ElementBeingEdited;

                // The flag has already been cleared at this point. When no element is being
                // edited, the method returns without asking DropDownManager to close anything.
                if (null != mainElem)
                {
                    // The owner control is resolved the same way as in DropDown, so the close
                    // request goes to the control that opened the dropdown.
                    Control ownerControl = mainElem.Owner.GetControl( mainElem.OwnerContext );
				
                    // close the dropdown
                    DropDownManager.CloseDropDown( ownerControl );
                }
            }
		}
		#endregion //CloseUp

		#region DropDown
		/// <summary>
		/// Displays the dropdown control associated with this button.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note: The owning editor must be in edit mode.</p>
		/// </remarks>
		/// <seealso cref="CloseUp"/>
		/// <seealso cref="IsDroppedDown"/>
		/// <exception cref="InvalidOperationException">The owning editor is not in edit mode.</exception>
		public override void DropDown()
		{
			// just return if it is already dropped down
			if ( this.isDroppedDown )
				return;

			// just return if we don't have an editor
			if ( this.Editor == null || this.Control == null )
				return;

			// throw if the editor isn't in edit mode
			//
			if ( this.Editor.IsInEditMode == false )
				throw new InvalidOperationException("The associated editor must be in edit mode to be dropped down.");

			// Always drop down the control that is actually in edit mode
			EmbeddableUIElementBase mainElem = this.Editor.ElementBeingEdited;
			// When the editor is in edit mode but has no element being edited, nothing happens and
			// no exception is thrown.
			if ( mainElem != null )
			{
				// get the owning control
				Control ownerControl = mainElem.Owner.GetControl( mainElem.OwnerContext );

                // exit if the owning control is not available
                if(ownerControl == null || ownerControl.IsDisposed || ownerControl.Disposing)
                    return;

                // The element rectangle is in the owner control's client coordinates. It is
                // converted to screen coordinates next, because the dropdown is positioned on
                // screen.
                Rectangle rect = mainElem.Rect;

				Rectangle screenRect = ownerControl.RectangleToScreen(rect);

				bool rightDropDown;

				// With Default, the dropdown is right aligned when the button sits in
				// ButtonsRight. It is also right aligned when the editor is not an
				// EmbeddableEditorButtonBase at all.
				switch ( this.RightAlignDropDown )
				{
					case DefaultableBoolean.False:
						rightDropDown = false;
						break;

					case DefaultableBoolean.True:
						rightDropDown = true;
						break;

					default:
						EmbeddableEditorButtonBase editorButton = this.Editor as EmbeddableEditorButtonBase;
						rightDropDown = editorButton == null || editorButton.ButtonsRight.Contains( this );
						break;
				}

				Point location;

				// The anchor is the element's bottom corner on the chosen side. For a screen rect
				// at (100,200) sized 150x20, the right anchor is (250,220) and the left anchor is
				// (100,220).
				if ( rightDropDown )
					location = new Point( screenRect.Right, screenRect.Bottom );
				else
					location = new Point( screenRect.Left, screenRect.Bottom );

				BeforeEditorButtonDropDownEventArgs beforedropDownArgs = 
					new BeforeEditorButtonDropDownEventArgs(this, mainElem.Owner, mainElem.OwnerContext,  location ) ;

				// Handlers may cancel the drop down or move it. The dropdown later uses the
				// Location taken back from these args, not the local location.
				this.OnBeforeDropDown( beforedropDownArgs );

				// exit if the event was cancelled
				if ( beforedropDownArgs.Cancel )
					return;

				// check whether the hosting editor is still in edit mode or the editor being edited is not the parent editor,
				// after firing the BeforeDropDown event
				if ( this.Editor == null || this.Editor.ElementBeingEdited != mainElem	)
					return;

				// This is reached only if, after BeforeDropDown, the editor is still set and still
				// editing the same element. The element rectangle on screen is passed along with
				// the control's current Size, and OnCloseUp is the close callback.
				DropDownManager.DropDown( ownerControl,
										  this.Control,
                                          null,
										  new EventHandler( this.OnCloseUp ),
										  screenRect,
										  this.Control.Size,
										  beforedropDownArgs.Location,
										  rightDropDown,
										  true,
										  true,
										  true,
										  DropDownPosition.BelowExclusionRect ); 

				// The flag is taken from DropDownManager's actual state rather than assumed from
				// the call. If nothing dropped down, the button stays closed and is not
				// registered.
				this.isDroppedDown =  this.Control != null && DropDownManager.IsDroppedDown( ownerControl );

                if ( this.isDroppedDown )
				{
					// The button is registered before focus moves, so FromControl can already find
					// it from focus handlers. Hashtable.Add throws on a duplicate key, so one
					// control can be registered by only one button at a time.
					DropDownEditorButton.AddToDropDownList( this, this.control );
					this.Control.Focus();
				}
			}
		}
        #endregion //DropDown

        #region AddToDropDownList

        private static void AddToDropDownList( DropDownEditorButton button, System.Windows.Forms.Control droppedDownControl )
		{
            DropDownList.Add( droppedDownControl, button );
        }
	
		#endregion //AddToDropDownList		

        #region OnCloseUp

        /// <summary>
        /// The flag is cleared and the button unregistered before AfterCloseUp is raised. Handlers
        /// therefore see the button closed, and FromControl no longer returns it.
        /// </summary>
        private void OnCloseUp(object sender, System.EventArgs e)
		{
			isDroppedDown = false;

            RemoveFromDropDownList( this, this.control );

			EmbeddableUIElementBase mainElem = null;
			// If the editor has left edit mode, AfterCloseUp receives a null owner and a null
			// owner context.
			if ( this.Editor != null && this.Editor.IsInEditMode )
				mainElem = this.Editor.ElementBeingEdited;

			// fire the after closeup event
			this.OnAfterCloseUp( new EditorButtonEventArgs(this, 
				mainElem != null ? mainElem.Owner : null, 
				mainElem != null ? mainElem.OwnerContext : null) );
		}
        #endregion // OnCloseUp

        #region RemoveFromDropDownList

        /// <summary>
        /// Entries are removed by control key only. Hashtable.Remove ignores a key that is not
        /// present.
        /// </summary>
        private static void RemoveFromDropDownList( DropDownEditorButton button, System.Windows.Forms.Control droppedDownControl )
		{
            DropDownList.Remove( droppedDownControl );
		}
        #endregion //RemoveFromDropDownList		
  
		#region DropDownList

        /// <summary>
        /// Created lazily with a small initial capacity, since only a few dropdowns are expected to
        /// be open at once.
        /// </summary>
        private static System.Collections.Hashtable DropDownList
		{
			get
			{
                if ( dropDownTable == null )
                    dropDownTable = new System.Collections.Hashtable( 4 );

                return dropDownTable;
            }
		}
		#endregion //DropDownList

        #region FromControl

        /// <summary>
		/// Returns the DropDownEditorButton object associated with the specified control or null.
		/// </summary>
		/// <param name="control">Control that is associated with a dropdown</param>
		/// <returns>DropDownEditorButton object associated with the specified control or null</returns>
		public static DropDownEditorButton FromControl( System.Windows.Forms.Control control )
		{
            // The field is checked directly so that a lookup never creates the table.
            if ( dropDownTable != null && DropDownList.Count > 0 )
            {
                System.Collections.ICollection keys = dropDownTable.Keys;
				foreach( System.Windows.Forms.Control c in keys )
				{
					// This matches the control itself or a control that DropDownManager reports as
					// its child, so focus inside the dropdown still maps back to its button. The
					// first match in hashtable order wins.
					if ( control == c 
						|| DropDownManager.IsChildControl(c,control))
					{
                        return DropDownList[c] as DropDownEditorButton;
                    }
                }
			}

			return null;
		}
        #endregion //FromControl

        #region HideControl

        /// <summary>
        /// Visible is set through its TypeDescriptor property when one exists, so any
        /// component-model replacement of Visible receives the change. Otherwise the control's own
        /// property is set directly. A null control is ignored.
        /// </summary>
        private static void HideControl(System.Windows.Forms.Control control)
		{
			if ( control != null )
			{
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties( control );

				PropertyDescriptor pd = props == null ? null : props["Visible"];

				if ( pd != null )
					pd.SetValue( control, false );
				else
					control.Visible = false;
			}
		}
		#endregion //HideControl

		#endregion //Public methods
	}
}
