using System;
using System.Windows.Forms;

namespace EditorsExample
{
	/// <summary>
	/// Starts the editors example.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new EditorsForm());
		}
	}
}
