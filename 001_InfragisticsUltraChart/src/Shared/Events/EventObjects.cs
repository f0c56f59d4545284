// Namespaces named by Heatmap3DLayer.cs, Line3DLayer.cs and IconLegendLayer.cs; no type of them is used.
namespace Infragistics.UltraChart.Shared.Events.EventObjects
{
}

namespace Infragistics.UltraChart.Core.Events
{
}
