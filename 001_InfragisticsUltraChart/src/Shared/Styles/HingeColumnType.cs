namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// FinancialChart Hinge column type options.
	/// </summary>
	public enum HingeColumnType
	{
		/// <summary>
		/// Implicit values follow the order Open, High, Low, Close, from 0 to 3.
		/// </summary>
		Open,
		High,
		Low,
		Close
	}
}
