/*
 * Reserves a strip of the chart area for the legend and draws its framed background. SetBounds
 * takes the full area, and CalculateInnerBounds cuts spanPercentage of the width or height from
 * the side the appearance names, leaving the rest as innerBounds. FillSceneGraph draws the box
 * inside the appearance margins, and GetInnerDrawRect returns that box shrunk by boundsBuffer on
 * each side.
 */
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;

using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
	public class LegendLayer : ChartLayer
	{
		protected ChartLayer chart = null;
		/// <summary>
		/// Padding in pixels between the frame and the area GetInnerDrawRect returns.
		/// </summary>
		protected int boundsBuffer = 5;
		protected int iconBuffer = 8;
		/// <summary>
		/// Share of the full width or height, in percent, given to the legend.
		/// </summary>
		protected int spanPercentage = 25;

		public LegendLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Legend);
		}

		public void SetChart(ChartLayer chart) 
		{ 
			this.chart = chart; 
		}

		public override void SetData(Infragistics.UltraChart.Data.IChartData data) 
		{ 
			this.data = data; 
		}

		public override void SetBounds(Rectangle bounds)
		{
			// outerBounds must be set first, because CalculateInnerBounds reads it and then
			// narrows it.
			this.outerBounds = bounds;
			this.CalculateInnerBounds();
		}

		/// <summary>
		/// Takes the legend's share of the bounds on the side that LegendAppearance.Location names:
		/// outerBounds becomes the legend's area and innerBounds what is left to the chart.
		/// </summary>
		protected override void CalculateInnerBounds()
		{
			LegendAppearance appearance = (LegendAppearance)GetAppearance();
			Rectangle all = this.outerBounds;
			// An 800 by 400 area at 25 percent gives w 200 and h 100. With Right, the legend spans
			// X 600 to 800 and the chart keeps the first 600 pixels. Any other location leaves
			// both rectangles as the full area.
			int w = all.Width * spanPercentage / 100, h = all.Height * spanPercentage / 100;
			this.innerBounds = all;
			switch (appearance.Location)
			{
				case LegendLocation.Left:
					this.outerBounds.Width = w;
					this.innerBounds = new Rectangle(all.X + w, all.Y, all.Width - w, all.Height);
					break;
				case LegendLocation.Right:
					this.outerBounds = new Rectangle(all.Right - w, all.Y, w, all.Height);
					this.innerBounds.Width = all.Width - w;
					break;
				case LegendLocation.Top:
					this.outerBounds.Height = h;
					this.innerBounds = new Rectangle(all.X, all.Y + h, all.Width, all.Height - h);
					break;
				case LegendLocation.Bottom:
					this.outerBounds = new Rectangle(all.X, all.Bottom - h, all.Width, h);
					this.innerBounds.Height = all.Height - h;
					break;
			}
		}

		public override bool IsVisible()
		{
			LegendAppearance appearance = (LegendAppearance)GetAppearance();
			return appearance.Visible;
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			LegendAppearance appearance = (LegendAppearance)GetAppearance();
			Rectangle rect = GetOuterDrawRect();

			// Margins larger than the legend area give a non-positive size, and then nothing is
			// drawn.
			if (rect.Width <= 0 || rect.Height <= 0) return;

			Box outerbox = new Box(rect);
			outerbox.fillColor = Color.FromArgb(appearance.AlphaLevel, appearance.BackgroundColor);
			outerbox.drawColor = appearance.BorderColor;
			// A zero border thickness hides the outline by using an empty colour.
			if (appearance.BorderThickness == 0) outerbox.drawColor = Color.Empty;

			outerbox.PE.StrokeWidth		= appearance.BorderThickness;
			outerbox.lineStyle.DrawStyle = appearance.BorderStyle;
			outerbox.Path				= this.Path;
			scene.Add(outerbox);
		}

		protected Rectangle GetOuterDrawRect() 
		{
			LegendAppearance appearance = (LegendAppearance)GetAppearance();

			// Width and height are one pixel smaller than the margins alone would give. A 200-wide
			// legend with 5-pixel margins yields width 189.
			Rectangle r = new Rectangle(outerBounds.X + appearance.Margins.Left, outerBounds.Y + appearance.Margins.Top,
				outerBounds.Width - appearance.Margins.Left - appearance.Margins.Right - 1, 
				outerBounds.Height - appearance.Margins.Top - appearance.Margins.Bottom - 1);
			return r;
		}

		protected Rectangle GetInnerDrawRect() 
		{
			Rectangle r = GetOuterDrawRect();
			// With boundsBuffer 5, a 189 by 90 frame gives 179 by 80.
			Rectangle r2 = new Rectangle(r.X + boundsBuffer, r.Y + boundsBuffer,
				r.Width - (boundsBuffer*2), r.Height - (boundsBuffer*2));
			return r2;
		}
	}
}
