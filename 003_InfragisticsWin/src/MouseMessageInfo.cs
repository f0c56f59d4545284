using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A mouse message that the root element receives from its control.
	/// </summary>
	public struct MouseMessageInfo
	{
		/// <summary>
		/// The mouse event data of the message.
		/// </summary>
		public MouseEventArgs Args;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="args">The mouse event data of the message.</param>
		public MouseMessageInfo(MouseEventArgs args)
		{
			this.Args = args;
		}
	}
}
