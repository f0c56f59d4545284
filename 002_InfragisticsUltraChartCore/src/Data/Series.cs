// Namespace named by Heatmap3DLayer.cs; no type of it is used.
namespace Infragistics.UltraChart.Data.Series
{
}
