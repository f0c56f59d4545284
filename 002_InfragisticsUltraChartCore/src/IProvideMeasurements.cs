using System;
using System.Drawing;
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// This interface will provide measurement service 
	/// </summary>
	public interface IProvideMeasurements
	{

		/// <summary>
		/// Converts data to plane point
		/// </summary>
		/// <param name="DataHorzMin">Minimum Horizontal Data Value</param>
		/// <param name="DataHorzMax">Maximum Horizontal Data Value</param>
		/// <param name="DataVertMin">Minimum Vertical Data Value</param>
		/// <param name="DataVertMax">Maximum Vertical Data Value</param>
		/// <param name="leftTop">Top Left of Screen Rectangle</param>
		/// <param name="bottomRight">Bottom Right of Screen Rectangle</param>
		/// <param name="d_h">Horizontal position in data</param>
		/// <param name="d_v">Vertical position in data</param>
		Point DataToPointPlane(double DataHorzMin,
			double DataHorzMax,
			double DataVertMin,
			double DataVertMax,
			Point leftTop,
			Point bottomRight,
			double d_h,
			double d_v);

		/// <summary>
		/// Converts only the Vertical axis value to screen point
		/// </summary>
		Point DataToPointVertical(
			double DataMin,
			double DataMax,
			Point p1,Point p2,
			double d_i);

		/// <summary>
		/// Converts only the Horizontal axis value to screen point
		/// </summary>
		Point DataToPointHorizontal(
			double DataMin,
			double DataMax,
			Point p1,Point p2,
			double d_i);

		/// <summary>
		/// This is the float counterpart of DataToPointPlane: the screen corners stay integer
		/// Points but the result is a PointF.
		/// </summary>
		PointF DataToPointPlaneF(double DataHorzMin,
			double DataHorzMax,
			double DataVertMin,
			double DataVertMax,
			Point leftTop,
			Point bottomRight,
			double d_h,
			double d_v);
		/// <summary>
		/// Unlike DataToPointPlaneF, both endpoints here are PointF.
		/// </summary>
		PointF DataToPointVerticalF(
			double DataMin,
			double DataMax,
			PointF p1,PointF p2,
			double d_i);
		PointF DataToPointHorizontalF(
			double DataMin,
			double DataMax,
			PointF p1,PointF p2,
			double d_i);

		/// <summary>
		/// This is the one-dimensional form of the DataToPoint methods: p1 and p2 are plain
		/// doubles, so the result is a single coordinate.
		/// </summary>
		double DataToDouble(
			double DataMin,
			double DataMax,
			double p1,double p2,
			double d_i);

		/// <summary>
		/// It takes the same arguments as angularToCartesianReverse, which places points the
		/// opposite way round.
		/// </summary>
		Point angularToCartesian(Point center, double radius, double theta);

		/// <summary>
		/// angularToCartesianReverse : Calculate relative position (x, y) from an absolute position (x0, y0) with velocity r and angular velocity theta.  PI*1/2 = North.  Function will place counterwise instead.
		/// </summary>
		Point angularToCartesianReverse(Point center, double radius, double theta);

		double DataToAngle(
			double DataMin,
			double DataMax,
			double thetaMin,double thetaMax,
			double d_i);

	/// <summary>
	/// SetDataItem and SetDataSet share one parameter list; SetDataItemWidth drops item_i because
	/// it returns a width, not a position.
	/// </summary>
	int SetDataItem(int itemCount,int inSetCount,int interSeriesSpacing,int interBarSpacing,int totalWidth, int item_i);
	
	int SetDataSet(int itemCount,int inSetCount,int interSeriesSpacing,int interBarSpacing,int totalWidth, int item_i);
	
	double SetDataItemWidth(int itemCount,int inSetCount,int interSeriesSpacing,int interBarSpacing,int totalWidth);
	
	/// <summary>
	/// The result is a float within totalWidth, while the dates themselves stay DateTime.
	/// </summary>
	float DateDataDate(System.DateTime startDate,System.DateTime endDate, float totalWidth, System.DateTime d_i);
	
	/// <summary>
	/// DataMax comes before DataMin here, the reverse of every other method in this interface;
	/// swapping them silently inverts the gradient.
	/// </summary>
	Color Data2Color(System.Drawing.Color startColor,System.Drawing.Color endColor, double DataMax,double DataMin,double val);
	
	}//interface
}//namespace
