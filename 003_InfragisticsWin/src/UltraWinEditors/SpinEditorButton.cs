namespace Infragistics.Win.UltraWinEditors
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.ComponentModel.Design.Serialization;
	using Infragistics.Shared;

    /// <summary>
    /// An EditorButtonBase object that displays spin buttons.
    /// </summary>
    /// <remarks>
    /// <para class="body">An instance of this class can be added to an editor's <see cref="EmbeddableEditorButtonBase.ButtonsLeft"/> or <see cref="EmbeddableEditorButtonBase.ButtonsRight"/> collection.
    /// Once associated with a <see cref="Infragistics.Win.UltraWinEditors.UltraTextEditor"/>, they can be displayed next to the editing area of the control by setting the <see cref="EmbeddableEditorBase.SpinButtonDisplayStyle"/> to <b>OnRight</b> or <b>OnLeft</b>.</para>
    /// </remarks>
	public class SpinEditorButton : EditorButtonBase
	{
		/// <summary>
		/// Holds the SpinButtonClick invocation list. It stays null while no handler is attached.
		/// </summary>
		private SpinButtonClickEventHandler spinButtonClickDelegate;

		/// <summary>
		/// initialDelay and interval have no public setters here. They reach a UI element only when
		/// CreateUIElement builds a new one, and InitializeFrom copies them.
		/// </summary>
		private const int InitialDelayDefault				= 250;
		private const int IntervalDefault					= 100;
		/// <summary>
		/// All six CanSpin flags start from this value, which matches their DefaultValue(true)
		/// attributes.
		/// </summary>
		private const bool CanSpinDefault					= true;
		/// <summary>
		/// These constants are also used in the DefaultValue attributes below, which keeps the
		/// initial field values and the designer defaults in step.
		/// </summary>
		private const Orientation OrientationDefault		= Orientation.Vertical;
		private const SpinButtonTypes SpinButtonTypeDefault	= SpinButtonTypes.NextOrPreviousItem;

		private int initialDelay							= InitialDelayDefault;
		private int interval								= IntervalDefault;

		private bool canSpinNextItem						= CanSpinDefault;
		private bool canSpinPreviousItem					= CanSpinDefault;

		private bool canSpinNextPage						= CanSpinDefault;
		private bool canSpinPreviousPage					= CanSpinDefault;
		
		private bool canSpinFirst							= CanSpinDefault;
		private bool canSpinLast							= CanSpinDefault;

		private Orientation orientation						= OrientationDefault;
		private SpinButtonTypes spinButtonType				= SpinButtonTypeDefault;
		/// <summary>
		/// Starts at Default, matching the DefaultValue attribute on ButtonStyle.
		/// </summary>
		private UIElementButtonStyle buttonStyle			= UIElementButtonStyle.Default;


		/// <summary>
		/// Initializes a new <see cref="SpinEditorButton"/>.
		/// </summary>
        /// <remarks>
        /// <para class="body">An instance of this class can be added to an editor's <see cref="EmbeddableEditorButtonBase.ButtonsLeft"/> or <see cref="EmbeddableEditorButtonBase.ButtonsRight"/> collection.
        /// Once associated with a <see cref="Infragistics.Win.UltraWinEditors.UltraTextEditor"/>, they can be displayed next to the editing area of the control by setting the <see cref="EmbeddableEditorBase.SpinButtonDisplayStyle"/> to<b>OnRight</b> or <b>OnLeft</b>.</para>
        /// </remarks>
		public SpinEditorButton() : base()
		{
		}

        /// <summary>
        /// Initializes a new <see cref="SpinEditorButton"/>.
        /// </summary>
        /// <param name="key">Key of this button.</param>
        /// <remarks>
        /// <para class="body">An instance of this class can be added to an editor's <see cref="EmbeddableEditorButtonBase.ButtonsLeft"/> or <see cref="EmbeddableEditorButtonBase.ButtonsRight"/> collection.
        /// Once associated with a <see cref="Infragistics.Win.UltraWinEditors.UltraTextEditor"/>, they can be displayed next to the editing area of the control by setting the <see cref="EmbeddableEditorBase.SpinButtonDisplayStyle"/> to<b>OnRight</b> or <b>OnLeft</b>.</para>
        /// </remarks>
        public SpinEditorButton( string key )
            : base( key )
        {
        }

		#region Public properties

		#region CanSpinNextItem

		/// <summary>
		/// Determines whether the 'NextItem' spin button is enabled.
		/// </summary>
		/// <value>Value of type <see cref="System.Boolean"/>.</value>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.CanSpinNextItem"/>
		[Category("Behavior")]
        [DefaultValue(true)]
		[Description("Determines whether the 'NextItem' spin button is enabled")]
		public bool CanSpinNextItem
		{
			get
			{
				return this.canSpinNextItem;
			}
			set
			{
				// Each CanSpin setter raises its own property id, and only when the value actually
				// changes.
				if ( this.canSpinNextItem != value )
				{
					this.canSpinNextItem = value;

					this.NotifyPropChange(EditorButtonPropertyId.CanSpinNextItem);
				}
			}
		}
		#endregion // CanSpinNextItem

		#region CanSpinPreviousItem

		/// <summary>
		/// Determines whether the 'PreviousItem' spin button is enabled.
		/// </summary>
		/// <value>Value of type <see cref="System.Boolean"/>.</value>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.CanSpinPreviousItem"/>
		[Description("Determines whether the 'PreviousItem' spin button is enabled")]
        [DefaultValue(true)]
		[Category("Behavior")]
		public bool CanSpinPreviousItem
		{
			get
			{
				return this.canSpinPreviousItem;
			}
			set
			{
				if ( this.canSpinPreviousItem != value )
				{
					this.canSpinPreviousItem = value;

					this.NotifyPropChange(EditorButtonPropertyId.CanSpinPreviousItem);
				}
			}
		}
		#endregion // CanSpinPreviousItem

		#region CanSpinNextPage

		/// <summary>
		/// Determines whether the 'NextPage' spin button is enabled.
		/// </summary>
		/// <value>Value of type <see cref="System.Boolean"/>.</value>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.CanSpinNextPage"/>
		[Description("Determines whether the 'NextPage' spin button is enabled")]
		[DefaultValue(true)]
        [Category("Behavior")]
		public bool CanSpinNextPage
		{
			get
			{
				return this.canSpinNextPage;
			}
			set
			{
				if ( this.canSpinNextPage != value )
				{
					this.canSpinNextPage = value;

					this.NotifyPropChange(EditorButtonPropertyId.CanSpinNextPage);
				}
			}
		}
		#endregion // CanSpinNextPage

		#region CanSpinPreviousPage

		/// <summary>
		/// Determines whether the 'PreviousPage' spin button is enabled.
		/// </summary>
		/// <value>Value of type <see cref="System.Boolean"/>.</value>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.CanSpinPreviousPage"/>
		[Description("Determines whether the 'PreviousPage' spin button is enabled")]
        [DefaultValue(true)]
		[Category("Behavior")]
		public bool CanSpinPreviousPage
		{
			get
			{
				return this.canSpinPreviousPage;
			}
			set
			{
				if ( this.canSpinPreviousPage != value )
				{
					this.canSpinPreviousPage = value;

					this.NotifyPropChange(EditorButtonPropertyId.CanSpinPreviousPage);
				}
			}
		}
		#endregion // CanSpinPreviousPage

		#region CanSpinFirst

		/// <summary>
		/// Determines whether the 'First' spin button is enabled.
		/// </summary>
		/// <value>Value of type <see cref="System.Boolean"/>.</value>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.CanSpinFirst"/>
        [DefaultValue(true)]
		[Description("Determines whether the 'First' spin button is enabled")]
		[Category("Behavior")]
		public bool CanSpinFirst
		{
			get
			{
				return this.canSpinFirst;
			}
			set
			{
				if ( this.canSpinFirst != value )
				{
					this.canSpinFirst = value;

					this.NotifyPropChange(EditorButtonPropertyId.CanSpinFirst);
				}
			}
		}
		#endregion // CanSpinFirst

		#region CanSpinLast

		/// <summary>
		/// Determines whether the 'Last' spin button is enabled.
		/// </summary>
		/// <value>Value of type <see cref="System.Boolean"/>.</value>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.CanSpinLast"/>
		[Category("Behavior")]
        [DefaultValue(true)]
		[Description("Determines whether the 'Last' spin button is enabled")]
		public bool CanSpinLast
		{
			get
			{
				return this.canSpinLast;
			}
			set
			{
				if ( this.canSpinLast != value )
				{
					this.canSpinLast = value;

					this.NotifyPropChange(EditorButtonPropertyId.CanSpinLast);
				}
			}
		}
		#endregion // CanSpinLast

		#region Orientation

		/// <summary>
		/// Gets/sets the orientation of the spin buttons.
		/// </summary>
		/// <value>Value of type <see cref="System.Windows.Forms.Orientation"/>.</value>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.Orientation"/>
		[Description("The orientation of the spin buttons")]
		[DefaultValue(OrientationDefault)]
        [Category("Appearance")]
		public Orientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				if ( this.orientation == value )
					return;

				// Validation runs after the equality check, so re-setting the current value never
				// throws.
				if ( !Enum.IsDefined(typeof(Orientation), value) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(Orientation));
				
				this.orientation = value;

				this.NotifyPropChange(EditorButtonPropertyId.Orientation);
			}
		}
		#endregion // Orientation

		#region SpinButtonType

		/// <summary>
		/// Determines which spin button items are displayed.
		/// </summary>
		/// <value>Value of type <see cref="Infragistics.Win.UltraWinEditors.SpinButtonTypes"/>.</value>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.SpinButtonType"/>
        [Description("Determines which spin button items are displayed")]
        [Category("Appearance")]
		[DefaultValue(SpinButtonTypeDefault)]
		public SpinButtonTypes SpinButtonType
		{
			get
			{
				return this.spinButtonType;
			}
			set
			{
				// Any combination of bits is accepted. CalculatePreferredSize treats the value as
				// flags, and Enum.IsDefined would reject combined values.
				if ( this.spinButtonType == value )
					return;

				this.spinButtonType = value;

				this.NotifyPropChange(EditorButtonPropertyId.SpinButtonType);
			}
		}
		#endregion // SpinButtonType

		#region UIElementType

		/// <summary>
		/// <p class="body">Returns the UIElement type associated with this button.</p>
		/// <p class="body">Each type of EditorButtonBase object is associated with a specific type of UIElement and, when displayed, the editor control creates and associates instances of the UIElementType with the EditorButtonBase object. This allows the editor control to get hit test information from the UIElement, as well as retrieve and resolve the appearance for the element. Individual styles can be incorporated by providing a custom UIElement, however custom UIElements should be derived from the standard Editor UIElement types.</p>
		/// </summary>
		/// <value>A System.Type object.</value>
		/// <seealso cref="Infragistics.Win.UIElement"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.ButtonBaseUIElement"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.SpinButtonUIElement"/>
        protected internal override System.Type UIElementType
		{
			get
			{
				// This type must match what CreateUIElement returns, because the editor uses it to
				// associate elements with this button.
				return typeof(EditorButtonSpinButtonUIElement);
			}
		}
		#endregion // UIElementType

		#region ButtonStyle

		/// <summary>
		/// Determines the style of the button rectangle borders.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.ButtonStyle"/>
		[DefaultValue(UIElementButtonStyle.Default)]
		[Description("The style of the button border.")]
        [Category("Appearance")]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if ( this.buttonStyle == value )
					return;

				if ( !Enum.IsDefined(typeof(UIElementButtonStyle), value) )
				{
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));
				}

				this.buttonStyle = value;

				this.NotifyPropChange(EditorButtonPropertyId.ButtonStyle);
			}
		}
		#endregion // ButtonStyle

		#endregion //Public properties

		#region Public methods

		#region Virtual function that fires the SpinButtonClick event
		/// <summary>
		/// Fires the SpinButtonClick event.
		/// </summary>
		/// <param name="e">Event related arguments.</param>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.SpinButtonClick"/>
		protected internal virtual void OnSpinButtonClick( SpinButtonClickEventArgs e )
		{
			// Handlers run synchronously on the calling thread.
			if ( this.spinButtonClickDelegate != null )
				this.spinButtonClickDelegate( this, e );
		}
		#endregion // OnSpinButtonClick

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
			// InitializeFrom copies all of the spin settings.
			SpinEditorButton button = new SpinEditorButton();

			button.InitializeFrom( this );

			return button;
		}
		#endregion //Clone

		#region CreateUIElement
		/// <summary>
		/// Creates a new UI element for this button.
		/// </summary>
		/// <param name="previousElement">Previous element that was associated with this button. May be null.</param>
		/// <param name="parentElement">Parent UIElement of the spin button UIElement.</param>
		/// <returns>EditorButtonSpinButtonUIElement object associated with this button.</returns>
		protected internal override UIElement CreateUIElement( UIElement previousElement, UIElement parentElement )
		{
			// An earlier element is reused only if it has the right type and the same parent.
			// Otherwise a new element is built with the current interval and initial delay.
			EditorButtonSpinButtonUIElement spinButtonElement = previousElement as EditorButtonSpinButtonUIElement;
			if ( spinButtonElement == null || spinButtonElement.Parent != parentElement )
				spinButtonElement = new EditorButtonSpinButtonUIElement(
					this.orientation, parentElement, this.interval, this.initialDelay, this.spinButtonType );
			
			// A reused element keeps the interval and delay it was created with. These settings,
			// however, are refreshed on every call so the element tracks the button.
			spinButtonElement.Button = this;
			spinButtonElement.Enabled = this.Enabled;
			spinButtonElement.Orientation = this.orientation;
			spinButtonElement.SpinButtonTypes = this.SpinButtonType;

			return spinButtonElement; 
		}
		#endregion // CreateUIElement

        #region InitializeFrom
        /// <summary>
		/// Initializes an instance of this class from another instance.
		/// </summary>
        /// <param name="button">Source button.</param>
		protected internal override void InitializeFrom(EditorButtonBase button)
		{
			// Base state is copied first. Fields are then written directly, so no property change
			// is raised and event handlers are not copied. A source that is not a SpinEditorButton
			// changes nothing further.
			base.InitializeFrom (button);

			SpinEditorButton sourceButton = button as SpinEditorButton;

			if ( sourceButton == null )
				return;

			// initialize from the passed in object
			canSpinFirst					= sourceButton.canSpinFirst;
			canSpinLast						= sourceButton.canSpinLast;

			canSpinNextPage					= sourceButton.canSpinNextPage;
			canSpinPreviousPage				= sourceButton.canSpinPreviousPage;
			
			canSpinPreviousItem				= sourceButton.canSpinPreviousItem;
			canSpinNextItem					= sourceButton.canSpinNextItem;

			spinButtonType					= sourceButton.spinButtonType;

			orientation						= sourceButton.orientation;

			initialDelay					= sourceButton.initialDelay;
			interval						= sourceButton.interval;

			buttonStyle						= sourceButton.buttonStyle;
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
			Type type = typeof(SpinEditorButton);
			// A null or empty Key is persisted through the parameterless constructor. The
			// descriptor is incomplete, so the other properties are written separately.
			if ( this.Key != null && this.Key.Length > 0 )
			{
				System.Reflection.ConstructorInfo ci = type.GetConstructor(new Type[] {typeof(string)});
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] {this.Key}, false );
			}
			
			System.Reflection.ConstructorInfo defaultConstructor = type.GetConstructor(new Type[] {});

			return new System.ComponentModel.Design.Serialization.InstanceDescriptor(defaultConstructor, new object[] {}, false );
		}
		#endregion //CreateInstanceDescriptor

		#region CalculatePreferredSize

		/// <summary>
		/// Returns the preferred size of the up/down buttons button (this size does not include the dropdown arrow element next to the dropdown).
		/// </summary>
		/// <param name="buttonInfo">The EditorButtonInfo used to hold information about the current state of the button.</param>
		/// <returns>The preferred size of the button.</returns>
		protected override Size CalculatePreferredSize(EditorButtonInfo buttonInfo)
		{
			// Get the system metric
			int uiElementHeight = SystemInformation.VerticalScrollBarWidth;

			// If we are horizontal the width depends on the number of buttons
			//
			if ( this.orientation == Orientation.Horizontal )
			{

				// Only a complete pair counts, because each test requires every bit of its pair.
				// For example, FirstOrLast plus NextOrPreviousItem gives 4 buttons, which is 68x17
				// when the scroll bar width is 17. With no pair set, the width is 0.
				int buttons = 0;

				if ( (this.spinButtonType & SpinButtonTypes.FirstOrLast) == SpinButtonTypes.FirstOrLast )
					buttons += 2;

				if ( (this.spinButtonType & SpinButtonTypes.NextOrPreviousItem) == SpinButtonTypes.NextOrPreviousItem )
					buttons += 2;

				if ( (this.spinButtonType & SpinButtonTypes.NextOrPreviousPage) == SpinButtonTypes.NextOrPreviousPage )
					buttons += 2;

				return new Size( buttons * SystemInformation.VerticalScrollBarWidth, uiElementHeight );
			}
			// Vertical buttons always take a square the size of the scroll bar width, whatever
			// SpinButtonType is.
			return new Size( uiElementHeight, uiElementHeight );

		}
		#endregion // CalculatePreferredSize

		#region ResolveAppearance

		/// <summary>
		/// Invoked when the button state changes to allow the button to provide some custom appearance properties through 
		/// the normal appearance resolution mechanism.
		/// </summary>
		/// <param name="state">State of the embeddable editor.</param>
		/// <param name="appearance">Appearance data by reference.</param>
		/// <param name="requestedPropFlags">Requested properties by reference.</param>
        /// <remarks>You should check Flags property of requestedPropFlags and return if you or another caller to this method has already resolved the property. If the property already has been resolved, it will not be in the flags.</remarks>
        protected internal virtual void ResolveAppearance(UIElementButtonState state, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedPropFlags)
		{
			// Without an appearance, the requested flags are left untouched so that later
			// resolution can still fill them.
			if ( !HasAppearance )
			{
				return;
			}

			// MergeData fills only the properties still present in requestedPropFlags, as the
			// remarks above describe.
			Appearance.MergeData(ref appearance, ref requestedPropFlags);	
		}
		#endregion // ResolveAppearance

		#endregion //Public methods
		#region Events

		#region SpinButtonClick

        /// <summary>
        /// Occurs when the <see cref="Infragistics.Win.UltraWinEditors.SpinEditorButton.SpinButtonClick"/> event is fired.
        /// </summary>
		public event SpinButtonClickEventHandler SpinButtonClick
		{
			// Same pattern as the other events: the first handler is stored as is, and removing
			// the last one leaves the field null.
			add
			{
				if ( null == this.spinButtonClickDelegate )
					this.spinButtonClickDelegate = value;
				else
					this.spinButtonClickDelegate += value;
			}
			remove
			{
				if ( null != this.spinButtonClickDelegate )
					this.spinButtonClickDelegate -= value;
			}
		}
		#endregion //SpinButtonClick
		
		#endregion //Events		
	}
}
