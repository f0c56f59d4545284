using System;
using System.Drawing;
using Infragistics.UltraChart.Core;
using Xunit;

namespace Infragistics.Tests
{
	/// <summary>
	/// The measurements behind the axes map data values to pixels (job 17).
	/// </summary>
	public class MeasurementsTests
	{
		/// <summary>
		/// Every theory here runs once with each measurement, and both must give the same numbers.
		/// </summary>
		public static TheoryData<IProvideMeasurements> Measurements()
		{
			return new TheoryData<IProvideMeasurements> { new LinearMeasurements(), new LogMeasurements() };
		}

		[Theory]
		[MemberData(nameof(Measurements))]
		public void DataMapsIntoThePlaneWithTheVerticalAxisUpwards(IProvideMeasurements m)
		{
			Point leftTop = new Point(10, 20);
			Point bottomRight = new Point(110, 220);

			// The vertical axis points up: the lowest y value lands on the bottom edge (220) and
			// the highest on the top (20).
			Assert.Equal(new Point(10, 220), m.DataToPointPlane(0, 10, 0, 100, leftTop, bottomRight, 0, 0));
			Assert.Equal(new Point(110, 20), m.DataToPointPlane(0, 10, 0, 100, leftTop, bottomRight, 10, 100));
			// x 5 of 0..10 is 10 + 50 = 60; y 25 of 0..100 is 220 - 50 = 170.
			Assert.Equal(new Point(60, 170), m.DataToPointPlane(0, 10, 0, 100, leftTop, bottomRight, 5, 25));
			PointF f = m.DataToPointPlaneF(0, 10, 0, 100, leftTop, bottomRight, 2.5, 12.5);
			Assert.Equal(35f, f.X, 3);
			Assert.Equal(195f, f.Y, 3);
			// 0 is the middle of -10..10, so it maps to 50 in 0..100.
			Assert.Equal(50.0, m.DataToDouble(-10, 10, 0, 100, 0), 6);
		}

		[Theory]
		[MemberData(nameof(Measurements))]
		public void ItemsOfASetShareTheWidthWithTheirSpacings(IProvideMeasurements m)
		{
			// 4 items in 2 sets of 2, one item width between sets, none inside a set: 5 widths in 100 pixels.
			Assert.Equal(20.0, m.SetDataItemWidth(4, 2, 1, 0, 100), 6);
			// Items sit at 0 and 20, then a one-width gap, then 60 and 80.
			Assert.Equal(new[] { 0, 20, 60, 80 }, new[] { m.SetDataItem(4, 2, 1, 0, 100, 0), m.SetDataItem(4, 2, 1, 0, 100, 1), m.SetDataItem(4, 2, 1, 0, 100, 2), m.SetDataItem(4, 2, 1, 0, 100, 3) });
			Assert.Equal(60, m.SetDataSet(4, 2, 1, 0, 100, 2));
			// no set count counts as one item a set, and nothing to divide by gives the whole width
			Assert.Equal(25.0, m.SetDataItemWidth(4, 0, 0, 0, 100), 6);
			Assert.Equal(100.0, m.SetDataItemWidth(0, 1, 0, 0, 100), 6);
		}

		[Theory]
		[MemberData(nameof(Measurements))]
		public void DatesAndColoursMapAlongTheirRange(IProvideMeasurements m)
		{
			DateTime start = new DateTime(2020, 1, 1);
			Assert.Equal(50f, m.DateDataDate(start, start.AddDays(10), 100f, start.AddDays(5)), 3);
			// An empty date range gives 0 instead of dividing by zero.
			Assert.Equal(0f, m.DateDataDate(start, start, 100f, start.AddDays(5)));

			Color black = Color.FromArgb(255, 0, 0, 0);
			Color red = Color.FromArgb(255, 255, 0, 0);
			Assert.Equal(black.ToArgb(), m.Data2Color(black, red, 10, 0, 0).ToArgb());
			Assert.Equal(red.ToArgb(), m.Data2Color(black, red, 10, 0, 10).ToArgb());
			// Halfway from 0 to 255 is 127.5, kept as 127.
			Assert.Equal(127, m.Data2Color(black, red, 10, 0, 5).R);
			// out of range values are clamped, an empty range gives the start colour
			Assert.Equal(255, m.Data2Color(black, red, 10, 0, 20).R);
			Assert.Equal(black.ToArgb(), m.Data2Color(black, red, 5, 5, 3).ToArgb());
		}
	}
}
