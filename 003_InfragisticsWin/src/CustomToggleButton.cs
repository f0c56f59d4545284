using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	/// <summary>
	/// Element which which normally cycles between checked/unchecked but can also cylce a third "indeterminate" state.
	/// </summary>
	public class CustomToggleButton : Infragistics.Win.ImageAndTextButtonUIElement
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The <see cref="Infragistics.Win.UIElement"/> to which this element will belong.</param>
		/// <param name="buttonType">UIElementButtonType - indicates the buttonType of this element.</param>
		public CustomToggleButton(UIElement parent, UIElementButtonType buttonType) : base(parent, buttonType)
		{

		}
		#endregion

		#region Overrides

		/// <summary>
		/// Initializes an appearance for this element.
		/// </summary>
		/// <param name="appearance">The appearance to initialize.</param>
		/// <param name="requestedProps">The properties to initialize.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// Check state elements...
			//
			this.CheckUIElement.CheckEditor.ResolveAppearance(ref appearance, ref requestedProps, this.IsMouseOver);

			// Specified appearance elements...
			//
			EmbeddableUIElementBase elem = this.CheckUIElement.CheckEditor.ElementBeingEdited;

			// The owner's appearance is resolved only while the editor has an element being
			// edited, and it runs after the check editor's state appearance.
			if (elem != null)
				elem.Owner.ResolveAppearance(elem.OwnerContext, ref appearance, ref requestedProps);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Null when the parent is not an EmbeddableCheckUIElement. Only PositionChildElements
		/// checks for that; the other members dereference it directly.
		/// </summary>
		private EmbeddableCheckUIElement CheckUIElement
		{
			get
			{
				return this.parentElement as EmbeddableCheckUIElement;
			}
		}
		#endregion		
	    
		#region Base Class Overrides

		#region OnMouseDown
		
		/// <summary>
		/// Called when a mouse down message is received.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		/// <param name="adjustableArea">If true, the mouse is positioned in an adjustable area and will allow for adjusting the borders.</param>
		/// <param name="captureMouseForElement">If set to a non-null value, that element will get a MouseUp msg even if the mouse is not over 
		/// it when the button comes up. To cancel mouse capture, set this value to null from the MouseUp method.
		/// </param>
		/// <returns>True if handled.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Only the left button is handled. Other buttons return false without reaching the
			// base.
			if( e.Button == MouseButtons.Left )
			{
				// Need to call the mousedown event first so that the editor will have an
				// element being edited
				//
				if (this.CheckUIElement.RaiseMouseDownEvent(this, e, false))
				{
					// If we are in edit mode then we want to call the base class mouse down.
					//
					if (this.CheckUIElement.CheckEditor.IsInEditMode)
						base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

					// The base result is ignored; the return value follows RaiseMouseDownEvent
					// alone.
					return true;
				}
				else
				{
					// If we are in edit mode then we want to call the base class mouse down.
					//
					if (this.CheckUIElement.CheckEditor.IsInEditMode)
						base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
				}
			}

			return false;
		}

		/// <summary>
		/// Called when the checkbox is clicked on.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			// State cycling is delegated to the check editor rather than done by this element.
			this.CheckUIElement.CheckEditor.SetNextState();
		}	
		#endregion	
	
		#region PositionChildElements
		
		/// <summary>
		/// Used to postion the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();

			// Set the buttons properties.
			//
			this.WrapText = true;
			// Without a check parent, HotkeyPrefix keeps its current value.
			if ( this.CheckUIElement != null )
			{
				// The owner decides per context whether hotkey prefixes are drawn.
				bool	resolvedWithShow =this.CheckUIElement.Owner.ShowHotkeyPrefix(this.CheckUIElement.OwnerContext);
                this.HotkeyPrefix = resolvedWithShow ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
			}

		}

		#endregion	
    
		/// <summary>
		/// Returns the button style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// Always borderless, whatever style the base or an appearance would give.
				return UIElementButtonStyle.Borderless;
			}
		}

		#endregion
    
	}
}
