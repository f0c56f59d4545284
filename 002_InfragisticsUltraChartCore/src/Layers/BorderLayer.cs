namespace Infragistics.UltraChart.Core.Layers
{
	using System;

	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;

	/// <summary>
	/// Summary description for BorderLayer.
	/// </summary>
	public class BorderLayer : Layer
	{
		#region Variables

		/// <summary>
		/// Used as the fill color. It is set only through Get/SetBackgroundColor, never from the
		/// appearance.
		/// </summary>
		private System.Drawing.Color backgroundColor = DefaultConstants.D_TitleLayerBackgroundColor;
		private System.Drawing.Color borderColor = System.Drawing.Color.Navy;

		private System.Drawing.Image backgroundImage = null;
		private Infragistics.UltraChart.Shared.Styles.ImageFitStyle image_fit_style = DefaultConstants.D_BackImageFitStyle;
		#endregion

		
		public BorderLayer( IChartComponent component, ChartCore core )
			: base( component, core )
		{
		}
		
		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance( ChartAppearanceTypes.CHART_BORDER );
		}

		#region GetBackgroundColor
		/// <summary>
		/// [Obsolete] Gets the layer background color.
		/// </summary>
		/// <returns>
		/// A Color value indicating the layer background color
		/// that is to be applied to the scene graph produced by this layer.
		/// </returns>
		public System.Drawing.Color GetBackgroundColor()
		{
			return this.backgroundColor;
		}
		#endregion

		#region SetBackgroundColor
		/// <summary>
		/// [Obsolete] Sets the layer background color.
		/// </summary>
		/// <param name="color">
		/// A Color value indicating the layer background color
		/// that is to be applied to the scene graph produced by this layer.
		/// </param>
		public void SetBackgroundColor( System.Drawing.Color color )
		{
			this.backgroundColor = color;
		}
		#endregion
        
		#region GetBorderColor
		/// <summary>
		/// Gets the layer border color.
		/// </summary>
		/// <returns>
		/// A Color value indicating the layer border color.
		/// </returns>
		public System.Drawing.Color GetBorderColor()
		{
			return this.borderColor;
		}
		#endregion

		#region SetBorderColor
		/// <summary>
		/// Sets the layer border color.
		/// </summary>
		/// <param name="color">
		/// A Color value indicating the layer border color.
		/// </param>
		public void SetBorderColor( System.Drawing.Color color )
		{
			this.borderColor = color;
		}
		#endregion

		#region GetBackgroundImage
		/// <summary>
		/// Obsolete - This property will be removed in future releases.
		/// </summary>
		public System.Drawing.Image GetBackgroundImage()
		{
			return this.backgroundImage;
		}
		#endregion

		#region SetBackgroundImage
		/// <summary>
		/// Obsolete - This property will be removed in future releases.
		/// </summary>
		public void SetBackgroundImage( System.Drawing.Image backImage )
		{
			this.backgroundImage = backImage;
		}
		#endregion

		#region BackgroundImageStyle
		/// <summary>
		/// The fit style of the Image used as the chart's background (see BackgroundImage).  This property
		/// can be used to specify if whether the background image is stretched or tiled as a background.
		/// </summary>
		public Infragistics.UltraChart.Shared.Styles.ImageFitStyle BackgroundImageStyle
		{
			get { return this.image_fit_style; }
			set { this.image_fit_style = value; }
		}
		#endregion


		/// <summary>
		/// The bounds inside the border: its thickness and the part of the rounded corners are left out.
		/// </summary>
		public override System.Drawing.Rectangle GetInnerBounds()
		{
			BorderAppearance ba = (BorderAppearance)GetAppearance();
			// Keeps content clear of the stroke and about 30% of the corner radius, using integer
			// math. Thickness 2 and radius 10 give 2 + 3 = 5, so each side moves in by 5. No
			// appearance means no inset.
			int inset = ba == null ? 0 : ba.Thickness + ba.CornerRadius * 3 / 10;
			return System.Drawing.Rectangle.Inflate( outerBounds, -inset, -inset );
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph( scene );

			//find out if the user wants a border drawn around the chart
			BorderAppearance ba = (BorderAppearance)GetAppearance();
			
			//fix the location and size of the box so it doesn't bleed off the graph & create the box
            int hThickness = ba.Thickness / 2;
            Infragistics.UltraChart.Core.Primitives.Box border = new Box(
                    new System.Drawing.Point( outerBounds.X + hThickness,
                                outerBounds.Y + hThickness),
                    outerBounds.Width - ba.Thickness,
                    outerBounds.Height - ba.Thickness);
            
			//from obsoleted calls to Get/SetBackgroundColor
			border.fillColor = this.backgroundColor;
			
			//from appearance object
			border.drawColor = border.PE.Stroke  = ba.Color;
            border.PE.StrokeWidth = ba.Thickness;
			border.lineStyle = new Infragistics.UltraChart.Shared.Styles.LineStyle();
			border.lineStyle.DrawStyle = ba.DrawStyle;
            border.Roundness = ba.CornerRadius;
			border.Path = Path;  //hyperlinking
			// Raised borders get a diagonal gradient fill.
			if ( ba.Raised )
			{
				border.PE.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.DiagonalLeft2;
			}
			
			// An image takes the place of the color fill.
			if ( this.backgroundImage != null )
			{
				border.PE.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Image;
				border.PE.FillImage = this.backgroundImage;
				border.PE.ImageFitStyle = this.BackgroundImageStyle;
				border.PE.ImageWrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
			}
			else
			{
				// A color counts as light when any channel is above 128. Raised borders darken
				// light backgrounds by 40 and brighten dark ones by 40.
				bool bIsColorGood = this.backgroundColor.R > 128 || this.backgroundColor.G > 128 || this.backgroundColor.B > 128;

				// override the appearance class if raised is set
				if ( ba.Raised )
				{					
					if ( bIsColorGood )
					{
						border.fillColor = MiscFunctions.BrightenColor( this.backgroundColor, -40 );
					}
					else
					{
						border.fillColor = MiscFunctions.BrightenColor( this.backgroundColor, 40 );
					}
				}
				else
				{
					border.fillColor = this.backgroundColor;
				}				
			}
			
			//add the box to the scene graph
			scene.Add( border );
		}
	}
}
