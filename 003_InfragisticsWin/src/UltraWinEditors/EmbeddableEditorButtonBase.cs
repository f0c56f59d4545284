namespace Infragistics.Win.UltraWinEditors
{
	#region Using directives

	using System;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinEditors;

	#endregion Using directives

	/// <summary>
	/// Base class for embeddable UIElement's that are child elements of EditorWithButtonsUIElement
	/// </summary>
	public abstract class EmbeddableEditorButtonBase : EmbeddableEditorBase
	{
		#region Private Members

		/// <summary>
		/// Created lazily by ButtonsLeft, and null until that getter is first read. The Has,
		/// ShouldSerialize and Reset members check the field directly so they never create it.
		/// </summary>
		private EditorButtonsCollection						buttonsLeft;
		private EditorButtonsCollection						buttonsRight;

		
		/// <summary>
		/// Backing fields for the events declared below. The On methods raise them with this editor
		/// as sender.
		/// </summary>
		private EditorButtonEventHandler                    editorButtonClick           = null;
		private EditorButtonEventHandler                    afterEditorButtonCloseUp    = null;
		private BeforeEditorButtonDropDownEventHandler      beforeEditorButtonDropDown  = null;
		
		private SpinButtonClickEventHandler					editorSpinButtonClick		= null;
		private InitializeCheckStateEventHandler            initializeEditorButtonCheckState = null;
		
		private BeforeCheckStateChangedEventHandler			beforeEditorButtonCheckStateChanged = null;
		private EditorButtonEventHandler					afterEditorButtonCheckStateChanged = null;
		#endregion Private Members

		#region Constructor
		
		/// <summary>
		/// Initializes a new <see cref="EmbeddableEditorButtonBase"/>
		/// </summary>
		protected EmbeddableEditorButtonBase()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="EmbeddableEditorButtonBase"/>
		/// </summary>
		/// <param name="defaultOwner">Default owner of the editorbutton.</param>
		protected EmbeddableEditorButtonBase( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		#endregion Constructor

		#region ButtonsLeft

		/// <summary>Returns a collection of embeddable editor button instances.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("A collection of 'EditorButtonBase' instances displayed on the left side of the editor.")]
		public EditorButtonsCollection ButtonsLeft
		{
			get
			{
				// Do not initialize the property just because someone is asking for it.
				// The collection is created lazily.
				// 
				if ( null == this.buttonsLeft )
				{
					// The collection events are hooked once, when the collection is first created,
					// so every button added later is attached through OnEditorButtonItemAdded.
					this.buttonsLeft = new EditorButtonsCollection( );
					this.buttonsLeft.CollectionClearing += new EventHandler(this.OnEditorButtonCollectionClearing);
					this.buttonsLeft.ItemRemoved += new EditorButtonEventHandler(this.OnEditorButtonItemRemoved);
					this.buttonsLeft.ItemAdded += new EditorButtonEventHandler(this.OnEditorButtonItemAdded);
					// Routes property changes in the collection to OnSubObjectPropChanged, which
					// reports them under the ButtonsLeft property id.
					this.buttonsLeft.SubObjectPropChanged +=this.SubObjectPropChangeHandler;
				}

				return this.buttonsLeft;
			}
		}

		/// <summary>
		/// Determines whether property should be serialized.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeButtonsLeft()
		{
			// Uses HasButtonsLeft instead of ButtonsLeft, so asking whether to serialize does not
			// create an empty collection.
			return this.HasButtonsLeft;
		}

		/// <summary>
		/// Returns true if the 'ButtonsLeft' contain atleast one item.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonsLeft
		{
			get
			{                
				// Do not initialize the property just because someone is asking for it.
				// 
				return null != this.buttonsLeft && this.buttonsLeft.Count > 0;				
			}
		}

		/// <summary>
		/// Resets ButtonsLeft to default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonsLeft()
		{
			// Clear raises CollectionClearing, which detaches every button. When the collection
			// was never created, there is nothing to reset.
			if ( this.buttonsLeft != null )
				this.buttonsLeft.Clear();
		}

		#endregion

		#region ButtonsRight

		/// <summary>Returns a collection of embeddable editor button instances.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("A collection of 'EditorButtonBase' instances displayed on the right side of the editor.")]
		public EditorButtonsCollection ButtonsRight
		{
			get
			{
				// Do not initialize the property just because someone is asking for it.
				// The collection is created lazily.
				// 
				if ( null == this.buttonsRight )
				{
					// This is hooked the same way as ButtonsLeft, so buttons on either side are
					// attached and detached by the same handlers.
					this.buttonsRight = new EditorButtonsCollection( );
					this.buttonsRight.CollectionClearing += new EventHandler(this.OnEditorButtonCollectionClearing);
					this.buttonsRight.ItemRemoved += new EditorButtonEventHandler(this.OnEditorButtonItemRemoved);
					this.buttonsRight.ItemAdded += new EditorButtonEventHandler(this.OnEditorButtonItemAdded);
					this.buttonsRight.SubObjectPropChanged +=this.SubObjectPropChangeHandler;
				}

				return this.buttonsRight;
			}
		}

		/// <summary>
		/// Determines whether property should be serialized.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeButtonsRight()
		{
			// This repeats HasButtonsRight and likewise does not create the collection.
			return null != this.buttonsRight && this.buttonsRight.Count > 0;
		}

		/// <summary>
		/// Returns true if the 'ButtonsRight' contain atleast one item.
		/// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonsRight
		{
			get
			{                
				// Do not initialize the property just because someone is asking for it.
				// 
				return null != this.buttonsRight && this.buttonsRight.Count > 0;				
			}
		}

		/// <summary>
		/// Resets ButtonsRight to default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonsRight()
		{
			// Clear raises CollectionClearing, which detaches every right-side button.
			if ( this.buttonsRight != null )
				this.buttonsRight.Clear();
		}

		#endregion ButtonsRight

		#region Buttons Collections Changed EventHandlers

		/// <summary>
		/// Raised before the collection empties, so the buttons can still be enumerated here and
		/// each one is detached the same way as a single removal. This handler is only hooked to
		/// the two collections this class creates, so the sender is always one of them.
		/// </summary>
		private void OnEditorButtonCollectionClearing(object sender, EventArgs e)
		{
			EditorButtonsCollection editorButtonsCollection = sender as EditorButtonsCollection;

			foreach(EditorButtonBase editorButton in editorButtonsCollection)
			{
				this.EditorButtonRemoved( editorButton );
			}

			// When a button is removed (editor button or spell button), we have to
			// dirty parent's child elements.
			//
			if ( null != this.ElementBeingEdited )
			{
				// Pass in true to stop edit mode.
				this.ElementBeingEdited.DirtyChildElements( true );
			}
		}

		/// <summary>
		/// Undoes every subscription made in OnEditorButtonItemAdded; keep both methods in step, or
		/// a removed button keeps raising this editor's events. The type checks are separate ifs,
		/// not else-ifs, so a button that matches more than one type has all of its handlers
		/// removed. Unsubscribing with a new delegate works because delegates compare equal by
		/// target and method.
		/// </summary>
		private void EditorButtonRemoved( EditorButtonBase editorButton )
		{
			// Detach the button from the editor.
			editorButton.InitializeEditor( null );

			if(editorButton is EditorButton)
			{
				((EditorButton)editorButton).Click -= new EditorButtonEventHandler( this.internalEditorButtonClick );
			}

			if(editorButton is DropDownEditorButtonBase)
			{
				((DropDownEditorButtonBase)editorButton).BeforeDropDown -= new BeforeEditorButtonDropDownEventHandler( this.internalEditorButtonDropDown );
				((DropDownEditorButtonBase)editorButton).AfterCloseUp -= new EditorButtonEventHandler( this.internalEditorButtonAfterCloseUp );
			}

			if(editorButton is SpinEditorButton)
			{
				((SpinEditorButton)editorButton).SpinButtonClick -= new SpinButtonClickEventHandler( this.internalEditorButtonSpinClick );
			}

			if(editorButton is StateEditorButton)
			{
				((StateEditorButton)editorButton).InitializeCheckState -= new InitializeCheckStateEventHandler( this.internalInitEditorButtonCheckState );
				((StateEditorButton)editorButton).BeforeCheckStateChanged -= new BeforeCheckStateChangedEventHandler( this.internalBeforeCheckStateChanged );
				((StateEditorButton)editorButton).AfterCheckStateChanged -= new EditorButtonEventHandler( this.internalAfterCheckStateChanged );
			}

		}

		private void OnEditorButtonItemRemoved(object sender, EditorButtonEventArgs e)
		{
			// Detach the button from the editor.
			this.EditorButtonRemoved( e.Button );
			
			// Pass in true to stop edit mode.
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( true );
		}

		/// <summary>
		/// Attaches the button and subscribes this editor to whichever button events its type
		/// exposes. Each subscription here must have a matching removal in EditorButtonRemoved.
		/// </summary>
		private void OnEditorButtonItemAdded(object sender, EditorButtonEventArgs e)
		{
			// Attach the button to the editor.
			e.Button.InitializeEditor(this);

			if(e.Button is EditorButton)
			{
				((EditorButton)e.Button).Click += new EditorButtonEventHandler( this.internalEditorButtonClick );
			}

			if(e.Button is DropDownEditorButtonBase)
			{
				((DropDownEditorButtonBase)e.Button).BeforeDropDown += new BeforeEditorButtonDropDownEventHandler( this.internalEditorButtonDropDown );
				((DropDownEditorButtonBase)e.Button).AfterCloseUp += new EditorButtonEventHandler( this.internalEditorButtonAfterCloseUp );
			}

			if(e.Button is SpinEditorButton)
			{
				((SpinEditorButton)e.Button).SpinButtonClick += new SpinButtonClickEventHandler( this.internalEditorButtonSpinClick );
			}

			if(e.Button is StateEditorButton)
			{
				((StateEditorButton)e.Button).InitializeCheckState += new InitializeCheckStateEventHandler( this.internalInitEditorButtonCheckState );
				((StateEditorButton)e.Button).BeforeCheckStateChanged += new BeforeCheckStateChangedEventHandler( this.internalBeforeCheckStateChanged );
				((StateEditorButton)e.Button).AfterCheckStateChanged += new EditorButtonEventHandler( this.internalAfterCheckStateChanged );
			}			

			// Pass in true to stop edit mode.
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( true );
		}

		#endregion Buttons Collections Changed EventHandlers
				
		#region CalculateButtonExtent

		/// <summary>
		/// Calculates the total extent of the embeddable editor buttons collections.
		/// Also updates the cached dimensions on the editor buttons. (i.e. sets their WidthResolved/HeightResolved properties.)
		/// </summary>
		/// <param name="owner">The editor owner.</param>
		/// <param name="ownerContext">The editor owner context.</param>
		/// <returns>The total width of the embeddable editor buttons.</returns>
		internal protected int CalculateButtonExtent( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// With no buttons on either side, this returns 0 without building an EditorButtonInfo
			// or creating either collection.
			if ( !this.HasButtonsLeft && !this.HasButtonsRight )
				return 0;

			int retVal = 0;

			// Create the editor button info that gets passed into our EmbeddableEditorButton.CachePreferredSize method.
			using ( EditorButtonInfo buttonInfo = new EditorButtonInfo( owner, ownerContext ) )
			{	
				// The HasButtons guards keep an empty side from being created just to be measured.
				if ( this.HasButtonsLeft )
					retVal += this.CalculateButtonExtentHelper( buttonInfo, this.ButtonsLeft );

				if ( this.HasButtonsRight )
					retVal += this.CalculateButtonExtentHelper( buttonInfo, this.ButtonsRight );		
			
				// buttonInfo is disposed when the using block exits, after the total is computed.
				return retVal;
			}
		}
		
		private int CalculateButtonExtentHelper( EditorButtonInfo buttonInfo, EditorButtonsCollection buttons )
		{
			int retVal = 0;

			foreach ( EditorButtonBase button in buttons)
			{
				// Hidden buttons add nothing, and their cached size is not refreshed.
				if ( button.Visible )
				{
					// CachePreferredSize must run before WidthResolved is read, because
					// WidthResolved returns the cached value. For example, visible buttons 18 and
					// 20 wide plus one hidden button give 38.
					button.CachePreferredSize( buttonInfo );
					retVal += button.WidthResolved;
				}
			}

			return retVal;
		}

		#endregion // CalculateButtonExtent

		#region InitializeFrom

		/// <summary>
		/// Intializes this object from another instance.
		/// </summary>
		/// <param name="source">Object to initialized from.</param>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			EmbeddableEditorButtonBase buttonBase = source as EmbeddableEditorButtonBase;
			
			if ( null != buttonBase )
			{
				// The copy runs when either side has buttons, so copying from a source with no
				// buttons clears buttons this editor already has. Reading buttonBase.ButtonsLeft
				// creates the source's collection if it has none. When neither editor has buttons,
				// neither collection is touched.
				if( buttonBase.HasButtonsLeft || this.HasButtonsLeft )
					this.ButtonsLeft.InitializeFrom( buttonBase.ButtonsLeft );

				if( buttonBase.HasButtonsRight || this.HasButtonsRight )
					this.ButtonsRight.InitializeFrom( buttonBase.ButtonsRight );
			}

			// The base state is copied after the button collections.
			base.InitializeFrom( source );
		}

		#endregion // InitializeFrom

		#region Misc Overrides

		/// <summary>
		/// Releases all resources used by EmbeddableEditorButtonBase class
		/// </summary>
		protected override void OnDispose()
		{
			// The collection is disposed and the field set to null, so HasButtonsLeft reports
			// false afterwards. A later read of ButtonsLeft creates a new collection.
			if ( null != this.buttonsLeft )
			{
				// This unhooks the handler attached in the ButtonsLeft getter before the
				// collection is disposed.
				this.buttonsLeft.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonsLeft.Dispose();
				this.buttonsLeft = null;
			}

			if ( null != this.buttonsRight )
			{
				this.buttonsRight.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonsRight.Dispose();
				this.buttonsRight = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// Called when a sub object's property is modified
		/// </summary>
		/// <param name="propChange">The PropChangeInfo object that contains information about the property change notification.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// The check compares references to find which collection raised the change. A change
			// from any other source goes only to the base.
			if ( this.buttonsLeft == propChange.Source )
			{
				this.NotifyPropChange( EditorButtonPropertyId.ButtonsLeft, propChange );
			} 
			else if ( this.buttonsRight == propChange.Source )
			{
				this.NotifyPropChange( EditorButtonPropertyId.ButtonsRight, propChange );
			} 

			// The base is called for every change, including those already reported under a button
			// property id.
			base.OnSubObjectPropChanged (propChange);
		}

		#endregion // Misc Overrides

		#region Event Delegating Methods

		/// <summary>
		/// These handlers forward button events to the virtual On methods. A derived editor can
		/// therefore intercept them, and subscribers receive the editor as sender, with the button
		/// in the event args.
		/// </summary>
		private void internalInitEditorButtonCheckState(object sender, InitializeCheckStateEventArgs e)
		{
			this.OnInitializeEditorButtonCheckState(e);
		}

		private void internalEditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			this.OnEditorButtonClick(e);
		}

		private void internalEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
		{
			this.OnBeforeEditorButtonDropDown(e);
		}

		private void internalEditorButtonAfterCloseUp(object sender, EditorButtonEventArgs e)
		{
			this.OnAfterEditorButtonCloseUp(e);
		}

		private void internalEditorButtonSpinClick(object sender, SpinButtonClickEventArgs e)
		{
			this.OnEditorSpinButtonClick(e);
		}

		private void internalBeforeCheckStateChanged(object sender, BeforeCheckStateChangedEventArgs e)
		{
			this.OnBeforeEditorButtonCheckStateChanged(e);
		}

		private void internalAfterCheckStateChanged(object sender, EditorButtonEventArgs e)
		{
			this.OnAfterEditorButtonCheckStateChanged(e);
		}

		
		#endregion Event Delegating Methods

		#region Event

		#region EditorButtonClick

		/// <summary>
		/// Occurs after an editor button is clicked
		/// </summary>
		public event EditorButtonEventHandler EditorButtonClick
		{
			// The null branch gives the same result as combining onto null. Either way, the
			// handler is appended to the invocation list.
			add
			{
				if ( this.editorButtonClick == null )
					this.editorButtonClick = value;
				else
					this.editorButtonClick += value;

			}

			remove
			{
				// Removing a handler that was never added leaves the list unchanged.
				if ( this.editorButtonClick != null )
					this.editorButtonClick -= value;
			}
		}

		#endregion EditorButtonClick

		#region EditorSpinButtonClick

		/// <summary>
		/// Called occurs after the spin button of the editor button was clicked
		/// </summary>
		public event SpinButtonClickEventHandler EditorSpinButtonClick
		{
			add
			{
				if ( this.editorSpinButtonClick == null )
					this.editorSpinButtonClick = value;
				else
					this.editorSpinButtonClick += value;

			}
			remove
			{
				if ( this.editorSpinButtonClick != null )
					this.editorSpinButtonClick -= value;
			}
		}

		#endregion EditorSpinButtonClick

		#region AfterEditorButtonCloseUp

		/// <summary>
		/// Occurs after the popup is closed
		/// </summary>
		public event EditorButtonEventHandler AfterEditorButtonCloseUp
		{
			add
			{
				if ( this.afterEditorButtonCloseUp == null )
					this.afterEditorButtonCloseUp = value;
				else
					this.afterEditorButtonCloseUp += value;

			}
			remove
			{
				if ( this.afterEditorButtonCloseUp != null )
					this.afterEditorButtonCloseUp -= value;
			}
		}
		#endregion AfterEditorButtonCloseUp

		#region BeforeEditorButtonDropDown

		/// <summary>
		/// Occurs before the button's dropdown is shown
		/// </summary>
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown
		{
			add
			{
				if ( this.beforeEditorButtonDropDown == null )
					this.beforeEditorButtonDropDown = value;
				else
					this.beforeEditorButtonDropDown += value;

			}
			remove
			{
				if ( this.beforeEditorButtonDropDown != null )
					this.beforeEditorButtonDropDown -= value;
			}
		}

		#endregion BeforeEditorButtonDropDown

		#region InitializeEditorButtonCheckState

		/// <summary>
		/// Occurs when the State button's check state is initialized
		/// </summary>
		public event InitializeCheckStateEventHandler InitializeEditorButtonCheckState
		{
			add
			{
				if ( this.initializeEditorButtonCheckState == null )
					this.initializeEditorButtonCheckState = value;
				else
					this.initializeEditorButtonCheckState += value;

			}
			remove
			{
				if ( this.initializeEditorButtonCheckState != null )
					this.initializeEditorButtonCheckState -= value;
			}
		}

		#endregion InitializeEditorButtonCheckState

		#region BeforeEditorButtonCheckStateChanged

		/// <summary>
		/// Occurs before the State button's check state is changed
		/// </summary>
		public event BeforeCheckStateChangedEventHandler BeforeEditorButtonCheckStateChanged
		{
			add
			{
				if(this.beforeEditorButtonCheckStateChanged == null)
					this.beforeEditorButtonCheckStateChanged = value;
				else
					this.beforeEditorButtonCheckStateChanged += value;
			}
			remove
			{
				if(this.beforeEditorButtonCheckStateChanged != null)
					this.beforeEditorButtonCheckStateChanged -= value;
			}
		}

		#endregion BeforeEditorButtonCheckStateChanged

		#region AfterEditorButtonCheckStateChanged

		/// <summary>
		/// Occurs after the State button's check state has changed
		/// </summary>
		public event EditorButtonEventHandler AfterEditorButtonCheckStateChanged
		{
			add
			{
				if(this.afterEditorButtonCheckStateChanged == null)
					this.afterEditorButtonCheckStateChanged = value;
				else
					this.afterEditorButtonCheckStateChanged += value;
			}
			remove
			{
				if(this.afterEditorButtonCheckStateChanged != null)
					this.afterEditorButtonCheckStateChanged -= value;
			}
		}
		#endregion AfterEditorButtonCheckStateChanged

		#region OnBeforeEditorButtonCheckStateChanged

		/// <summary>
		/// Called before the CheckState of a StateEditorButton has been changed
		/// </summary>
		/// <param name="e">BeforeCheckStateChangedEventArgs instance containing the event data</param>
		protected virtual void OnBeforeEditorButtonCheckStateChanged( BeforeCheckStateChangedEventArgs e )
		{
			// The field is null when no handler is attached, so the event is raised only when a
			// handler exists.
			if(this.beforeEditorButtonCheckStateChanged != null)
				this.beforeEditorButtonCheckStateChanged( this, e );
		}

		#endregion OnBeforeEditorButtonCheckStateChanged

		#region OnAfterEditorButtonCheckStateChanged

		/// <summary>
		/// Called after the CheckState of a StateEditorButton has been changed
		/// </summary>
		/// <param name="e">EditorButtonEventArgs instance containing the event data</param>
		protected virtual void OnAfterEditorButtonCheckStateChanged( EditorButtonEventArgs e )
		{
			if(this.afterEditorButtonCheckStateChanged != null)
				this.afterEditorButtonCheckStateChanged( this, e );
		}		

		#endregion OnAfterEditorButtonCheckStateChanged

		#region OnEditorButtonClick

		/// <summary>
		/// Invokes the EditorButtonClick delegate
		/// </summary>
		/// <param name="e">EditorButtonEventArgs instance containing the event data</param>
		protected virtual void OnEditorButtonClick(EditorButtonEventArgs e)
		{
			if(this.editorButtonClick != null)
				this.editorButtonClick(this, e);
		}

		#endregion OnEditorButtonClick

		#region OnInitializeEditorButtonCheckState

		/// <summary>
		/// Invokes the InitializeEditorButtonCheckState delegate
		/// </summary>
		/// <param name="e">InitializeCheckStateEventArgs instance containing the event data</param>
		protected virtual void OnInitializeEditorButtonCheckState( InitializeCheckStateEventArgs e )
		{
			if(this.initializeEditorButtonCheckState != null)
				this.initializeEditorButtonCheckState( this, e );
		}

		#endregion OnInitializeEditorButtonCheckState

		#region OnEditorSpinButtonClick

		/// <summary>
		/// Called after the spin button of the EditorButton has been clicked.
		/// </summary>
		/// <param name="e">SpinButtonClickEventArgs instance containing the event data</param>
		protected virtual void OnEditorSpinButtonClick(SpinButtonClickEventArgs e)
		{
			if(this.editorSpinButtonClick != null)
				this.editorSpinButtonClick(this, e);
		}

		#endregion OnEditorSpinButtonClick

		#region OnBeforeEditorButtonDropDown

		/// <summary>
		/// Called before an EditorButton's associated popup is displayed
		/// </summary>
		/// <param name="e">The event data</param>
		protected virtual void OnBeforeEditorButtonDropDown( BeforeEditorButtonDropDownEventArgs e )
		{
			if(this.beforeEditorButtonDropDown != null)
				this.beforeEditorButtonDropDown( this, e );
		}

		#endregion OnBeforeEditorButtonDropDown

		#region OnAfterEditorButtonCloseUp

		/// <summary>
		/// Called after the CloseUp event is invoked from an editor button that has a popup
		/// </summary>
		/// <param name="e">The event data</param>
		protected virtual void OnAfterEditorButtonCloseUp( EditorButtonEventArgs e )
		{
			if(this.afterEditorButtonCloseUp != null)
				this.afterEditorButtonCloseUp( this, e );
		}		

		#endregion OnAfterEditorButtonCloseUp

		#endregion Event
	}
}
