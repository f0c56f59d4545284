namespace Infragistics.UltraChart.Core.Layers
{
    using Infragistics.UltraChart.Core;
    using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.UltraChart.Resources;
    /// <summary>
    /// This class encapsulates DoughnutChart
    /// </summary>
    /// <remarks>It inherits from PieLayer.</remarks>
    public class DoughnutLayer : PieLayer
    {
        /// <summary>
        /// Constructor for DoughnutLayer which accepts an IChartComponent.
        /// </summary>
        /// <param name="component">Contains chart's output area.</param>
        /// <param name="chartcore">ChartCore that contains this layer.</param>
        public DoughnutLayer(IChartComponent component, ChartCore chartcore) : base(component, chartcore)
        {
        }

        /// <summary>
        /// Used to retrieve Appearance for DoughnutChart.
        /// </summary>
        /// <returns>A copy of the Appearance being used by DoughnutChart.</returns>
        public override ChartAppearance GetAppearance()
        {
            return this.component.GetChartAppearance(ChartAppearanceTypes.DoughnutChart);
        }

        /// <summary>
        /// Called by RenderEngine which gives ChartLayers to SceneGraph.
        /// </summary>
        /// <param name="scene"></param>
        public override void FillSceneGraph(SceneGraph scene)
        {
            DoughnutChartAppearance da = (DoughnutChartAppearance)this.GetAppearance();
            // innerRadius must be set before base.FillSceneGraph, which reads it for every wedge.
            // It is a percentage of the effective radius. Example: 50 with a 120 px radius gives a
            // 60 px hole.
            base.innerRadius = da.InnerRadius;

            base.FillSceneGraph(scene);
        }

        public override string GetDataInvalidMessage()
        {
            return SR.GetString("SR_16");

        }
    }
}
