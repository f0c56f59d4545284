namespace Infragistics.Win.UltraWinTabs
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using Infragistics.Shared;

	/// <summary>
	/// A class that encapsulates all of the settings of a  UltraTabControl that have to do with tabs
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TabSettings : SubObjectBase
	{
		#region Private Vars

        /// <summary>
        /// These defaults are shared by the field initializers, the DefaultValue attributes, Reset
        /// and ShouldSerialize. Changing one constant moves all four together, but literal
        /// initializers elsewhere do not follow.
        /// </summary>
        private const bool HotTrackingDefault = true;
        private const bool ShowToolTipsDefault = true;
        private const int AutoSelectDelayDefault = 250;
        private const TabLocation TabLocationDefault = TabLocation.Top;
        private const bool ShowCloseButtonDefault = false;
        private const TabScrollButtons ScrollButtonsDefault = TabScrollButtons.Automatic;
        private const bool ShowButtonSeparatorsDefault = true;
        /// <summary>
        /// -1 marks the width as unset. The TabWidth setter rejects anything below this value, so
        /// the accepted range is -1, 0 and positive widths. ShouldSerialize compares against this
        /// constant to decide whether TabWidth was changed.
        /// </summary>
        public const int TabWidthDefault = -1;
        /// <summary>
        /// -1 marks the height as unset. IsTabHeightSet tests for exactly this value, and the
        /// TabHeight setter rejects anything lower.
        /// </summary>
        public const int TabHeightDefault = -1;
        private const int TabsPerRowDefault = 3;

        /// <summary>
        /// 0 is the default maximum tab width, and the MaxTabWidth setter rejects only negative
        /// values. Reset and ShouldSerialize rely on this constant, so changing it changes what
        /// counts as modified.
        /// </summary>
        internal const int MaxTabWidthDefault = 0;

		private const CaptionOrientation CaptionOrientationDefault = CaptionOrientation.Default;
		private const UIElementButtonStyle ButtonStyleDefault = UIElementButtonStyle.Default;
		private const ScaleImage ScaleImageDefault = ScaleImage.OnlyWhenNeeded;
		/// <summary>
		/// Size cannot be a const, so the default is a static readonly field.
		/// ShouldSerializeImageSize and Reset compare against this instance's value.
		/// </summary>
		private static readonly Size ImageSizeDefault = new Size( 0, 0 );
		private static readonly Size PaddingDefault = new Size( 0, 0 );

		private const HotkeyPrefix HotKeyPrefixDefault = HotkeyPrefix.None;
		private const ScrollArrowStyle ScrollArrowStyleDefault = ScrollArrowStyle.VisualStudio;
		#endregion Private Vars

		#region Instance Initialization

		/// <summary>
		/// Constructor
		/// </summary>
		public TabSettings( ) : base( ) 
		{
		}


		#endregion Instance Initialization
       
		#region Appearances

        /// <summary>
        /// Null until assigned. The appearance getters pass this value to their holders on each
        /// access, so they may receive null.
        /// </summary>
        private AppearancesCollection _appearances = null;
        
        /// <summary>
        /// Collection of appearances. An UltraTabControl has no visual appearance itself, but rather
        /// uses AppearanceBase objects to specify how to display important elements within the control.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DefaultValue( null ),
        Browsable( false )
        ]
        public virtual AppearancesCollection Appearances
        {
            set
            {
                // The comparison is by reference. Assigning the same collection instance raises no
                // notification.
                if ( _appearances == value )
					return;
                
				_appearances = value;
				this.NotifyPropChange( TabPropertyIds.Appearances );
            }
            get
            {
                return  _appearances;
            }
        }

        /// <summary>
        /// Initialized with a literal true rather than HotTrackingDefault. Both must stay equal,
        /// because ShouldSerialize and Reset treat true as the default.
        /// </summary>
        private bool hotTracking = true;

        /// <summary>
		/// Enables highlighted highlighting of tabs when the mouse moves of the tabs.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ), LocalizedDescription("LD_TabSettings_P_HotTracking") ]
		[ DefaultValue( true ) ]
        public virtual bool HotTracking
		{
			get
			{                
                return this.hotTracking;
			}
			set
			{
				// Assigning the current value is ignored, so repeated assignments do not trigger
				// repaints through NotifyPropChange.
				if ( value != this.hotTracking )
				{
					this.hotTracking = value;

					this.NotifyPropChange( TabPropertyIds.HotTracking );
				}
			}
		}

        private AppearanceHolder tabAreaAppearanceHolder = null;

        /// <summary>
		/// Determines the appearance of the tab area that contains the tabs
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ), LocalizedDescription("LD_TabSettings_P_TabAreaAppearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase TabAreaAppearance
		{
            get
			{
                // The holder is created on first read, even by a getter. This means reading the
                // property in the designer allocates it. HasTabAreaAppearance avoids this side
                // effect.
                if ( null == this.tabAreaAppearanceHolder )
				{
					this.tabAreaAppearanceHolder = new AppearanceHolder( );
					this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every access because Appearances can be replaced
				// at any time. This keeps the holder bound to the current collection rather than a
				// stale one.
				this.tabAreaAppearanceHolder.Collection = this.Appearances;

				return this.tabAreaAppearanceHolder.Appearance;
			}
			set
			{
				// When no appearance is held yet, the assignment always proceeds and raises a
				// notification, even if the value equals what the getter would return. Once an
				// appearance is held, assigning the same instance does nothing.
				if ( null == this.tabAreaAppearanceHolder || !this.tabAreaAppearanceHolder.HasAppearance
					|| value != this.tabAreaAppearanceHolder.Appearance )
				{
					if ( null == this.tabAreaAppearanceHolder )
					{
						this.tabAreaAppearanceHolder = new AppearanceHolder( );
						this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// The collection is bound before the appearance is assigned, so the holder
					// sees the current Appearances when it takes the value.
					this.tabAreaAppearanceHolder.Collection = this.Appearances;

					this.tabAreaAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TabPropertyIds.TabAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if TabAreaAppearance has been set, false otherwise
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable( false )
		]
		public bool HasTabAreaAppearance
		{
			get
			{
				// Reads the field directly instead of going through TabAreaAppearance, so asking
				// this question never creates the holder.
				return null != this.tabAreaAppearanceHolder && this.tabAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Serializes the TabAreaAppearance property if it has been set
		/// </summary>
		protected bool ShouldSerializeTabAreaAppearance( )
		{
			// Has is checked first, so a holder that was never created or holds nothing is not
			// serialized.
			return this.HasTabAreaAppearance && this.tabAreaAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the TabAreaAppearance property back to its default value (i.e. clears the appearance)
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabAreaAppearance( )
		{
			// Notifies only if an appearance was actually held. Resetting an unset appearance is
			// silent.
			if ( this.HasTabAreaAppearance )
			{
				this.tabAreaAppearanceHolder.Reset( );

				this.NotifyPropChange( TabPropertyIds.TabAreaAppearance );
			}
		}

        #endregion Appearances

		#region TabSizing

        private TabSizing tabSizing = TabSizing.Default;

        /// <summary>
		/// Specifies whether an ultratabcontrol's tabs are sized to fill the entire width of the control, or are sized to the minimum necessary for the tab captions.. 
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
        [ LocalizedDescription("LD_TabSettings_P_TabSizing") ]
        [ DefaultValue( TabSizing.Default ) ]
		public virtual TabSizing TabSizing
		{
			get
			{
                return tabSizing;
			}
			set
			{
				if ( tabSizing != value )
				{
					// Validation happens only when the value differs from the current one. An
					// undefined enum value throws before the field is written, so the old value
					// stays and no notification is raised.
					if ( !Enum.IsDefined( typeof( TabSizing ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof( TabSizing ) );

					tabSizing = value;

					this.NotifyPropChange( TabPropertyIds.TabSizing );
				}
			}
		}

		/// <summary>
		/// <b>Note:</b>The Resolved properties are readonly properties that traverse a range of AppearancesCollection object and up... 
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public virtual TabSizing TabSizingResolved
		{
			get
			{
				TabSizing tabSizingInUse = this.TabSizing;

				// Default is resolved to AutoSize. AutoSelectResolved relies on this, so Default
				// sizing never counts as Compressed.
				if ( TabSizing.Default == tabSizingInUse )
					tabSizingInUse = TabSizing.AutoSize;

				return tabSizingInUse;
			}
		}

		#endregion TabSizing

		#region TabButtonStyle

		private UIElementButtonStyle tabButtonStyle = UIElementButtonStyle.Default;

		/// <summary>
		/// Gets and sets the UI style of tab when HotTracking is set to True. 
		/// </summary>
		[ LocalizedDescription("LD_TabSettings_P_TabButtonStyle") ]
		[ LocalizedCategory( "LC_Appearance" ) ]
        [ DefaultValue( UIElementButtonStyle.Default ) ]
		public virtual UIElementButtonStyle TabButtonStyle
		{
			get
			{
                return tabButtonStyle;
			}
			set
			{
				if ( tabButtonStyle != value )
				{
					if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof( UIElementButtonStyle ) );

                    tabButtonStyle = value;

					this.NotifyPropChange( TabPropertyIds.TabButtonStyle );
				}
			}
		}

		#endregion TabButtonStyle

		#region TabStyle

		private TabStyle tabStyle = TabStyle.Default;

        /// <summary>
		/// Specifies the style of tabs
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
        [ LocalizedDescription("LD_TabSettings_P_TabStyle") ]
        [ DefaultValue( TabStyle.Default ) ]
		public virtual TabStyle TabStyle
		{
			get
			{
                return tabStyle;
			}
			set
			{
				if ( tabStyle != value )
				{
					if ( !Enum.IsDefined( typeof( TabStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof( TabStyle ) );

                    tabStyle = value;

					this.NotifyPropChange( TabPropertyIds.TabStyle );
				}
			}
		}

		/// <summary>
		/// <b>Note:</b>The Resolved properties are readonly properties that traverse a range of AppearancesCollection object and up... 
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public virtual TabStyle TabStyleResolved
		{
			get
			{
				// Default is resolved to VisualStudio. Any explicit style passes through
				// unchanged.
				if ( this.TabStyle == TabStyle.Default )
					return TabStyle.VisualStudio;

				return this.TabStyle;
			}
		}

		#endregion TabStyle

		#region ShowToolTips

        private bool showToolTips = ShowToolTipsDefault;

        /// <summary>
		/// Allows a tooltip to be shown when the mouse moves over a tab.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ), LocalizedDescription("LD_TabSettings_P_ShowToolTips") ]
		[ DefaultValue( true ) ]
		public virtual bool ShowToolTips
		{
			get
			{                
                return this.showToolTips;
			}
			set
			{
				if ( value != this.showToolTips )
				{
					this.showToolTips = value;

					this.NotifyPropChange( TabPropertyIds.ShowToolTips );
				}
			}
		}

		#endregion ShowToolTips

		#region AutoSelect

        private DefaultableBoolean autoSelect = DefaultableBoolean.Default;
        private int autoSelectDelay = AutoSelectDelayDefault;

        /// <summary>
		/// Automatically selects a tab when the mouse moves over it.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ), LocalizedDescription("LD_TabSettings_P_AutoSelect") ]
		[ DefaultValue( DefaultableBoolean.Default ) ]
		public virtual DefaultableBoolean AutoSelect
		{
			get
			{                
                return this.autoSelect;
			}
			set
			{
				if ( value != this.autoSelect )
				{
					this.autoSelect = value;

					this.NotifyPropChange( TabPropertyIds.AutoSelect );
				}
			}
		}

		/// <summary>
		/// <b>Note:</b>The Resolved properties are readonly properties that traverse a range of AppearancesCollection object and up... 
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public virtual bool AutoSelectResolved
		{
			get
			{
				DefaultableBoolean resolvedValue = this.AutoSelect;
                // An unset AutoSelect turns on only when the resolved sizing is Compressed.
                // TabSizingResolved maps Default to AutoSize, so leaving both properties at
                // Default keeps auto-select off.
                if ( DefaultableBoolean.Default == resolvedValue 
					&& Infragistics.Win.UltraWinTabs.TabSizing.Compressed == this.TabSizingResolved )
					resolvedValue = DefaultableBoolean.True;

				// True only for an explicit True, or for Default combined with Compressed sizing.
				// An explicit False always wins.
				return DefaultableBoolean.True == resolvedValue;
			}
		}

		/// <summary>
		/// Determines the delay between time when the mouse hovers over a tab and time when the tab is automatically selected.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ), LocalizedDescription("LD_TabSettings_P_AutoSelectDelay") ]
		[ DefaultValue( AutoSelectDelayDefault ) ]
		public virtual int AutoSelectDelay
		{
			get
			{                
                return this.autoSelectDelay;
			}
			set
			{
				if ( value != this.autoSelectDelay )
				{
					this.autoSelectDelay = value;

					this.NotifyPropChange( TabPropertyIds.AutoSelectDelay );
				}
			}
		}
		#endregion AutoSelect

        #region TabAppearance

        /// <summary>
        /// All three holders stay null until their property is first read or assigned. Code that
        /// touches them directly must check for null, as the Has* properties do.
        /// </summary>
        private AppearanceHolder tabAppearanceHolder = null;
        private AppearanceHolder selectedTabAppearanceHolder = null;
        private AppearanceHolder hotTrackTabAppearanceHolder = null;

        /// <summary>
		/// Determines the appearance of an individual tab in an UltraTabControl
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ), LocalizedDescription("LD_TabSettings_P_TabAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase TabAppearance
		{
			get
			{
				if ( null == this.tabAppearanceHolder )
				{
					this.tabAppearanceHolder = new AppearanceHolder( );
					this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.tabAppearanceHolder.Collection = this.Appearances;

				return this.tabAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.tabAppearanceHolder || !this.tabAppearanceHolder.HasAppearance
					|| value != this.tabAppearanceHolder.Appearance )
				{
					if ( null == this.tabAppearanceHolder )
					{
						this.tabAppearanceHolder = new AppearanceHolder( );
						this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.tabAppearanceHolder.Collection = this.Appearances;

					this.tabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TabPropertyIds.TabAppearance );
				}
			}
		}

		/// <summary>
		/// Reads the field directly, so it never creates the holder.
		/// </summary>
		[ 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable( false )
		]
		public bool HasTabAppearance
		{
			get
			{
				return null != this.tabAppearanceHolder && this.tabAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Has is checked first, so an absent or empty tab appearance is not serialized.
		/// </summary>
		protected bool ShouldSerializeTabAppearance( )
		{
			return this.HasTabAppearance && this.tabAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Notifies only if a tab appearance was actually held.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabAppearance( )
		{
			if ( this.HasTabAppearance )
			{
				this.tabAppearanceHolder.Reset( );

				this.NotifyPropChange( TabPropertyIds.TabAppearance );
			}
		}

        #endregion TabAppearance


        #region SelectedTabAppearance

		/// <summary>
		/// Determines the appearance of a selected tab
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ), LocalizedDescription("LD_TabSettings_P_SelectedTabAppearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase SelectedTabAppearance
		{
            get
			{
                if ( null == this.selectedTabAppearanceHolder )
				{
					this.selectedTabAppearanceHolder = new AppearanceHolder( );
					this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.selectedTabAppearanceHolder.Collection = this.Appearances;

				return this.selectedTabAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.selectedTabAppearanceHolder || !this.selectedTabAppearanceHolder.HasAppearance
					|| value != this.selectedTabAppearanceHolder.Appearance )
				{
					if ( null == this.selectedTabAppearanceHolder )
					{
						this.selectedTabAppearanceHolder = new AppearanceHolder( );
						this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.selectedTabAppearanceHolder.Collection = this.Appearances;

					this.selectedTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if SelectedTabAppearance has been set, false otherwise
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable( false )
		]
		public bool HasSelectedTabAppearance
		{
			get
			{
				return null != this.selectedTabAppearanceHolder && this.selectedTabAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Serializes the SelectedTabAppearance property if it has been set
		/// </summary>
		protected bool ShouldSerializeSelectedTabAppearance( )
		{
			return this.HasSelectedTabAppearance && this.selectedTabAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the SelectedTabAppearance property back to its default value (i.e. clears the appearance)
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedTabAppearance( )
		{
			if ( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearanceHolder.Reset( );

				this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance );
			}
		}
        #endregion SelectedTabAppearance

        #region HotTrackTabAppearance

		/// <summary>
		/// Determines the appearance of a hot tracked tab in an UltraTabControl
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ), LocalizedDescription("LD_TabSettings_P_HotTrackTabAppearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase HotTrackTabAppearance
		{
            get
			{
                if ( null == this.hotTrackTabAppearanceHolder )
				{
					this.hotTrackTabAppearanceHolder = new AppearanceHolder( );
					this.hotTrackTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.hotTrackTabAppearanceHolder.Collection = this.Appearances;

				return this.hotTrackTabAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.hotTrackTabAppearanceHolder || !this.hotTrackTabAppearanceHolder.HasAppearance
					|| value != this.hotTrackTabAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackTabAppearanceHolder )
					{
						this.hotTrackTabAppearanceHolder = new AppearanceHolder( );
						this.hotTrackTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.hotTrackTabAppearanceHolder.Collection = this.Appearances;

					this.hotTrackTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if HotTrackTabAppearance has been set, false otherwise
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable( false )
		]
		public bool HasHotTrackTabAppearance
		{
			get
			{
				return null != this.hotTrackTabAppearanceHolder && this.hotTrackTabAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Serializes the HotTrackTabAppearance property if it has been set
		/// </summary>
		protected bool ShouldSerializeHotTrackTabAppearance( )
		{
			return this.HasHotTrackTabAppearance && this.hotTrackTabAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the HotTrackTabAppearance property back to its default value (i.e. clears the appearance)
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackTabAppearance( )
		{
			if ( this.HasHotTrackTabAppearance )
			{
				this.hotTrackTabAppearanceHolder.Reset( );

				this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance );
			}
		}
        #endregion HotTrackTabAppearance

        #region TabLocation

        /// <summary>
        /// Must match TabLocationDefault, because ShouldSerialize and Reset compare against that
        /// constant, not against this initializer.
        /// </summary>
        private TabLocation tabLocation = TabLocation.Top;

        /// <summary>
		/// Specifies where the tabs should be displayed in the tab control
		/// </summary>
        [ LocalizedCategory( "LC_Appearance" ), LocalizedDescription("LD_TabSettings_P_TabLocation") ]
        [ DefaultValue( TabLocation.Top ) ]
		public virtual TabLocation TabLocation
		{
			get
			{
				return this.tabLocation;
			}
			set
			{
				if ( value != this.tabLocation )
				{
					if ( !Enum.IsDefined( typeof( TabLocation ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( TabLocation ) );

					this.tabLocation = value;

					this.NotifyPropChange( TabPropertyIds.TabLocation );
				}
			}
		}

		#endregion TabLocation

		#region ShowCloseButton

        private bool showCloseButton = ShowCloseButtonDefault;

        /// <summary>
		/// Specifies whether a close button will be shown on top of tab controls. When clicked this close button will close the corresponding tab.
		/// </summary>
        [ LocalizedCategory( "LC_Appearance" ), LocalizedDescription("LD_TabSettings_P_ShowCloseButton") ]
        [ DefaultValue( false ) ]
		public virtual bool ShowCloseButton
		{
			get
			{
                return this.showCloseButton;
			}
			set
			{
				if ( value != this.showCloseButton )
				{
                    this.showCloseButton = value;

					this.NotifyPropChange( TabPropertyIds.ShowCloseButton );
				}
			}
		}

		#endregion ShowCloseButton

		#region ScrollButtons

        private TabScrollButtons scrollButtons = ScrollButtonsDefault;

        /// <summary>
		/// Specifies how the scroll buttons are displayed.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_TabSettings_P_ScrollButtons") ]
		[ DefaultValue(TabScrollButtons.Automatic) ]
		public virtual TabScrollButtons ScrollButtons
		{
			get
			{
				return scrollButtons;
			}
			set
			{
				if ( this.scrollButtons != value )
				{
					if ( !System.Enum.IsDefined( typeof( TabScrollButtons ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(TabScrollButtons));

					this.scrollButtons = value;

					this.NotifyPropChange( TabPropertyIds.ScrollButtons );
				}
			}
		} // ScrollButtons

		#endregion ScrollButtons

		#region ShowButtonSeparators

        private bool showButtonSeparators = ShowButtonSeparatorsDefault;

		/// <summary>
		/// Specifies whether separators are shown around the tab scrolling buttons.
		/// Default is true.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_TabSettings_P_ShowButtonSeparators") ]
		[ DefaultValue( true ) ]
		public virtual bool ShowButtonSeparators
		{
			get
			{
				return showButtonSeparators;
			}
			set
			{
				if ( this.showButtonSeparators != value )
				{
					this.showButtonSeparators = value;

					this.NotifyPropChange( TabPropertyIds.ShowButtonSeparators );
				}
			}
		} // ShowButtonSeparators

		#endregion // ShowButtonSeparators

		#region InterTabSpacing

        private DefaultableInteger interTabSpacing;

        /// <summary>
		/// Spacing (in pixels) between consequtive tabs
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ), LocalizedDescription("LD_TabSettings_P_InterTabSpacing") ]
		public virtual DefaultableInteger InterTabSpacing
		{
			get
			{
				return this.interTabSpacing;
			}
			set
			{
				if ( interTabSpacing != value )
				{
					interTabSpacing = value;

					this.NotifyPropChange( TabPropertyIds.InterTabSpacing );
				}
			}
		}

		protected virtual bool ShouldSerializeInterTabSpacing( ) 
		{
			// No DefaultValue attribute is given for this property, so the designer relies on this
			// method and ResetInterTabSpacing to decide persistence.
			return ! this.interTabSpacing.IsDefault;
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetInterTabSpacing( )
		{
			// Goes through the setter, so a notification is raised only if the spacing was not
			// already the default.
			this.InterTabSpacing = DefaultableInteger.Default;
		}

		#endregion InterTabSpacing

		#region TabWidth

        private int tabWidth = TabWidthDefault;

		/// <summary>
		/// Specifies how many pixels wide a tab will be.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ), LocalizedDescription("LD_TabSettings_P_TabWidth") ]
		[ DefaultValue( TabWidthDefault ) ]
		public virtual int TabWidth
		{
			get
			{
				return this.tabWidth;
			}
			set
			{
				if ( this.tabWidth != value )
				{
					// Validation runs before the field is written, so a rejected value leaves the
					// old width in place and raises no notification.
					if ( value < TabWidthDefault )
						throw new System.ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_161" ) );
                
                    this.tabWidth = value;

					this.NotifyPropChange( TabPropertyIds.TabWidth );
				}
			}
		}

		#endregion TabWidth

		#region CaptionOrientation

		private CaptionOrientation captionOrientation = CaptionOrientationDefault;

		/// <summary>
		/// Specifies the orientation of the tab button captions.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription( "LD_TabSettings_P_CaptionOrientation" ) ]
		[ DefaultValue( CaptionOrientation.Default ) ]
		public virtual CaptionOrientation CaptionOrientation
		{
			get
			{
				return this.captionOrientation;
			}
			set
			{
				if ( this.captionOrientation != value )
				{
					if ( !System.Enum.IsDefined( typeof( CaptionOrientation ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( CaptionOrientation ) );

					this.captionOrientation = value;

					this.NotifyPropChange( TabPropertyIds.CaptionOrientation );
				}
			}
		}

		/// <summary>
		/// Returns the caption orientation of the button after applying the inherited caption orientation.
		/// The value is one of the following. If the CaptionOrientation is set to default, then it returns
		/// what the default would be based on the TabLocation (i.e Horizontal or HorizontalPlus90).
		/// Horizontal,
		/// HorizontalPlus90,
		/// HorizontalPlus180,
		/// HorizontalPlus270.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public CaptionOrientation CaptionOrientationResolved
		{
			get
			{
				CaptionOrientation orientation = this.CaptionOrientation;

				switch ( orientation )
				{
					case CaptionOrientation.Horizontal:
					case CaptionOrientation.HorizontalPlus90:
					case CaptionOrientation.HorizontalPlus180:
					case CaptionOrientation.HorizontalPlus270:						
						return this.CaptionOrientation;
					// Default orientation depends on where the tabs sit. Top and Bottom stay
					// Horizontal, Left turns to HorizontalPlus270 and Right to HorizontalPlus90.
					case CaptionOrientation.Default:
						switch ( this.TabLocation )
						{
							case TabLocation.Top:
								return CaptionOrientation.Horizontal;
							case TabLocation.Bottom:
								return CaptionOrientation.Horizontal;
							case TabLocation.Left:
								return CaptionOrientation.HorizontalPlus270;
							case TabLocation.Right:
								return CaptionOrientation.HorizontalPlus90;
						}
						break;
					// Each DefaultPlusN value adds N degrees to the location's default, wrapping
					// at 360. For example, Left is 270 by default, so DefaultPlus90 gives 270 + 90
					// = 360, which is Horizontal. Right is 90, so DefaultPlus90 gives
					// HorizontalPlus180.
					case CaptionOrientation.DefaultPlus90:
						switch ( this.TabLocation )
						{
							case TabLocation.Top:
								return CaptionOrientation.HorizontalPlus90;
							case TabLocation.Bottom:
								return CaptionOrientation.HorizontalPlus90;
							case TabLocation.Left:
								return CaptionOrientation.Horizontal;
							case TabLocation.Right:
								return CaptionOrientation.HorizontalPlus180;
						}
						break;
					case CaptionOrientation.DefaultPlus180:
						switch ( this.TabLocation )
						{
							case TabLocation.Top:
								return CaptionOrientation.HorizontalPlus180;
							case TabLocation.Bottom:
								return CaptionOrientation.HorizontalPlus180;
							case TabLocation.Left:
								return CaptionOrientation.HorizontalPlus90;
							case TabLocation.Right:
								return CaptionOrientation.HorizontalPlus270;
						}
						break;
					case CaptionOrientation.DefaultPlus270:
						switch ( this.TabLocation )
						{
							case TabLocation.Top:
								return CaptionOrientation.HorizontalPlus270;
							case TabLocation.Bottom:
								return CaptionOrientation.HorizontalPlus270;
							case TabLocation.Left:
								return CaptionOrientation.HorizontalPlus180;
							case TabLocation.Right:
								return CaptionOrientation.Horizontal;
						}
						break;
				}
				// Reached when TabLocation matches none of the four cases above. Callers therefore
				// always receive one of the four Horizontal* values, never a Default* value.
				return CaptionOrientation.Horizontal;
			}
		}

		/// <summary>
		/// Determines if the tab is a vertical tab. It is vertical if the
		/// TabLocation is left or right.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		public bool IsVerticalTab
		{
			get
			{
				// Vertical depends only on the location, not on the caption orientation. Left and
				// Right tabs are vertical even with a Horizontal caption.
				switch ( this.TabLocation )
				{
					case TabLocation.Left:
					case TabLocation.Right:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Determines if the caption will be drawn vertically. It is vertical only
		/// if the caption orientation resolved is HorizontalPlus90 or HorizontalPlus270.
		/// Also, UltraTab.IsVerticalCaption uses this property.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		public bool IsVerticalCaption
		{
			get
			{
				// Uses the resolved orientation, so Default* values are first mapped through
				// TabLocation. For example, Left with Default gives HorizontalPlus270, which is
				// vertical.
				switch ( this.CaptionOrientationResolved )
				{
					case CaptionOrientation.HorizontalPlus90:
					case CaptionOrientation.HorizontalPlus270:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Determines if the text is rotated. Returns true when the orientation is either
		/// HorizontalPlus270 or HorizontalPlus180.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		protected internal bool IsRotatedCaption
		{
			get
			{
				// 180 and 270 count as rotated, so HorizontalPlus270 is both vertical and rotated,
				// while HorizontalPlus90 is vertical but not rotated.
				switch ( this.CaptionOrientationResolved )
				{
					case CaptionOrientation.HorizontalPlus180:
					case CaptionOrientation.HorizontalPlus270:
						return true;
					default:
						return false;
				}
			}
		}

		#endregion // CaptionOrientation

		#region ButtonStyle

		private UIElementButtonStyle buttonStyle = ButtonStyleDefault;

		/// <summary>
		/// Gets and sets the UI style of tab when HotTracking is set to True. 
		/// </summary>
		[ LocalizedDescription("LD_TabSettings_P_ButtonStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
        [ DefaultValue( UIElementButtonStyle.Default ) ]
		public virtual UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if ( this.buttonStyle != value )
				{
					if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof( UIElementButtonStyle ) );

                    this.buttonStyle = value;

					this.NotifyPropChange( TabPropertyIds.ButtonStyle );
				}
			}
		}

		#endregion ButtonStyle

		#region TabHeight

        private int tabHeight = TabHeightDefault;

		/// <summary>
		/// Specifies how many pixels tall a tab button will be.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ), LocalizedDescription("LD_TabSettings_P_TabHeight") ]
		[ DefaultValue( TabHeightDefault ) ]
		public virtual int TabHeight
		{
			get
			{
				return this.tabHeight;
			}
			set
			{
				if ( tabHeight != value )
				{
                    // Same rule as TabWidth: -1 means unset, and anything lower throws before the
                    // field changes.
                    if ( value < TabHeightDefault )
						throw new System.ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_161" ) );
                
                    tabHeight = value;

					this.NotifyPropChange( TabPropertyIds.TabHeight );
				}
			}
		}

		internal bool IsTabHeightSet
		{
			get
			{
				// Compares against the sentinel rather than checking for a positive value, so an
				// explicit 0 counts as set.
				return TabHeightDefault != this.TabHeight;
			}
		}

		#endregion TabHeight

		#region ScaleImages

		private ScaleImage scaleImage = ScaleImageDefault;

		/// <summary>
		/// Indicates if images should be scaled. 
		/// </summary>
		[ LocalizedDescription("LD_TabSettings_P_ScaleImages") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( ScaleImageDefault ) ]
		public virtual ScaleImage ScaleImages
		{
			get
			{
				return this.scaleImage;
			}
			set
			{
				if ( this.scaleImage != value )
				{
					if ( !Enum.IsDefined( typeof( ScaleImage ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( ScaleImage ) );

                    this.scaleImage = value;

					this.NotifyPropChange( TabPropertyIds.ScaleImages );
				}
			}
		}

		#endregion // ScaleImages

        #region ImageSize

		private Size imageSize = ImageSizeDefault;

		/// <summary>
		/// Specifies the image size for the images displayed in the images.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription( "LD_TabSettings_P_ImageSize" ) ]
		public virtual Size ImageSize
		{
			get
			{
				return this.imageSize;
			}
			set
			{
				if ( this.imageSize != value )
				{
					// Either dimension below zero throws. (0, 0) is allowed and is the default.
					if ( value.Width < 0 || value.Height < 0 )
						throw new System.NotSupportedException( SR.GetString( "LE_NotSupportedException_162" ) );

					this.imageSize = value;

					this.NotifyPropChange( TabPropertyIds.ImageSize );
				}
			}
		}

		/// <summary>
		/// Returns whether ImageSize property has been changed or not.
		/// </summary>
		/// <returns></returns>
		protected virtual bool ShouldSerializeImageSize()
		{
			return ImageSizeDefault != this.ImageSize;
		}

		/// <summary>
		/// Resets ImageSize to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSize()
		{
			// Goes through the setter, so a notification is raised only when the size actually
			// changes.
			this.ImageSize = ImageSizeDefault;
		}

		#endregion // ImageSize

		#region HotkeyPrefix

		private HotkeyPrefix hotkeyPrefix = HotKeyPrefixDefault;

		/// <summary>
		/// Specifies how the "&" character is treated.
		/// </summary>
		[ DefaultValue( HotKeyPrefixDefault ) ]
		[ LocalizedDescription( "LD_TabSettings_P_HotkeyPrefix" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public virtual HotkeyPrefix HotkeyPrefix		
		{
			get
			{
				return this.hotkeyPrefix;
			}
			set
			{
				if ( this.hotkeyPrefix != value )
				{
					if ( !Enum.IsDefined( typeof( HotkeyPrefix ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( HotkeyPrefix ) );

                    this.hotkeyPrefix = value;

					this.NotifyPropChange( TabPropertyIds.HotkeyPrefix );
				}
			}
		}

		#endregion // HotkeyPrefix

		#region ImageList

		private ImageList imageList = null;

		/// <summary>
		/// Specifies the ImageList object from which to fetch images to display on the tabs.
		/// </summary>
		[ DefaultValue( null ) ]
		[ LocalizedDescription( "LD_TabSettings_P_ImageList" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public virtual ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				if ( this.imageList != value )
				{
					this.imageList = value;

					this.NotifyPropChange( TabPropertyIds.ImageList );
				}
			}
		}

		#endregion // ImageList

		#region ScrollArrowStyle

		private ScrollArrowStyle scrollArrowStyle = ScrollArrowStyleDefault;

		/// <summary>
		/// Specifies the style of the scroll arrows.
		/// </summary>
		[ DefaultValue( ScrollArrowStyleDefault ) ]
		[ LocalizedDescription( "LD_TabSettings_P_ScrollArrowStyle" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public virtual ScrollArrowStyle ScrollArrowStyle
		{
			get
			{
				return this.scrollArrowStyle;
			}
			set
			{
				if ( this.scrollArrowStyle != value )
				{
					if ( !Enum.IsDefined( typeof( ScrollArrowStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( ScrollArrowStyle ) );

                    this.scrollArrowStyle = value;

					this.NotifyPropChange( TabPropertyIds.ScrollArrowStyle );
				}
			}
		}

		#endregion // ScrollArrowStyle

		#region Padding

		private Size padding = PaddingDefault;

		/// <summary>
		/// Specifies the amount of space between the edges of the tab button and its text/image elements.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription( "LD_TabSettings_P_Padding" ) ]
		public virtual Size Padding
		{
			get
			{
				return this.padding;
			}
			set
			{
				if ( this.padding != value )
				{
					// Either dimension below zero throws, and the old padding is kept. (0, 0) is
					// the default.
					if ( value.Width < 0 || value.Height < 0 )
						throw new System.NotSupportedException( SR.GetString( "LE_NotSupportedException_163" ) );

					this.padding = value;

					this.NotifyPropChange( TabPropertyIds.Padding );
				}
			}
		}

		/// <summary>
		/// Returns whether Padding property has been changed or not.
		/// </summary>
		/// <returns></returns>
		protected virtual bool ShouldSerializePadding()
		{
			return PaddingDefault != this.Padding;
		}

		/// <summary>
		/// Resets Padding to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPadding()
		{
			// Goes through the setter, so a notification is raised only when the padding actually
			// changes.
			this.Padding = PaddingDefault;
		}

		#endregion // Padding

        #region TabsPerRow

        /// <summary>
        /// Must match TabsPerRowDefault, which the DefaultValue attribute, Reset and
        /// ShouldSerialize all use.
        /// </summary>
        private int tabsPerRow = TabsPerRowDefault;

		/// <summary>
		/// Specifies the number of rows for the tabs.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_TabSettings_P_TabsPerRow") ]
		[DefaultValue( TabsPerRowDefault ) ]
		public virtual int TabsPerRow
		{
			get
			{
                return this.tabsPerRow;
			}
			set
			{
				if ( tabsPerRow != value )
				{
					// At least one tab per row is required. Zero or negative values throw, and the
					// old value is kept.
					if ( value < 1 )
						throw new System.ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_164" ) );

                    tabsPerRow = value;

					this.NotifyPropChange( TabPropertyIds.TabsPerRow );
				}
			}
		}

        #endregion // TabsPerRow

        #region MaxTabWidth

        private int maxTabWidth = MaxTabWidthDefault;

		/// <summary>
		/// Specifies the maximum width (in pixels) of the tab.
		/// </summary>
		[ DefaultValue( MaxTabWidthDefault ) ]
		[ Description("The maximum width for a tab item") ]
		[ Category("Appearance") ]
		public virtual int MaxTabWidth
		{
			get
			{
                return this.maxTabWidth;
			}
			set
			{
				if ( maxTabWidth != value )
				{
					// Only negative widths are rejected. 0 is accepted and is the default.
					if ( value < 0 )
						throw new System.ArgumentOutOfRangeException( "value", value, string.Format( "MaxTabWidth must be at least {0}", 0 ) );

                    maxTabWidth = value;

					this.NotifyPropChange( TabPropertyIds.MaxTabWidth );
				}
			}
		}

		#endregion // MaxTabWidth

		/// <summary>
		/// overrides the base class' OnSubObjectPropChanged and notifies the propertypage of the change.
		/// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Maps a change inside one of the four appearances to the property that owns it, so
            // listeners learn which appearance changed. Each Has check comes first, so holders
            // that were never created or are empty are skipped. Only the first match is forwarded.
            if ( this.HasTabAreaAppearance && propChange.Source == this.tabAreaAppearanceHolder.RootAppearance )
                this.NotifyPropChange( TabPropertyIds.TabAreaAppearance, propChange );
            else if ( this.HasHotTrackTabAppearance && propChange.Source == this.hotTrackTabAppearanceHolder.RootAppearance ) 
                this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance, propChange );
            else if ( this.HasSelectedTabAppearance && propChange.Source == this.selectedTabAppearanceHolder.RootAppearance ) 
                this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance, propChange );
            else if ( this.HasTabAppearance && propChange.Source == this.tabAppearanceHolder.RootAppearance ) 
                this.NotifyPropChange( TabPropertyIds.TabAppearance, propChange );

            // Always called, whether or not one of the appearances above matched.
            base.OnSubObjectPropChanged(propChange);
        }


		#region Reset

		/// <summary>
		/// Resets the tab settings back to the default values
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual void Reset( )
		{
			// Every step goes through the public setter or a Reset method. As a result, only the
			// properties that actually change raise a notification, and the enum and range checks
			// run on default values that always pass them.
			this.HotTracking = true; 

			this.ResetHotTrackTabAppearance( );

			this.ResetImageSize( );

			this.ResetInterTabSpacing( );

			this.ResetPadding( );

			this.ResetSelectedTabAppearance( );

			this.ResetTabAppearance( );

			this.ResetTabAreaAppearance( );

			this.ResetTag( );

			this.TabSizing = TabSizing.Default;

			this.TabButtonStyle = UIElementButtonStyle.Default;

			this.TabStyle = TabStyle.Default;

			this.AutoSelect = DefaultableBoolean.Default;
			// No range check applies to the delay, so any int written here is accepted as is.
			this.AutoSelectDelay = AutoSelectDelayDefault;
			this.ShowToolTips = ShowToolTipsDefault;
			this.TabLocation = TabLocationDefault;
			this.ShowCloseButton = ShowCloseButtonDefault;
			this.ShowButtonSeparators = ShowButtonSeparatorsDefault;
			this.ScrollButtons = ScrollButtonsDefault;
			this.TabWidth = TabWidthDefault;
			this.TabHeight = TabHeightDefault;
			this.ScaleImages = ScaleImageDefault;
			this.CaptionOrientation = CaptionOrientationDefault;
			this.ButtonStyle = ButtonStyleDefault;
			this.HotkeyPrefix = HotKeyPrefixDefault;
			// Clearing the image list counts as the default. ShouldSerialize treats any non-null
			// list as a change.
			this.ImageList = null;
			this.ScrollArrowStyle = ScrollArrowStyleDefault;

			this.TabsPerRow = TabsPerRowDefault;
			this.MaxTabWidth = MaxTabWidthDefault;
		}

		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Called to determine if any of the properties have been modified.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual bool ShouldSerialize( )
		{
			// True as soon as any single property differs from its default. Each entry must stay
			// in step with the matching default constant and with Reset. Otherwise the designer
			// writes out values that Reset would not restore, or drops values that were changed.
			return 
				!this.HotTracking || 
				this.ShouldSerializeTabAreaAppearance( ) ||
				(TabSizing.Default) != this.TabSizing ||
                (UIElementButtonStyle.Default) != this.TabButtonStyle ||				
				(TabStyle.Default) != this.TabStyle ||
                ShowToolTipsDefault != this.ShowToolTips ||
				DefaultableBoolean.Default != this.AutoSelect ||
				AutoSelectDelayDefault != this.AutoSelectDelay ||
				this.ShouldSerializeTabAppearance( ) ||
				this.ShouldSerializeSelectedTabAppearance( ) ||
				this.ShouldSerializeHotTrackTabAppearance( ) ||
				TabLocationDefault != this.TabLocation || 
				ShowCloseButtonDefault != this.ShowCloseButton || 
                ScrollButtonsDefault != this.ScrollButtons ||
                ! ShowButtonSeparatorsDefault.Equals( this.ShowButtonSeparators ) ||
                this.ShouldSerializeInterTabSpacing( ) ||
                TabWidthDefault != this.TabWidth ||
				( CaptionOrientation.Default ) != this.CaptionOrientation ||
				( UIElementButtonStyle.Default ) != this.ButtonStyle ||
                TabHeightDefault != this.TabHeight ||
				ScaleImageDefault != this.ScaleImages ||
				( ImageSizeDefault != this.ImageSize ) ||
				HotKeyPrefixDefault != this.HotkeyPrefix ||
				null != this.ImageList ||
				ScrollArrowStyleDefault != this.ScrollArrowStyle || 
				PaddingDefault != this.Padding ||
				MaxTabWidthDefault != this.MaxTabWidth ||
                TabsPerRowDefault != this.TabsPerRow;
		}

		#endregion ShouldSerialize

    }

}
