/*
 * Draws a crosshair over the layer's inner bounds: a horizontal line across the full width at
 * hairy and a vertical line across the full height at hairx.
 */
#region Using directives

using System.Drawing;
using System.Drawing.Drawing2D;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Util;

#endregion // Using directives

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Summary description for CrossHairLayer.
	/// </summary>
	public class CrossHairLayer : ChartLayer
	{
		public CrossHairLayer(IChartComponent component, ChartCore core) : base (component, core)
		{}
			
		/// <summary>
		/// Pixel positions read on every fill; they start at 100 and are not clipped to
		/// innerBounds.
		/// </summary>
		public int hairx = 100, hairy = 100;
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			Line hair = new Line(new Point(innerBounds.X, hairy), new Point(innerBounds.Right, hairy));
			Line hair2 = new Line(new Point(hairx, innerBounds.Y), new Point(hairx, innerBounds.Bottom));
			hair.Path = hair2.Path = Path;
			scene.Add(hair);
			scene.Add(hair2);
		}
	}
}
