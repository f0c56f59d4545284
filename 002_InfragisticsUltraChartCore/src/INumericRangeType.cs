namespace Infragistics.UltraChart.Core
{
    /// <summary>
    /// Interface for objects that contain AxisRangeType (Automatic | Manual).
    /// </summary>
    public interface INumericRangeType
    {
        Infragistics.UltraChart.Shared.Styles.AxisRangeType RangeType
        {
            get;set;
        }

        /// <summary>
        /// RangeMin and RangeMax are plain doubles; nothing here requires RangeMin below RangeMax.
        /// </summary>
        double RangeMin
        {
            get;set;
        }

        double RangeMax
        {
            get;set;
        }

    }
}
