using System.Windows.Forms;

namespace Infragistics.UltraChart.Resources
{
    /// <summary>
    /// Prototype for an interaction handler
    /// </summary>
    /// <param name="sender">The sender that invoked the handler</param>
    /// <param name="ie">
    /// Indicates the interaction event that takes place for the handler.
    /// </param>
    /// <param name="e">MouseEventArgs</param>
    /// <returns>Returns the transformed object that's the result of applying the handler.</returns>
    public delegate object InteractionHandler(object sender, InteractionEvent ie,MouseEventArgs e);
}
