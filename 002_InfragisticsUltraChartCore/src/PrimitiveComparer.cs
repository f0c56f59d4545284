using System.Collections;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Summary description for PrimitiveComparer.
	/// </summary>
	public class PrimitiveComparer:IComparer
	{

		public int Compare(object x, object y)
		{
			// Every pair compares equal, so sorting with this imposes no order.
			return 0;
		}
	}
}
