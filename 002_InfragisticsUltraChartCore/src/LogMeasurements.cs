/*
 * Supplies the same conversions as LinearMeasurements, with identical formulas: every position,
 * length, bar offset, date offset and color is interpolated linearly, and no logarithm is taken.
 * The plane methods delegate to the single-axis methods. The bar-layout methods reuse
 * SetDataItemWidth's per-unit weight. No fields are held, so results depend only on the arguments.
 */
using System;
using System.Drawing;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Summary description for Measurements.
	/// </summary>
	public class LogMeasurements:IProvideMeasurements
	{

		/// <summary>
		/// Passing leftBottom as the start of both axes makes the lower-left corner the minimum for
		/// X and Y, so larger vertical values give smaller screen Y.
		/// </summary>
		public Point DataToPointPlane(double DataHorzMin,double DataHorzMax,double DataVertMin,double DataVertMax,
			Point leftTop,Point bottomRight,double d_h,double d_v)
		{
			Point result = new Point();

			Point leftBottom = new Point(leftTop.X,bottomRight.Y);

			result.X = DataToPointHorizontal(DataHorzMin,DataHorzMax,leftBottom,bottomRight,d_h).X;
			result.Y = DataToPointVertical(DataVertMin,DataVertMax,leftBottom,leftTop,d_v).Y;
			
			return result;
		}


        public Point DataToPointVertical(double DataMin, double DataMax, Point p1, Point p2, double d_i)
		{
			return new Point(p1.X,p1.Y - (int)((Math.Abs(p2.Y-p1.Y) * (d_i-DataMin))/Math.Abs(DataMax-DataMin)));
		}

		public Point DataToPointHorizontal(double DataMin,double DataMax,Point p1,Point p2, double d_i)
		{
			return new Point(p1.X + (int)((Math.Abs(p2.X-p1.X) * (d_i-DataMin))/Math.Abs(DataMax-DataMin)),p1.Y);
		}

		public PointF DataToPointPlaneF(double DataHorzMin,double DataHorzMax,double DataVertMin,double DataVertMax,
			Point leftTop,Point bottomRight,double d_h,double d_v)
		{
			PointF result = new PointF();

			PointF leftBottom = new PointF(leftTop.X,bottomRight.Y);

			result.X = DataToPointHorizontalF(DataHorzMin,DataHorzMax,leftBottom,bottomRight,d_h).X;
			result.Y = DataToPointVerticalF(DataVertMin,DataVertMax,leftBottom,leftTop,d_v).Y;
			
			return result;
		}

		/// <summary>
		/// The float variant skips the pixel truncation of the Point version; DataMax must still
		/// differ from DataMin.
		/// </summary>
		public PointF DataToPointVerticalF(double DataMin,double DataMax,PointF p1,PointF p2, double d_i)
		{
			return new PointF(p1.X,p1.Y - (float)((System.Math.Abs((double)(p2.Y-p1.Y)) * (d_i-DataMin))/Math.Abs(DataMax-DataMin)));
		}

		public PointF DataToPointHorizontalF(double DataMin,double DataMax,PointF p1,PointF p2, double d_i)
		{
			return new PointF(p1.X + (float)((Math.Abs((double)(p2.X-p1.X)) * (d_i-DataMin))/Math.Abs(DataMax-DataMin)),p1.Y);
		}

		public double DataToDouble(double DataMin,double DataMax,double p1,double p2,double d_i)
		{
			return Math.Abs(p2-p1)*Math.Abs(d_i-DataMin)/Math.Abs(DataMax-DataMin);
		}





		public Point angularToCartesian(Point center,double radius,double theta)
		{
			return new Point(center.X+(int)(radius*Math.Cos(theta)),center.Y+(int)(radius*Math.Sin(theta)));
		}

		public Point angularToCartesianReverse(Point center,double radius,double theta)
		{
			// Sine and cosine are swapped, so theta 0 lands directly below center (positive screen
			// Y), and growing angles turn toward positive X.
			return new Point(center.X+(int)(radius*Math.Sin(theta)),center.Y+(int)(radius*Math.Cos(theta)));
		}

		public double DataToAngle(double DataMin,double DataMax,double thetaMin,double thetaMax,double d_i)
		{
			return (thetaMax-thetaMin)*d_i/(DataMax-DataMin);
		}




		/// <summary>
		/// With 4 items, 2 per set, series spacing 2, bar spacing 1 and width 120, the weight is
		/// 120/8 = 15. Item 3 is in set 1 at position 1, so (2+1+3)*15 = 90 plus a 15 bar gap gives
		/// 105.
		/// </summary>
		public int SetDataItem(int itemCount,int inSetCount,int interSeriesSpacing,int interBarSpacing,int totalWidth,int item_i)
		{
			double weight = SetDataItemWidth(itemCount,inSetCount,interSeriesSpacing,interBarSpacing,totalWidth);

			if (inSetCount==0) inSetCount = 1;
			
			int setWidth = (int)Math.Floor((double)(item_i/(inSetCount)));

			double result = ((interSeriesSpacing)*setWidth 
				+ (interBarSpacing)*(inSetCount-1)*(setWidth)
				+ item_i) * (weight);

			int currentPos2 = (item_i) % (inSetCount);
        
			double extraBuffer = weight*interBarSpacing*currentPos2;
        
			return (int)(result + extraBuffer);
		}

		/// <summary>
		/// Leaves out the in-set bar gap; item 3 in the SetDataItem example gives 90.
		/// </summary>
		public int SetDataSet(int itemCount,int inSetCount,int interSeriesSpacing,int interBarSpacing,int totalWidth,int item_i)
		{
			double weight = SetDataItemWidth(itemCount,inSetCount,interSeriesSpacing,interBarSpacing,totalWidth);

			if (inSetCount==0) inSetCount = 1;
			
			int setWidth = (int)Math.Floor((double)(item_i/(inSetCount)));

			double result = ((interSeriesSpacing)*setWidth 
				+ (interBarSpacing)*(inSetCount-1)*(setWidth)
				+ item_i) * (weight);

			return (int)result;
		}

		public double SetDataItemWidth(int itemCount,int inSetCount,int interSeriesSpacing,int interBarSpacing,int totalWidth)
		{
			// A zero inSetCount counts as one item per set, here and in both callers, so the set
			// index and the modulo never divide by zero.
			if (inSetCount==0) inSetCount = 1;

			double setCount = itemCount/inSetCount;

			double resultDivisor = (interSeriesSpacing*(setCount-1)) + (interBarSpacing*(inSetCount-1)*(setCount)) + itemCount;

			// Keeps the division defined when the spacing terms and item count cancel to zero.
			if (resultDivisor==0) resultDivisor = 1;

			double result = totalWidth/resultDivisor;

			return result;
		}

		public float DateDataDate(System.DateTime startDate,System.DateTime endDate,float totalWidth,System.DateTime d_i)
		{
			long st = startDate.Ticks;
			long et = endDate.Ticks;
			long time = d_i.Ticks;

			long duration = et-st;
			if (duration==0)
				return 0;
			// For a 10-day span, a d_i 2.5 days after the start and a totalWidth of 200, the
			// result is 50.
			return (float)((time-st)*totalWidth)/duration;
		}

		public Color Data2Color(Color startColor,Color endColor,double DataMax,double DataMin,double val)
		{

			// the color doesn't matter
			if (startColor.Equals(endColor) || DataMax==DataMin) return startColor;

			// From (100,100,100) to (100,100,0) there are 100 steps; a value a quarter of the way
			// through the range gives index 25 and blue 100+25*(-100)/100 = 75.
			int totalShades = (int)Math.Floor(Math.Sqrt((endColor.R-startColor.R)*(endColor.R-startColor.R) + 
				(endColor.G-startColor.G)*(endColor.G-startColor.G) + 
				(endColor.B-startColor.B)*(endColor.B-startColor.B)));

			if (totalShades==0) return startColor;

			double shade = (val-DataMin)/(DataMax-DataMin);

			int shadeIndex = (int)(totalShades*shade);
			
			int r = startColor.R + ((shadeIndex*(endColor.R-startColor.R))/totalShades);
			int g = startColor.G + ((shadeIndex*(endColor.G-startColor.G))/totalShades);
			int b = startColor.B + ((shadeIndex*(endColor.B-startColor.B))/totalShades);

			// Clamping covers values outside DataMin..DataMax; startColor's alpha is kept
			// unchanged.
			r = (r>255)?255:r;
			g = (g>255)?255:g;
			b = (b>255)?255:b;

			r = (r<0)?0:r;
			g = (g<0)?0:g;
			b = (b<0)?0:b;
            

			Color result = Color.FromArgb(startColor.A,r,g,b);

			return result;
		}

	}
}
