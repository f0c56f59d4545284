using System.Collections;
using System.Drawing;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The skin layer of 2D charts. While ChartCore.SkinImage is set (it also skins the scroll bars, through
	/// ScrollBar.sbskin), it adds over each filled shape marked PCaps.Skin a copy that gives it a plastic gloss,
	/// outlined in a darker shade of its fill for PCaps.Contourline.
	/// </summary>
	public class SkinLayer : Layer
	{
		public SkinLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// Adds the gloss of the skinned shapes of the scene; drawn last, over the chart and the legend.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			if (this.ChartCore == null || this.ChartCore.SkinImage == null)
			{
				return;
			}
			// The graphics contexts come along, so that each copy is clipped as its shape was.
			ArrayList skinned = new ArrayList();
			foreach (Primitive p in scene)
			{
				if (p is GraphicsContext || (p.Caps & PCaps.Skin) != 0 && (p is Box || p is Wedge || p is Ellipse || p is Polygon) && !p.fillColor.IsEmpty && p.fillColor.A > 0)
				{
					skinned.Add(p);
				}
			}
			SceneGraph copy = new SceneGraph();
			foreach (Primitive p in skinned)
			{
				if (p is GraphicsContext)
				{
					scene.Add(p);
					continue;
				}
				// A light gradient of the same shape, fading from the top down: the plastic look.
				Color outline = (p.Caps & PCaps.Contourline) != 0 ? MiscFunctions.DarkenColor(p.fillColor, 0.4) : Color.Empty;
				copy.Clear();
				p.Highlight(copy, outline, Color.FromArgb(150, Color.White));
				foreach (Primitive gloss in copy)
				{
					gloss.PE.FillGradientStyle = GradientStyle.Vertical;
					gloss.PE.FillStopColor = Color.FromArgb(0, Color.White);
					gloss.Caps = PCaps.None;
					gloss.Layer = this;
					scene.Add(gloss);
				}
			}
		}
	}
}
