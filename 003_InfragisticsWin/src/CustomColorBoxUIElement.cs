/*
 * Lays out and drives a grid of color buckets for a CustomColorBox control. The control's
 * DisplayStyle picks one of two shapes. VisualStudio gets an 8 by 8 grid: 48 fixed colors plus 16
 * entries from the control's CustomColors. Any other style gets an 8 by 5 grid of 40 fixed colors,
 * framed by an automatic button above and a more-colors button below. PositionChildElements
 * rebuilds the bucket array on each layout pass, and the rest of the class treats that array as a
 * row-major grid where index = row * 8 + column. The focused bucket is the shared state:
 * ShiftFocus moves it by arrow key, SelectedColor reads it and sets it by color, and FocusElement
 * repaints the old and new buckets when it changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Design;
namespace Infragistics.Win
{
	/// <summary>
	/// A Ui Element for a CustomColorBox.
	/// </summary>
	public class CustomColorBoxUIElement: ControlUIElementBase
	{
		
		#region Private Member Variables
		/// <summary>
		/// Created lazily by the ShowMoreColorsButton property and kept across layout passes. Only
		/// the non-VisualStudio layout places it, and OnDispose releases it.
		/// </summary>
		CustomColorBoxHotTrackingButtonUIElement showMoreColorsButton	= null;
		/// <summary>
		/// Bucket that holds keyboard focus and supplies SelectedColor. PositionAndSizeColorBuckets
		/// resets it to the first bucket when it is null or not found in the array just built.
		/// </summary>
		CustomColorBoxHotTrackingButtonUIElement focusedElement			= null;
		/// <summary>
		/// Buckets in row-major order, eight per row: 64 long in the VisualStudio layout and 40
		/// otherwise. It stays null until the first layout pass.
		/// </summary>
		CustomColorBoxHotTrackingButtonUIElement[] colorElements		= null;
		/// <summary>
		/// Created on first use by the ToolTip property and disposed in OnDispose.
		/// </summary>
		ToolTip toolTip													= null;
		#endregion Private Member Variables

		#region Constructors

		/// <summary>
		/// Constructor for the CustomColorBoxUIElement
		/// </summary>
		/// <param name="colorChooser">CustomColorBox that is associated with this UIElement.</param>
		public CustomColorBoxUIElement( CustomColorBox colorChooser ) : base( colorChooser, colorChooser )
		{
		}

		#endregion Constructors

		#region Drawing Methods
			
		/// <summary>
		/// Replaces colorElements with a new set of buckets and gives each a fixed rectangle
		/// relative to this element. The parameter picks the 64-bucket or the 40-bucket palette,
		/// and PositionChildElements adds the buckets to ChildElements afterwards.
		/// </summary>
		private void PositionAndSizeColorBuckets( bool ShowCustomColors )
		{
			if ( ShowCustomColors )
			{
				// Indexes 0 to 47 hold fixed colors, six rows of eight, and indexes 48 to 63 form
				// the last two rows.
				this.colorElements = new CustomColorBoxHotTrackingButtonUIElement[64];
				
				// Each fixed bucket wraps a new CustomColor around a System.Drawing color. Its
				// array position alone decides its grid cell through the loop below.
				this.colorElements[0]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.White )					);
				this.colorElements[1]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255,192,192)	));
				this.colorElements[2]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255, 224,192 )	));
				this.colorElements[3]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 223,  255,192 )	));
				this.colorElements[4]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 192, 255,192 )	));
				this.colorElements[5]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 192 ,255,255 )	));
				this.colorElements[6]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 192 ,192,255 )	));
				this.colorElements[7]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255 ,192,255 )	));

				this.colorElements[8]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 224, 224,224 )	));
				this.colorElements[9]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255, 128,128 )	));
				this.colorElements[10]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255, 192,128 )	));
				this.colorElements[11]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255, 255,128 )	));
				this.colorElements[12]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 128, 255,128 )	));
				this.colorElements[13]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 128, 255,255 )	));
				this.colorElements[14]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 128, 128,255 )	));
				this.colorElements[15]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255, 128,255 )	));

				this.colorElements[16]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Silver						));
				this.colorElements[17]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Red							));
				this.colorElements[18]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255, 128,0)		));
				this.colorElements[19]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Yellow						));
				this.colorElements[20]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Lime						));
				this.colorElements[21]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Aqua						));
				this.colorElements[22]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Blue							));
				this.colorElements[23]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Magenta						));
					
				this.colorElements[24]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Gray							));
				this.colorElements[25]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 192, 0,0)		));
				this.colorElements[26]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 192, 64,0)		));
				this.colorElements[27]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 192, 192,0)		));
				this.colorElements[28]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0, 192,0)			));
				this.colorElements[29]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0, 192,192)		));
				this.colorElements[30]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0, 0,192)			));
				this.colorElements[31]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 192, 0,192)		));

				this.colorElements[32]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 64, 64,64)		));
				this.colorElements[33]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Maroon						));
				this.colorElements[34]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 128, 64,0)		));
				this.colorElements[35]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Olive						));
				this.colorElements[36]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Green						));
				this.colorElements[37]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Teal						));
				this.colorElements[38]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Navy						));
				this.colorElements[39]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Purple						));
					
				this.colorElements[40]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Black						));
				this.colorElements[41]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 64, 0,0)			));
				this.colorElements[42]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 128, 64,64)		));
				this.colorElements[43]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 64, 64,0)			));
				this.colorElements[44]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0, 64,0)			));
				this.colorElements[45]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0, 64,64)			));
				this.colorElements[46]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0, 0,64)			));
				this.colorElements[47]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 64, 0,64)			));

				// These sixteen buckets read CustomColorBox.CustomColors by position, so that
				// collection needs at least 16 entries. They pass true to the constructor, where
				// the fixed buckets pass nothing.
				this.colorElements[48]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[0], true);
				this.colorElements[49]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[1], true);
				this.colorElements[50]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[2], true);
				this.colorElements[51]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[3], true);
				this.colorElements[52]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[4], true);
				this.colorElements[53]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[5], true);
				this.colorElements[54]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[6], true);
				this.colorElements[55]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[7], true);
				this.colorElements[56]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[8], true);
				this.colorElements[57]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[9], true);
				this.colorElements[58]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[10], true);
				this.colorElements[59]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[11], true);
				this.colorElements[60]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[12], true);
				this.colorElements[61]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[13], true);
				this.colorElements[62]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[14], true);
				this.colorElements[63]	= new CustomColorBoxHotTrackingButtonUIElement( this, this.CustomColorBox.CustomColors[15], true);

				// The loop fills 8 rows of 8 cells, so index runs 0 to 63 and matches the array
				// length exactly.
				int index = 0;
				const int xOffset = 4;
				const int yOffset = 4;
				// Iterate through the bucket containers and position them.
				for ( int row = 0; row < 8; row++ )
				{
					for ( int column = 0; column < 8; column++ ) 
					{
						// Cells are 24 pixels square, starting 4 pixels in. For row 2, column 3
						// (index 19) the rectangle is x = 3*24+4 = 76, y = 2*24+4 = 52, size 24 by
						// 24.
						Rectangle newRect = new Rectangle( ( column * 24 + xOffset ), ( row * 24 + yOffset ), 24, 24 );

						this.colorElements[index].Rect = newRect;
							
						index++;
					}
				}
			}
			else
			{
				// Forty fixed colors in five rows of eight; this layout uses no entries from
				// CustomColors.
				this.colorElements = new CustomColorBoxHotTrackingButtonUIElement[40];
		
				this.colorElements[0]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.Black						));

				this.colorElements[1]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 153,51,0)		));
				this.colorElements[2]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 51,51,0)			));
				this.colorElements[3]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0,51,0)			));
				this.colorElements[4]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0,51,102)		));
				this.colorElements[5]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0,0,128)			));
				this.colorElements[6]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 51, 51,153)		));
				this.colorElements[7]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 51, 51, 51)		));

				this.colorElements[8]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 128,0,0)			));
				this.colorElements[9]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255,102,0)		));
				this.colorElements[10]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 128, 128,0)		));
				this.colorElements[11]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0,128,0)			));
				this.colorElements[12]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0,128,128)		));
				this.colorElements[13]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0,0,255)			));
				this.colorElements[14]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 102,102,153)		));
				this.colorElements[15]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 128,128,128)		));

				this.colorElements[16]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255,0,0)			));
				this.colorElements[17]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255,153,0)		));
				this.colorElements[18]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 153,204,0)		));
				this.colorElements[19]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 51,153,102)		));
				this.colorElements[20]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 51,204,204)		));
				this.colorElements[21]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 51,102,255)		));
				this.colorElements[22]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 128,0,128)		));
				this.colorElements[23]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 153,153,153)		));
				
				this.colorElements[24]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255,0,255)		));
				this.colorElements[25]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255,204,0)		));
				this.colorElements[26]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255,255,0)		));
				this.colorElements[27]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0,255,0)			));
				this.colorElements[28]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0,255,255)		));
				this.colorElements[29]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 0,204, 255)		));
				this.colorElements[30]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 153,51,102)		));
				this.colorElements[31]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 192, 192,192)		));

				this.colorElements[32]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255, 153,204)		));
				this.colorElements[33]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255, 204,153)		));
				this.colorElements[34]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255, 255,153)		));
				this.colorElements[35]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 204,255,204)		));
				this.colorElements[36]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 204,255,255)		));
				this.colorElements[37]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 153,204,255)		));
				this.colorElements[38]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 204,153,255)		));
				this.colorElements[39]	= new CustomColorBoxHotTrackingButtonUIElement( this, new CustomColor( System.Drawing.Color.FromArgb( 255,255,255)		));
				
				int index			= 0;
				// Iterate through the bucket containers and position them.
				int xOffset			= 3;
				// The grid starts at y 26, just below the automatic button, which
				// PositionChildElements places at y 2 with height 23 so it ends at 25.
				int yOffset			= 26;
				for	( int row = 0; row < 5; row++ )
				{
					for ( int column = 0; column < 8; column++ ) 
					{
						// Cells are 18 pixels square. The last row (row 4) ends at 26 + 5*18 =
						// 116, exactly where the more-colors button begins. The eight columns span
						// x 3 to 147, lining up with that button's 144-pixel width from x 2.
						Rectangle newRect = new Rectangle( ( column * 18 + xOffset ), ( row * 18 + yOffset ), 18, 18 );

						this.colorElements[index].Rect = newRect;
							
						index++;
					}
				}
			}

			// Keeps the existing focused bucket only if it is found in the freshly built array;
			// otherwise focus falls back to index 0. This way FocusElement and ShiftFocus have a
			// bucket to start from after any layout pass.
			if ( this.focusedElement == null || Array.IndexOf( this.colorElements, this.focusedElement ) < 0 )
				this.focusedElement = this.colorElements[0];
		}

		#endregion Drawing Methods

		#region Overridden Methods

		/// <summary>
		/// Gives the control input focus before the base class processes the press, so a click in
		/// the palette is followed by keyboard navigation through ShiftFocus.
		/// </summary>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			// Ensure acquire focus.
			if (!this.CustomColorBox.Focused)
			{
				this.CustomColorBox.Focus();
			}

			return base.OnPreMouseDown (ref msgInfo);
		}

		/// <summary>
		/// Clears and rebuilds the whole child list on each pass. The buckets have to be children
		/// for hit testing to reach them.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Note: ChildElement positioning of the child elements is necessary
			// for the hit testing to get appropriate bucket that this parent is
			// resposible for.
			ChildElements.Clear();
			// The VisualStudio style gets only the 64-bucket grid. Any other style gets the
			// 40-bucket grid plus the two wide buttons.
			if ( CustomColorBox.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio )
				PositionAndSizeColorBuckets( true );
			else
			{
				PositionAndSizeColorBuckets( false );

				// A new automatic button is made on every pass, unlike the more-colors button,
				// which comes from the cached property.
				CustomColorBoxAutomaticTrackingButtonUIElement autoColor		= new CustomColorBoxAutomaticTrackingButtonUIElement( this, SystemColors.WindowText );
				
				// Configure the size of these siabling non-float buttons.
				this.ShowMoreColorsButton.Rect							= new Rectangle( 2, 116, 144, 23 );
				
				// Both wide buttons are 144 pixels wide from x 2. The automatic button covers y 2
				// to 24 and the more-colors button y 116 to 138, leaving the bucket grid between
				// them.
				autoColor.Rect							= new Rectangle( 2, 2, 144, 23 );

				// Configure the text of these siabling non-float buttons.
				this.ShowMoreColorsButton.Text				= SR.GetString("LDR_CustomColorBoxUIElement_MoreColors");
				
				autoColor.Text				= SR.GetString("LDR_CustomColorBoxUIElement_Automatic");

				// Add these non-float buttons to the control's collection for positioning.
				ChildElements.Add( this.ShowMoreColorsButton								);
				ChildElements.Add( autoColor														);
			}				
			// Buckets are appended last in both layouts, in array order.
			ChildElements.AddRange( this.colorElements											);
		}

		#endregion Overridden Methods

		#region Properties

		/// <summary>
		/// Lazily creates the bucket-type element used as the more-colors button, so repeated
		/// layout passes reuse one instance.
		/// </summary>
		private CustomColorBoxHotTrackingButtonUIElement ShowMoreColorsButton
		{
			get
			{
				if ( this.showMoreColorsButton == null )
					this.showMoreColorsButton = new CustomColorBoxHotTrackingButtonUIElement( this );

				return this.showMoreColorsButton;
			}
		}

		internal CustomColorBox CustomColorBox
		{
			get
			{
				// This cast holds because the constructor passes the CustomColorBox to the base
				// class as the control.
				return ( CustomColorBox )this.Control;
			}
		}

		/// <summary>
		/// Invalidates the old bucket before switching and the new one after, so both repaint with
		/// their changed focus state. It expects focusedElement to be set already, which a layout
		/// pass ensures.
		/// </summary>
		internal void FocusElement(CustomColorBoxHotTrackingButtonUIElement newBucket)
		{
			this.focusedElement.Invalidate();
			this.focusedElement = newBucket;
			this.focusedElement.Invalidate();
		}

		internal void ShowColorPicker()
		{
			// Opens the picker only for a focused bucket whose IsCustomizable is true, seeded with
			// that bucket's current color.
			if ( this.focusedElement != null && this.focusedElement.IsCustomizable )
				this.focusedElement.ShowColorPicker( this.focusedElement.CustomColor.Color );
		}

		/// <summary>
		/// Moves focus one cell in the grid for an arrow key and leaves it unchanged at an edge.
		/// After a move it raises the control's color-changed notification with the new bucket's
		/// color and repaints this element.
		/// </summary>
		internal void ShiftFocus( System.Windows.Forms.Keys key )
		{
			// Any other key returns at once, without raising a color change.
			if ( key != Keys.Right && key != Keys.Left && key != Keys.Up && key != Keys.Down )
				return;

			bool isVS = this.CustomColorBox.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio;

			// Navigation works on the flat index: row is index / 8 and column is index % 8.
			int focusedIndex = Array.IndexOf( this.colorElements, focusedElement );

			switch ( key )
			{
				case Keys.Up:
				{
					// Indexes 0 to 7 form the top row, so Up stops there; otherwise moving up
					// subtracts one row of 8.
					if ( focusedIndex < 8 )
						return;
					focusedIndex -= 8;
					break;
				}
				case Keys.Down:
				{
					// The bottom row starts at 32 in the 40-bucket grid and at 56 in the 64-bucket
					// grid, so any index past 31 or 55 cannot move down. For example, in the
					// VisualStudio layout index 50 moves down to 58, while 58 stays put.
					int comparator = 31;
					if ( isVS )
						comparator = 55;

					if ( focusedIndex > comparator )
						return;

					focusedIndex += 8;
					break;
				}
				case Keys.Left:
				{
					// A multiple of 8 is the first column of a row; index 0 is caught by both
					// tests.
					if ( focusedIndex <= 0 || focusedIndex % 8 == 0 )
						return;
					focusedIndex--;
					break;
				}
				case Keys.Right:
				{
					int comparator = 40;
					if ( isVS )
						comparator = 63;

					// (focusedIndex + 1) % 8 == 0 marks the last column, for example index 15 in
					// either layout. Together with the comparator, this keeps the incremented
					// index inside the array.
					if ( focusedIndex >= comparator || (focusedIndex + 1) % 8 == 0 )
						return;
					focusedIndex++;
					break;
				}
			}

			// Sets the field directly rather than through FocusElement; the whole element is
			// invalidated below instead.
			this.focusedElement = this.colorElements[focusedIndex];

			// Raised on every successful move, so each arrow step reports the newly focused color.
			this.CustomColorBox.FireColorChanged( this.focusedElement.CustomColor.Color );

			this.Invalidate();
		}

		/// <summary>
		/// Compares the four channels only. Color's own equality also compares name and known-color
		/// state, so a named color and a FromArgb color with the same channels would otherwise not
		/// match.
		/// </summary>
		private bool MatchesRGBA( Color lVal, Color rVal )
		{
			if ( lVal.R == rVal.R && lVal.G == rVal.G && lVal.B == rVal.B && lVal.A == rVal.A )
				return true;
			return false;
		}

		/// <summary>
		/// Reads the focused bucket's color. It falls back to White when there is no focused bucket
		/// or the bucket has no CustomColor.
		/// </summary>
		internal Color SelectedColor
		{
			get
			{
				if ( this.focusedElement == null )
					return Color.White;

				if ( this.focusedElement.CustomColor == null )
					return Color.White;

				return this.focusedElement.CustomColor.Color;
			}
			set
			{
				// Nothing happens before the first layout pass builds the array, or when no bucket
				// matches; the previous focus stays.
				if ( colorElements != null )
				{
					// Scans in index order and focuses the first bucket whose channels match, so
					// when a color appears in several buckets the lowest index wins.
					for ( int i = 0; i <= colorElements.GetUpperBound(0); i++ )
					{
						if ( MatchesRGBA( colorElements[i].CustomColor.Color, value ) )
						{
							// In the VisualStudio layout, a value whose Name is White is sent to
							// bucket 0, which holds Color.White.
							if ( value.Name == "White" && this.CustomColorBox.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio )
							{
								this.FocusElement( colorElements[0] );
								return;
							}
							else
							{
								this.FocusElement( colorElements[i] );
								return;
							}
						}
					}
				}
			}
		}

		internal CustomColorBoxHotTrackingButtonUIElement FocusedElement
		{
			get
			{
				return this.focusedElement;
			}
		}

		/// <summary>
		/// Creates one ToolTip on first access with its delays set to zero and returns the same
		/// instance afterwards.
		/// </summary>
		internal ToolTip ToolTip
		{
			get
			{
				if ( this.toolTip == null )
				{
					this.toolTip = new ToolTip();

					this.toolTip.InitialDelay	= 0;
					// In the WinForms ToolTip, setting AutomaticDelay also recomputes the related
					// delays from its value, so with 0 they end at zero too. AutoPopDelay is then
					// set explicitly after it.
					this.toolTip.AutomaticDelay = 0;
					this.toolTip.AutoPopDelay	= 0;

				}

				return this.toolTip;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Returns the bucket's row-major position, or -1 when the element is not among the current
		/// buckets. Row and column follow as index / 8 and index % 8.
		/// </summary>
		internal int GetIndexOfColorBucket( CustomColorBoxHotTrackingButtonUIElement element )
		{
			return Array.IndexOf( this.colorElements, element );
		}

		#endregion Methods

		#region Dispose

		/// <summary>
		/// Releases the cached button and tooltip and clears their fields, so the lazy properties
		/// would build new ones if used again. The base class then finishes disposal.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.showMoreColorsButton != null )
			{
				this.showMoreColorsButton.Dispose();
				this.showMoreColorsButton = null;
			}

			if ( this.toolTip != null )
			{
				this.toolTip.Dispose();
				this.toolTip = null;
			}

			base.OnDispose ();
		}

		#endregion Dispose

	}
}
