namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// IAdvanceAxis inherits IScrollScaleWindow, IMapWindow, IMapLog, INumericRangeType
	/// </summary>
	public interface IAdvanceAxis:IScrollScaleWindow , IMapWindow, IMapLog, INumericRangeType 
	{
        /// <summary>
        /// Gets and sets the RulerType.
        /// </summary>
        Infragistics.UltraChart.Shared.Styles.NumericAxisType RulerType{ get; set; }

	}
}
