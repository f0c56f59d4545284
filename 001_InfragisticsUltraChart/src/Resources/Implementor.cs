// Namespace named by ChartCore.cs; no type of it is used.
namespace Infragistics.UltraChart.Resources.Implementor
{
}
