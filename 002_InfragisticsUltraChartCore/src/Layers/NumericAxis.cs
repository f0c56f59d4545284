/*
 * Implements a numeric chart axis that tracks two ranges: the data range (dataMin..dataMax) and a
 * scrollable window inside it. It converts values between data and pixel space, either linearly or
 * logarithmically, and adds the axis's ticks, grid lines and labels to a SceneGraph. The window is
 * held both as absolute bounds and as a scale/scroll fraction pair. Setting the data bounds
 * rebuilds the window from the fractions, and setting the window bounds rebuilds the fractions.
 * FillSceneGraph picks between two paths: a logarithmic one that snaps the range to powers of the
 * base and places marks through Map, or linear ones that step a fixed data increment from dataMin
 * to dataMax. Each label is made by writing the current value into ChartCore.Environment just
 * before the label format is expanded.
 */
using System.Drawing;

using System;
using System.Text.RegularExpressions;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core;

namespace Infragistics.UltraChart.Core.Layers
{
    /// <summary>	
    /// NumericAxis class. This is derived class from Axis
    /// This is a numerical type axis
    /// </summary>
    public class NumericAxis : Axis
    {
        /// <summary>
        /// Spacing between labels inside the window, in data units. The WindowInterval setter caps
        /// it at WindowRange, but the percentage and count members assign it without that cap.
        /// </summary>
        private double m_WindowInterval;
        /// <summary>
        /// Absolute window bounds in data units, kept consistent with m_Scale and m_Scroll.
        /// CorrectScrollScale derives the fractions from these bounds, and CorrectWindowMinMax
        /// derives the bounds from the fractions.
        /// </summary>
        private double m_WindowMinimum;
        private double m_WindowMaximum;
        /// <summary>
        /// Chooses between item-labeled steps (one major tick per row or column) and plain numeric
        /// steps in the linear renderers. The constructor also uses it to pick the default label
        /// format.
        /// </summary>
        private LinearAxisType axisType;

        /// <summary>
        /// Mininum of the entire data source
        /// </summary>
        public override object Minimum { get { return dataMin; } set { this.dataMin = double.Parse(value.ToString()); this.CorrectWindowMinMax(); } }

        /// <summary>
        /// Maximum of the entire data source
        /// </summary>
        public override object Maximum { get { return dataMax; } set { this.dataMax = double.Parse(value.ToString()); this.CorrectWindowMinMax(); } }

        /// <summary>
        /// Minimum desired of the window
        /// </summary>
        public override object WindowMinimum { get { return m_WindowMinimum; } set { this.m_WindowMinimum = double.Parse(value.ToString()); this.CorrectScrollScale(); } }

        /// <summary>
        /// Maximum desired of the window
        /// </summary>
        public override object WindowMaximum { get { return m_WindowMaximum; } set { this.m_WindowMaximum = double.Parse(value.ToString()); this.CorrectScrollScale(); } }

        /// <summary>
        /// The interval of labels showed in window
        /// </summary>
        public override object WindowInterval
        {
            get { return m_WindowInterval; }
            set
            {
                // The value is stored before the clamp, so a request wider than the window becomes
                // exactly one step across it. Example: window 20..70 and a request of 80 stores
                // 50.
                this.m_WindowInterval = double.Parse(value.ToString());
                if (this.m_WindowInterval > (double) WindowRange)
                {
                    this.m_WindowInterval = (double) WindowRange;
                }
            }
        }

        /// <summary>
        /// The Range of items windowed
        /// </summary>
        public override object WindowRange { get { return m_WindowMaximum - m_WindowMinimum; } }

        /// <summary>
        /// The range of all the items.
        /// </summary>
        public override object TotalRange { get { return dataMax - dataMin; } }

        /// <summary>
        /// IntervalPercentageWindow
        /// the interval count desired to be displayed in percentage to the
        /// window length
        /// </summary>
        public override double IntervalPercentageWindow
        {
            get
            {
                // Example: an interval of 5 in a window 50 wide reads as 10 percent. A zero-width
                // window gives infinity or NaN under double division.
                return 100.0 * m_WindowInterval / (double) WindowRange;
            }
            set
            {
                // Assigns the field directly, bypassing the WindowRange cap that the
                // WindowInterval setter applies. Values above 100 therefore give an interval wider
                // than the window.
                this.m_WindowInterval = value * (double) WindowRange / 100.0;
            }
        }

        /// <summary>
        /// IntervalPercentageTotal
        /// the interval count desired to be displayed in percentage to the
        /// total length
        /// </summary>
        public override double IntervalPercentageTotal
        {
            get
            {
                // Same as the window percentage, but measured against the full data range. With
                // data 0..100 and an interval of 5 this reads 5 percent, however narrow the window
                // is.
                return 100.0 * m_WindowInterval / (double) TotalRange;
            }
            set
            {
                // Example: 20 percent of a 0..200 range stores an interval of 40, again without
                // the WindowRange cap.
                this.m_WindowInterval = value * (double) TotalRange / 100.0;
            }
        }

        /// <summary>
        /// IntervalCount
        /// the interval count desired to be displayed in absolute count to the
        /// window length
        /// </summary>
        /// <param name="n"> 
        /// </param>
        public override void IntervalCountWindow(int n)
        {
            // Divides the window into n equal label steps: window 20..70 with n = 5 gives an
            // interval of 10. The division is done in double, so n = 0 yields infinity rather than
            // an exception.
            this.m_WindowInterval = (double) WindowRange / n;
        }

        /// <summary>
        /// IntervalCount
        /// the interval count desired to be displayed in absolute count to the
        /// total length
        /// </summary>
        /// <param name="n"> 
        /// </param>
        public override void IntervalCountTotal(int n)
        {
            // Spaces n steps over the whole data range instead of the window. Example: range 100
            // with n = 2 gives 50, which is wider than a window 20 wide.
            this.m_WindowInterval = (double) TotalRange / n;
        }

        /// <summary>
        /// IntervalFit
        /// Interval will be computed based on the font width and window width
        /// to make the axises look better
        /// </summary>
        /// <param name="totalWidth">
        /// </param>
        /// <param name="itemWidth">
        /// </param>
        public override void IntervalFit(double totalWidth, double itemWidth)
        {
            // Converts the item's pixel width into data units across the whole range, then assigns
            // through the WindowInterval setter so the result is capped at WindowRange. Example:
            // range 100, itemWidth 30 and totalWidth 600 give 5.
            this.WindowInterval = (double) TotalRange * itemWidth / totalWidth;
        }

        /// <summary>
        /// Derives the scale and scroll fractions from the current window and data bounds. It is
        /// the inverse of CorrectWindowMinMax, which rebuilds the bounds from these fractions when
        /// the data range changes.
        /// </summary>
        private void CorrectScrollScale()
        {
            // Scale is the share of the data range that the window covers: window 20..70 in data
            // 0..100 gives 0.5.
            this.m_Scale = (double) WindowRange / (double) TotalRange;
            // Scroll is the window's offset as a fraction of the room it can move in, (1 - scale)
            // * TotalRange. For the example above that is (20 - 0) / (0.5 * 100) = 0.4. A
            // full-width window has no room to move, so scroll is set to 0 instead of dividing by
            // zero.
            this.m_Scroll = (this.m_Scale == 1) ? 0 : (this.m_WindowMinimum - this.dataMin) / ((1 - this.m_Scale) * (double) TotalRange);
        }

        /// <summary>
        /// CorrectWindowMinMax
        /// (private) when the total max/min change, the window max/min need to
        /// adjust accordingly
        /// </summary>		
        protected override void CorrectWindowMinMax()
        {
            // Places the window start at the same fraction of the movable room as before. With
            // data 0..200, scale 0.5 and scroll 0.4 this gives 0 + 0.4 * 0.5 * 200 = 40.
            this.m_WindowMinimum = this.dataMin + this.m_Scroll * (1 - this.m_Scale) * (double) TotalRange;
            // The window width is the scale share of the new range, 0.5 * 200 = 100, so the window
            // ends at 140.
            this.m_WindowMaximum = this.m_WindowMinimum + this.m_Scale * (double) TotalRange;
        }

        /// <summary>
        /// Map
        /// Mapping from true data value to pixel value
        /// </summary>
        /// <param name="d_i"> 
        /// </param>
        /// <returns> 
        /// </returns>
        public override double Map(object d_i)
        {
            // The value is round-tripped through ToString and double.Parse. Boxed numbers of any
            // numeric type and numeric strings are accepted, subject to the current culture's
            // number format.
            double data = double.Parse(d_i.ToString());
            double result = this.m_WindowMinimum;
            // RulerType chooses the mapping on each call. The log branch depends on the exponent
            // values that AutoLogCalculations and FillSceneGraphLog assign.
            if (RulerType == NumericAxisType.Logarithmic)
            {
                result = this.logmap(data);
            }
            else
            {
                result = this.linear(data);
            }
            return result;
        }

        /// <summary>
        /// linear
        /// linear transformation between data and point pixel values.
        /// Uses the windowing system to linearly transform
        /// </summary>			
        /// <param name="d_i">
        /// </param>
        /// <returns>
        /// </returns>
        private double linear(double d_i)
        {
            // Linear interpolation of the window onto the pixel span. Example: MapMinimum 50,
            // MapRange 400, window 20..70 and value 45 give 50 + 400 * 25 / 50 = 250. Values
            // outside the window map outside the span; they are not clamped.
            return MapMinimum + MapRange * (d_i - this.m_WindowMinimum) / (double) WindowRange;
        }

        /// <summary>
        /// MapInverse
        /// mapping from pixel value to data value (if applicable)
        /// </summary>
        /// <returns>
        /// </returns>
        public override object MapInverse(double d_i)
        {
            // Either branch returns a boxed double, which callers unbox as double.
            object result;
            if (RulerType == NumericAxisType.Logarithmic)
            {
                result = this.logmapInverse(d_i);
            }
            else
            {
                result = this.linearInverse(d_i);
            }
            return result;
        }

        /// <summary>
        /// linearInverse
        /// </summary>
        /// <param name="m_i"> 
        /// </param>
        private double linearInverse(double m_i)
        {
            // Exact inverse of linear. With the same numbers, pixel 250 gives 20 + 200 * 50 / 400
            // = 45.
            return this.m_WindowMinimum + (m_i - MapMinimum) * (double) WindowRange / MapRange;
        } // linearInverse	


        /// <summary>
        /// logmapInverse
        /// </summary>
        /// <param name="m_i">The value in pixel to be transformed</param>
        private double logmapInverse(double m_i)
        {
            // Undoes logmap by turning the pixel position back into an exponent and raising the
            // base to it. With base 10, Exponent_min 0 and Exponent_Range 3, the middle of the
            // span gives 10^1.5, about 31.6.
            return System.Math.Pow(this.LogBase, (m_i - MapMinimum) * this.Exponent_Range / MapRange + this.Exponent_min);
        }

        /// <summary>
        /// logmap
        /// linear transformation between data and exponent real
        /// Uses the windowing system to linearly transform
        /// </summary>	
        private double logmap(double d_i)
        {
            // Takes the logarithm of the magnitude, so -100 and 100 land on the same position.
            // Zero, which has no logarithm, is given the exponent 1.
            double exponent = (d_i == 0) ? 1.0 : Math.Log(Math.Abs(d_i), LogBase);
            // Position is the exponent's share of the exponent span. With base 10, Exponent_min 0
            // and Exponent_Range 3, the value 100 (exponent 2) maps two-thirds of the way along
            // MapRange.
            return MapMinimum + MapRange * ((exponent - Exponent_min) / Exponent_Range);
        }

        /// <summary>
        /// ItemVisible
        /// Test whether a given data value is visible on the current
        /// windowed ruler.
        /// </summary>
        /// <param name="d_i">
        /// </param>
        /// <returns>
        /// </returns>
        public override bool ItemVisible(object d_i)
        {
            // Parsed the same way as in Map.
            double d = double.Parse(d_i.ToString());
            // Both bounds are inclusive, so a value equal to WindowMinimum or WindowMaximum counts
            // as visible.
            return (d >= this.m_WindowMinimum) && (d <= this.m_WindowMaximum);
        }


        #region ItemColumnLabeling-specific private variables

        /// <summary>
        /// Step between major ticks in data units. Each linear render pass recomputes it before its
        /// loops read it.
        /// </summary>
        private double data_increment = 1.0;

        #endregion

        /// <summary>
        /// When true, AutoLogCalculations widens the automatic logarithmic range to whole powers of
        /// the base. When false, it keeps the raw data bounds.
        /// </summary>
        private bool integral = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public NumericAxis(IChartComponent component, ChartCore core, AxisNumber axisNumber, LinearAxisType axisType)
            : base(component, core, axisNumber)
        {
            // Stored first, because the label format choice below reads it.
            this.axisType = axisType;

			// The X, Y2 and X2 axes each get their own default label style. Y_Axis and any other
			// axis number fall back to the Y style.
			if (this.axisNumber == AxisNumber.X_Axis)
				this.labelStyle = DefaultConstants.D_AxisXLabelStyle.Copy();
			else if (this.axisNumber == AxisNumber.Y2_Axis)
				this.labelStyle = DefaultConstants.D_AxisY2LabelStyle.Copy();
			else if (this.axisNumber == AxisNumber.X2_Axis)
				this.labelStyle = DefaultConstants.D_AxisX2LabelStyle.Copy();
			else this.labelStyle = DefaultConstants.D_AxisYLabelStyle.Copy();

			// Row- and column-labeled axes get the set label format, and all other linear types
			// get the numeric one. FillSceneGraphLog later splits this format into its atmajor and
			// atminor parts.
			if (this.axisType == LinearAxisType.ItemRowLabeling || this.axisType == LinearAxisType.ItemColumnLabeling)
				this.itemLabelFormat = DefaultConstants.D_AxisLabelFormatSet;
			else this.itemLabelFormat = DefaultConstants.D_AxisLabelFormatLinear;

            // Scale 1 with scroll 0 is the state in which CorrectWindowMinMax's formulas give a
            // window equal to the whole data range.
            this.Scale = 1;
            this.Scroll = 0;
        }

        #region Render

        /// <summary>
        /// FillSceneGraph
        /// construct a scene graph containing visuals defining this axis.
        /// The visuals include : axisline, ticks, labels.
        /// No styles or effects should be applied at this point. They should be
        /// kept externally for easy access during rendering phase. Applying
        /// styles at this point will end up with one style applied to all
        /// objects. The sceneGraph generated in this routine will be used for
        /// both detection phase (it is requested) and rendering another phase (object tags retrieved)
        /// </summary>
        /// <param name="scene">
        /// reference to the scene involved
        /// </param>		
        public void FillSceneGraphNonStacked(SceneGraph scene)
        {
            // This method is public and does its own null-appearance check. Unlike FillSceneGraph,
            // it does not test Visible.
            AxisAppearance axisAp = (AxisAppearance) this.GetAppearance();
            if (axisAp == null) return;

            #region style linear

            // Only the linear math style is drawn here. With that flag clear, the method adds
            // nothing to the scene.
            if ((this.drawingStyle & AxisStyle.MathStyleLinear) > 0)
            {
                // compute values for the ticks
                if (this.axisType == LinearAxisType.ItemRowLabeling)
                {
                    // One major tick per row: five rows over 0..8 give a step of 8 / 4 = 2. A
                    // single row makes the divisor zero.
                    data_increment = Math.Abs(this.dataMax - this.dataMin) / (data.GetRowCount() - 1);
                }
                else if (this.axisType == LinearAxisType.ItemColumnLabeling)
                {
                    data_increment = Math.Abs(this.dataMax - this.dataMin) / (data.GetColumnCount() - 1);
                }
                else if ((this.drawingStyle & AxisStyle.TickStylePercentage) > 0)
                {
                    // Percentage style: a tickPercentage of 20 over a 0..50 range gives a step of
                    // 10.
                    data_increment = (this.tickPercentage * (Math.Abs(this.dataMax - this.dataMin))) / 100;
                }
                else if (this.tickInterval != 0)
                {
                    // A nonzero tickInterval is used unchanged as the step in data units.
                    data_increment = this.tickInterval;
                }
                else
                {
                    // Fallback of ten steps across the range: 0..50 gives a step of 5 and eleven
                    // major ticks from 0 to 50.
                    data_increment = Math.Abs(this.dataMax - this.dataMin) * 0.1;
                }

                //supply an offset so that the tick marks at even intervals to 0
                double offsetFromZero = 0;
                // Applies only to row labeling across zero: the first tick is pushed forward so
                // the sequence passes through 0. Example: data -7..10 with step 3 gives offset 7 %
                // 3 = 1, so ticks fall at -6, -3, 0, 3, 6 and 9.
                if (this.axisType == LinearAxisType.ItemRowLabeling && (this.dataMin * this.dataMax) < 0)
                {
                    offsetFromZero = Math.Abs(this.dataMin) % data_increment;
                }

                double temp2 = this.dataMin + offsetFromZero;
                // Minor ticks sit halfway between majors and advance together with them.
                double temp2Minor = temp2 + data_increment / 2;

                // A tolerance of a quarter step lets the last major at dataMax through when
                // repeated addition leaves temp2 slightly above it. It does not admit an extra
                // tick a full step beyond.
                double error = Math.Abs(data_increment / 4);

                int i = 0;

                #region horizontal orientation

                if ((this.drawingStyle & AxisStyle.OrientationHorizontal) > 0)
                {
                    // create the ticks starting from left going right
                    i = 0;
                    // Each pass emits the major at temp2 and the minor half a step after it,
                    // together with any enabled grid lines and label.
                    while (temp2 < this.dataMax + error)
                    {
                        // compute the left most point and the right most point of line
                        Point temp_pointMinor = Axis.dataToPointLinearHorizontal(this.dataMin, this.dataMax, this.startPoint, this.endPoint, temp2Minor);
                        // The pixel position is interpolated across dataMin..dataMax between
                        // startPoint and endPoint. Unlike Map, the window bounds play no part
                        // here.
                        Point temp_pointMajor = Axis.dataToPointLinearHorizontal(this.dataMin, this.dataMax, this.startPoint, this.endPoint, temp2);

                        // if the ruler is on the opposite side, modify the y values accordingly
                        if ((this.drawingStyle & AxisStyle.DockingStyleBottom) > 0)
                        {
                            // Bottom-docked horizontal axes are shifted up by axisSpan, and both
                            // tick positions move together.
                            temp_pointMinor.Y -= this.axisSpan;
                            temp_pointMajor.Y -= this.axisSpan;
                        }

                        // draw minor ticks if necessary
                        if ((this.drawingStyle & AxisStyle.MinorTickVisible) > 0)
                        {
                            // The minor half a step after the final major would lie past dataMax,
                            // so it is dropped; the final major itself is still drawn.
                            if (temp2Minor <= this.dataMax)  // avoid minor ticks on last tick
                            {
                                Point temp_p1 = new Point(temp_pointMinor.X, temp_pointMinor.Y - Axis.minorTickWidth);
                                Point temp_p2 = new Point(temp_pointMinor.X, temp_pointMinor.Y + Axis.minorTickWidth);
                                Line temp_line = new Line(temp_p1, temp_p2);
                                temp_line.Path = this.Path;
                                scene.Add(temp_line);
                            }
                        }

                        // draw major ticks	
                        if ((this.drawingStyle & AxisStyle.MajorTickVisible) > 0)
                        {
                            // Major ticks extend majorTickWidth on both sides of the axis line,
                            // drawn vertically for a horizontal axis.
                            Point temp_p1 = new Point(temp_pointMajor.X, temp_pointMajor.Y - Axis.majorTickWidth);
                            Point temp_p2 = new Point(temp_pointMajor.X, temp_pointMajor.Y + Axis.majorTickWidth);
                            Line temp_line = new Line(temp_p1, temp_p2);
                            temp_line.Path = this.Path;
                            scene.Add(temp_line);
                        }



                        // draw minor gridline if necessary
                        if ((this.drawingStyle & AxisStyle.MinorGridLineVisible) > 0)
                        {
                            // In this renderer, vertical minor grid lines from a horizontal axis
                            // are produced only for line charts, and they run from span_1 to
                            // span_2.
                            if (temp2Minor <= this.dataMax && this.Core.ChartType == ChartType.LineChart)
                            {
                                Point temp_p1 = new Point(temp_pointMinor.X, this.span_1);
                                Point temp_p2 = new Point(temp_pointMinor.X, this.span_2);
                                Line temp_line = new Line(temp_p1, temp_p2);
                                temp_line.lineStyle = this.minorGridLineStyle;
                                temp_line.drawColor = this.minorGridLineColor;
                                temp_line.PE.StrokeWidth = this.minorGridLineThickness;
                                temp_line.Path = this.Path;
                                scene.Add(temp_line);
                            }
                        }

                        // draw major gridline
                        if ((this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0)
                        {
                            // Major grid lines from this horizontal axis likewise appear only when
                            // the chart type is LineChart.
                            if (this.Core.ChartType == ChartType.LineChart)
                            {
                                Point temp_p1 = new Point(temp_pointMajor.X, this.span_1);
                                Point temp_p2 = new Point(temp_pointMajor.X, this.span_2);
                                Line temp_line = new Line(temp_p1, temp_p2);
                                temp_line.lineStyle = this.majorGridLineStyle;
                                temp_line.drawColor = this.majorGridLineColor;
                                temp_line.PE.StrokeWidth = this.majorGridLineThickness;
                                temp_line.Path = this.Path;
                                scene.Add(temp_line);
                            }
                        }

                        // draw the labels
                        if ((drawingStyle & AxisStyle.MajorLabelVisible) > 0)
                        {
                            // The tick's data value is written to the shared ChartCore.Environment
                            // before the format is expanded, so each label is built while the
                            // entry holds its own tick's value. The entry is not cleared after the
                            // loop.
                            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = temp2;

                            // Label text sources in priority order: an explicit labelArray entry
                            // at tick index i, then the row or column label at i for item-labeled
                            // axes. In any other case ENV_ITEM_LABEL is not reassigned here.
                            if (this.labelArray != null && this.labelArray.Length > i) // there are stored specific labels required for this axis
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = this.labelArray[i];
                            else if (axisType == LinearAxisType.ItemRowLabeling)
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetRowLabel(i);
                            else if (axisType == LinearAxisType.ItemColumnLabeling)
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetColumnLabel(i);
                            // Records in the shared environment that this label is placed on the
                            // axis.
                            ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                            // The label is anchored at the major tick position, offset by LabelDx
                            // and LabelDy.
                            Text temp_text = new Text(new Point(temp_pointMajor.X + this.LabelDx, temp_pointMajor.Y + this.LabelDy),
                                                 Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(this.itemLabelFormat), labelStyle);
                            temp_text.labelStyle.HorizontalAlign = StringAlignment.Near;

                            if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                            {
                                this.labelStyle.HorizontalAlign = StringAlignment.Far;
                            }

                            temp_text.labelStyle.VerticalAlign = StringAlignment.Center;

                            // Horizontal text is centered on the tick with Near vertical
                            // alignment, switching to Far when the axis is docked at the top.
                            // These settings are written to the axis's labelStyle field.
                            if (this.labelStyle.Orientation == TextOrientation.Horizontal)
                            {
                                this.labelStyle.VerticalAlign = StringAlignment.Near;
                                this.labelStyle.HorizontalAlign = StringAlignment.Center;

                                if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                                {
                                    this.labelStyle.VerticalAlign = StringAlignment.Far;
                                }
                            }

                            else if (this.labelStyle.Orientation == TextOrientation.VerticalFarLeft)
                            {
                                // Text in VerticalFarLeft orientation gets the same top-docking
                                // switch on its vertical alignment and is centered horizontally.
                                this.labelStyle.VerticalAlign = StringAlignment.Near;

                                if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                                {
                                    this.labelStyle.VerticalAlign = StringAlignment.Far;
                                }

                                this.labelStyle.HorizontalAlign = StringAlignment.Center;
                            }

                            temp_text.Path = this.Path;
                            scene.Add(temp_text);
                        }
                        // The step is added rather than multiplied by i, so rounding error
                        // accumulates. The quarter-step tolerance in the loop condition absorbs
                        // it.
                        temp2 += data_increment;
                        temp2Minor += data_increment;
                        // i counts major ticks from zero and indexes labelArray and the row or
                        // column labels.
                        i++;
                    }
                }

                #endregion

                #region vertical orientation

                // Vertical axes step through the same values, with ticks drawn horizontally across
                // the axis line. Unlike the horizontal branch, there is no docking offset and no
                // chart-type test on grid lines.
                if ((this.drawingStyle & AxisStyle.OrientationVertical) > 0)
                {
                    while (temp2 < this.dataMax + error)
                    {
                        // compute the left most point and the right most point of line
                        Point temp_pointMinor = Axis.dataToPointLinearVertical(this.dataMin, this.dataMax, this.startPoint, this.endPoint, temp2Minor);
                        // Positions come from dataToPointLinearVertical over the full data range.
                        Point temp_pointMajor = Axis.dataToPointLinearVertical(this.dataMin, this.dataMax, this.startPoint, this.endPoint, temp2);

                        // draw minor ticks
                        if ((this.drawingStyle & AxisStyle.MinorTickVisible) > 0)
                        {
                            // As in the horizontal loop, the minor past the last major is skipped.
                            if (temp2Minor <= this.dataMax)  // avoid minor ticks on last tick
                            {
                                Point temp_p1 = new Point(temp_pointMinor.X - Axis.minorTickWidth, temp_pointMinor.Y);
                                Point temp_p2 = new Point(temp_pointMinor.X + Axis.minorTickWidth, temp_pointMinor.Y);
                                Line temp_line = new Line(temp_p1, temp_p2);
                                temp_line.Path = this.Path;
                                scene.Add(temp_line);
                            }
                        }

                        // draw major ticks
                        if ((this.drawingStyle & AxisStyle.MajorTickVisible) > 0)
                        {
                            // Major ticks extend majorTickWidth to the left and right of the axis
                            // at the tick's y.
                            Point temp_p1 = new Point(temp_pointMajor.X - Axis.majorTickWidth, temp_pointMajor.Y);
                            Point temp_p2 = new Point(temp_pointMajor.X + Axis.majorTickWidth, temp_pointMajor.Y);
                            Line temp_line = new Line(temp_p1, temp_p2);
                            temp_line.Path = this.Path;
                            scene.Add(temp_line);
                        }

                        // draw minor grid lines------------
                        if ((this.drawingStyle & AxisStyle.MinorGridLineVisible) > 0)
                        {
                            // Horizontal minor grid lines run from span_1 to span_2 for any chart
                            // type.
                            if (temp2Minor <= this.dataMax)
                            {
                                Point temp_p1 = new Point(this.span_1, temp_pointMinor.Y);
                                Point temp_p2 = new Point(this.span_2, temp_pointMinor.Y);
                                Line temp_line = new Line(temp_p1, temp_p2);
                                temp_line.lineStyle = this.minorGridLineStyle;
                                temp_line.drawColor = this.minorGridLineColor;
                                temp_line.PE.StrokeWidth = this.minorGridLineThickness;
                                temp_line.Path = this.Path;
                                scene.Add(temp_line);
                            }
                        }

                        // draw major grid line-----------
                        if ((this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0)
                        {
                            // Major grid lines span span_1 to span_2 at the tick's y.
                            Point temp_p1 = new Point(this.span_1, temp_pointMajor.Y);
                            Point temp_p2 = new Point(this.span_2, temp_pointMajor.Y);
                            Line temp_line = new Line(temp_p1, temp_p2);
                            temp_line.lineStyle = this.majorGridLineStyle;
                            temp_line.drawColor = this.majorGridLineColor;
                            temp_line.PE.StrokeWidth = this.majorGridLineThickness;
                            temp_line.Path = this.Path;
                            scene.Add(temp_line);
                        }


                        // draw labels
                        if ((drawingStyle & AxisStyle.MajorLabelVisible) > 0)
                        {
                            // Same environment and label-source sequence as the horizontal loop.
                            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = temp2;

                            if (this.labelArray != null && this.labelArray.Length > i) // there are stored specific labels required for this axis
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = this.labelArray[i];
                            else if (axisType == LinearAxisType.ItemRowLabeling)
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetRowLabel(i);
                            else if (axisType == LinearAxisType.ItemColumnLabeling)
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetColumnLabel(i);
                            // Vertical labels are centered vertically on their tick; horizontal
                            // alignment stays as it already is in labelStyle.
                            this.labelStyle.VerticalAlign = StringAlignment.Center;
                            ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                            Text temp_text = new Text(new Point(temp_pointMajor.X + this.LabelDx, temp_pointMajor.Y + this.LabelDy),
                                                 Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(this.itemLabelFormat), labelStyle);
                            temp_text.Path = this.Path;
                            scene.Add(temp_text);
                        }
                        // increment values
                        temp2 += data_increment;
                        temp2Minor += data_increment;
                        i++;
                    }
                }

                #endregion
            }

            #endregion
        }

        /// <summary>
        /// FillSceneGraph
        /// construct a scene graph containing visuals defining this axis.
        /// The visuals include : axisline, ticks, labels.
        /// No styles or effects should be applied at this point. They should be
        /// kept externally for easy access during rendering phase. Applying
        /// styles at this point will end up with one style applied to all
        /// objects. The sceneGraph generated in this routine will be used for
        /// both detection phase (it is requested) and rendering another phase (object tags retrieved)
        /// </summary>
        /// <param name="scene">
        /// reference to the scene involved
        /// </param>		
        public override void FillSceneGraph(SceneGraph scene)
        {
            // The base class draws its part first. The early returns below skip only this class's
            // ticks, grid lines and labels.
            base.FillSceneGraph(scene);
            AxisAppearance axisAp = (AxisAppearance) this.GetAppearance();
            if (axisAp == null) return;
            // An invisible axis adds nothing beyond what the base class has already added.
            if (!axisAp.Visible) return;

            // A logarithmic axis ignores the stacking setting and always takes the log path.
            if (axisAp.NumericAxisType == NumericAxisType.Logarithmic)
            {
                this.FillSceneGraphLog(scene, axisAp);
                return;
            }

            // stackIt selects the stacked renderer, which may rewrite the data range before
            // drawing.
            if (this.stackIt)
            {
                this.FillSceneGraphStacked(scene);
            }
            else
            {
                this.FillSceneGraphNonStacked(scene);
            }
        }

        /// <summary>
        /// FillSceneGraph
        /// construct a scene graph containing visuals defining this axis.
        /// The visuals include : axisline, ticks, labels.
        /// No styles or effects should be applied at this point. They should be
        /// kept externally for easy access during rendering phase. Applying
        /// styles at this point will end up with one style applied to all
        /// objects. The sceneGraph generated in this routine will be used for
        /// both detection phase (it is requested) and rendering another phase (object tags retrieved)
        /// </summary>
        /// <param name="scene">
        /// reference to the scene involved
        /// </param>		
        public void FillSceneGraphStacked(SceneGraph scene)
        {
            // For 100% stacking the range is forced onto a percent scale: data with no negative
            // max or min gives 0..100, otherwise -100..0. These writes go straight to dataMin and
            // dataMax, so CorrectWindowMinMax does not run and the window bounds keep their
            // earlier values.
            if (stackStyle == StackStyle.PercentAll)
            {
                // this routine will readjust the axis settings for a 100% stacked
                // appearance
                if (this.data.GetDataMax() >= 0 && this.data.GetDataMin() >= 0)
                {
                    // both are positive
                    this.dataMin = 0;
                    this.dataMax = 100;
                }
                else
                {
                    this.dataMin = -100;
                    this.dataMax = 0;
                }
            }

            // The range rewrite above happens even when the appearance is missing and the method
            // returns here.
            AxisAppearance axisAp = (AxisAppearance) this.GetAppearance();
            if (axisAp == null) return;



            #region style linear

            // Step selection and the zero offset follow the same rules as the non-stacked
            // renderer.
            if ((this.drawingStyle & AxisStyle.MathStyleLinear) > 0)
            {
                // compute values for the ticks
                if (this.axisType == LinearAxisType.ItemRowLabeling)
                {
                    data_increment = Math.Abs(this.dataMax - this.dataMin) / (data.GetRowCount() - 1);
                }
                else if (this.axisType == LinearAxisType.ItemColumnLabeling)
                {
                    data_increment = Math.Abs(this.dataMax - this.dataMin) / (data.GetColumnCount() - 1);
                }
                else if ((this.drawingStyle & AxisStyle.TickStylePercentage) > 0)
                {
                    if (stackStyle == StackStyle.Normal)
                    {
                        data_increment = (this.tickPercentage * (Math.Abs(this.dataMax - this.dataMin))) / 100.0;
                    }
                    else
                    {
                        data_increment = (this.tickPercentage * (Math.Abs(this.dataMax - this.dataMin))) / 100.0;
                    }
                }
                else if (this.tickInterval != 0)
                {
                    data_increment = this.tickInterval;
                }
                else
                {
                    data_increment = Math.Abs(this.dataMax - this.dataMin) * 0.1;
                }

                //supply an offset so that the tick marks at even intervals to 0
                double offsetFromZero = 0;
                if (this.axisType == LinearAxisType.ItemRowLabeling && (this.dataMin * this.dataMax) < 0)
                {
                    offsetFromZero = Math.Abs(this.dataMin) % data_increment;
                }

                double temp2 = this.dataMin + offsetFromZero;
                double temp2Minor = temp2 + data_increment / 2;

                double error = Math.Abs(data_increment / 4);

                int i = 0;

                #region horizontal orientation

                if ((this.drawingStyle & AxisStyle.OrientationHorizontal) > 0)
                {
                    // create the ticks starting from left going right
                    i = 0;
                    // The horizontal loop works as in the non-stacked renderer, except for how
                    // major grid lines find their extent.
                    while (temp2 < this.dataMax + error)
                    {
                        // compute the left most point and the right most point of line
                        Point temp_pointMinor = Axis.dataToPointLinearHorizontal(this.dataMin, this.dataMax, this.startPoint, this.endPoint, temp2Minor);
                        Point temp_pointMajor = Axis.dataToPointLinearHorizontal(this.dataMin, this.dataMax, this.startPoint, this.endPoint, temp2);

                        // if the ruler is on the opposite side, modify the y values accordingly
                        if ((this.drawingStyle & AxisStyle.DockingStyleBottom) > 0)
                        {
                            // Bottom docking shifts both tick positions up by axisSpan.
                            temp_pointMinor.Y -= this.axisSpan;
                            temp_pointMajor.Y -= this.axisSpan;
                        }

                        // draw minor ticks if necessary
                        if ((this.drawingStyle & AxisStyle.MinorTickVisible) > 0)
                        {
                            // The minor past the last major is skipped.
                            if (temp2Minor <= this.dataMax)  // avoid minor ticks on last tick
                            {
                                Point temp_p1 = new Point(temp_pointMinor.X, temp_pointMinor.Y - Axis.minorTickWidth);
                                Point temp_p2 = new Point(temp_pointMinor.X, temp_pointMinor.Y + Axis.minorTickWidth);
                                Line temp_line = new Line(temp_p1, temp_p2);
                                temp_line.Path = this.Path;
                                scene.Add(temp_line);
                            }
                        }

                        // draw major ticks
                        if ((this.drawingStyle & AxisStyle.MajorTickVisible) > 0)
                        {
                            Point temp_p1 = new Point(temp_pointMajor.X, temp_pointMajor.Y - Axis.majorTickWidth);
                            Point temp_p2 = new Point(temp_pointMajor.X, temp_pointMajor.Y + Axis.majorTickWidth);
                            Line temp_line = new Line(temp_p1, temp_p2);
                            temp_line.Path = this.Path;
                            scene.Add(temp_line);
                        }

                        // draw minor gridline if necessary
                        if ((this.drawingStyle & AxisStyle.MinorGridLineVisible) > 0)
                        {
                            // Unlike the non-stacked path, minor grid lines here are not limited
                            // to line charts.
                            if (temp2Minor <= this.dataMax)
                            {
                                Point temp_p1 = new Point(temp_pointMinor.X, this.span_1);
                                Point temp_p2 = new Point(temp_pointMinor.X, this.span_2);
                                Line temp_line = new Line(temp_p1, temp_p2);
                                temp_line.lineStyle = this.minorGridLineStyle;
                                temp_line.drawColor = this.minorGridLineColor;
                                temp_line.PE.StrokeWidth = this.minorGridLineThickness;
                                temp_line.Path = this.Path;
                                scene.Add(temp_line);
                            }
                        }

                        // draw major gridlines if necessary
                        if ((this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0)
                        {
                            // Major grid lines run between the y extents of another axis's line
                            // rather than between span_1 and span_2. The start and end values set
                            // here are overwritten in every branch below.
                            int start = span_2;
                            int end = span_1;
                            // For bar charts, the grid layer must be a TwoDGridLayer whose Y axis
                            // is a SetLabelAxis; otherwise the casts throw InvalidCastException.
                            if (this.Core.ChartType == ChartType.BarChart || this.Core.ChartType == ChartType.BarChart3D)
                            {
                                SetLabelAxis yAxis = (SetLabelAxis) ((TwoDGridLayer) this.Core.GetGridLayer()).Y;
                                start = yAxis.axisLineStart.Y;
                                end = yAxis.axisLineEnd.Y;
                            }
                            else if (this.Core.ChartType == ChartType.LineChart || this.Core.ChartType == ChartType.LineChart3D || this.Core.ChartType == ChartType.AreaChart)
                            {
                                // For line and area charts, the X axis takes its extent from the
                                // NumericAxis on Y; any other axis number reads the grid layer's X
                                // axis.
                                if (this.axisNumber == AxisNumber.X_Axis)
                                {
                                    NumericAxis yAxis = (NumericAxis) ((TwoDGridLayer) this.Core.GetGridLayer()).Y;
                                    start = yAxis.axisLineStart.Y;
                                    end = yAxis.axisLineEnd.Y;
                                }
                                else
                                {
                                    NumericAxis xAxis = (NumericAxis) ((TwoDGridLayer) this.Core.GetGridLayer()).X;
                                    start = xAxis.axisLineStart.Y;
                                    end = xAxis.axisLineEnd.Y;
                                }
                            }
                            else
                            {
                                // Every other chart type also expects a SetLabelAxis on Y.
                                SetLabelAxis yAxis = (SetLabelAxis) ((TwoDGridLayer) this.Core.GetGridLayer()).Y;
                                start = yAxis.axisLineStart.Y;
                                end = yAxis.axisLineEnd.Y;
                            }
                            // The line is drawn at the tick's x, from the end extent to the start
                            // extent.
                            Point temp_p1 = new Point(temp_pointMajor.X, end);
                            Point temp_p2 = new Point(temp_pointMajor.X, start);
                            Line temp_line = new Line(temp_p1, temp_p2);
                            temp_line.lineStyle = this.majorGridLineStyle;
                            temp_line.drawColor = this.majorGridLineColor;
                            temp_line.PE.StrokeWidth = this.majorGridLineThickness;
                            temp_line.Path = this.Path;
                            scene.Add(temp_line);
                        }
                        // draw the labels------------
                        if ((drawingStyle & AxisStyle.MajorLabelVisible) > 0)
                        {
                            // Same environment and label-source sequence as the non-stacked path.
                            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = temp2;
                            if (this.labelArray != null && this.labelArray.Length > i) // there are stored specific labels required for this axis
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = this.labelArray[i];
                            else if (axisType == LinearAxisType.ItemRowLabeling)
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetRowLabel(i);
                            else if (axisType == LinearAxisType.ItemColumnLabeling)
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetColumnLabel(i);
                            ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                            Text temp_text = new Text(new Point(temp_pointMajor.X + this.LabelDx, temp_pointMajor.Y + this.LabelDy), Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(this.itemLabelFormat), labelStyle);
                            temp_text.labelStyle.HorizontalAlign = StringAlignment.Near;

                            if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                            {
                                this.labelStyle.HorizontalAlign = StringAlignment.Far;
                            }

                            temp_text.labelStyle.VerticalAlign = StringAlignment.Center;

                            if (this.labelStyle.Orientation == TextOrientation.Horizontal)
                            {
                                this.labelStyle.VerticalAlign = StringAlignment.Near;
                                this.labelStyle.HorizontalAlign = StringAlignment.Center;

                                if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                                {
                                    this.labelStyle.VerticalAlign = StringAlignment.Far;
                                }
                            }

                            else if (this.labelStyle.Orientation == TextOrientation.VerticalFarLeft)
                            {
                                this.labelStyle.VerticalAlign = StringAlignment.Near;

                                if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                                {
                                    this.labelStyle.VerticalAlign = StringAlignment.Far;
                                }

                                this.labelStyle.HorizontalAlign = StringAlignment.Center;
                            }

                            temp_text.Path = this.Path;
                            scene.Add(temp_text);
                        }
                        // increment values
                        temp2 += data_increment;
                        temp2Minor += data_increment;
                        i++;
                    }
                }

                #endregion

                #region vertical orientation

                if ((this.drawingStyle & AxisStyle.OrientationVertical) > 0)
                {
                    // Vertical stepping and placement match the non-stacked renderer.
                    while (temp2 < this.dataMax + error)
                    {
                        // compute the left most point and the right most point of line
                        Point temp_pointMinor = Axis.dataToPointLinearVertical(this.dataMin, this.dataMax, this.startPoint, this.endPoint, temp2Minor);
                        Point temp_pointMajor = Axis.dataToPointLinearVertical(this.dataMin, this.dataMax, this.startPoint, this.endPoint, temp2);

                        // draw minor ticks
                        if ((this.drawingStyle & AxisStyle.MinorTickVisible) > 0)
                        {
                            // The minor past the last major is skipped.
                            if (temp2Minor <= this.dataMax)  // avoid minor ticks on last tick
                            {
                                Point temp_p1 = new Point(temp_pointMinor.X - Axis.minorTickWidth, temp_pointMinor.Y);
                                Point temp_p2 = new Point(temp_pointMinor.X + Axis.minorTickWidth, temp_pointMinor.Y);
                                Line temp_line = new Line(temp_p1, temp_p2);
                                temp_line.Path = this.Path;
                                scene.Add(temp_line);
                            }
                        }

                        // draw major ticks
                        if ((this.drawingStyle & AxisStyle.MajorTickVisible) > 0)
                        {
                            Point temp_p1 = new Point(temp_pointMajor.X - Axis.majorTickWidth, temp_pointMajor.Y);
                            Point temp_p2 = new Point(temp_pointMajor.X + Axis.majorTickWidth, temp_pointMajor.Y);
                            Line temp_line = new Line(temp_p1, temp_p2);
                            temp_line.Path = this.Path;
                            scene.Add(temp_line);
                        }

                        // draw minor grid lines
                        if ((this.drawingStyle & AxisStyle.MinorGridLineVisible) > 0)
                        {
                            // Horizontal minor grid lines span span_1 to span_2.
                            if (temp2Minor <= this.dataMax)
                            {
                                Point temp_p1 = new Point(this.span_1, temp_pointMinor.Y);
                                Point temp_p2 = new Point(this.span_2, temp_pointMinor.Y);
                                Line temp_line = new Line(temp_p1, temp_p2);
                                temp_line.lineStyle = this.minorGridLineStyle;
                                temp_line.drawColor = this.minorGridLineColor;
                                temp_line.PE.StrokeWidth = this.minorGridLineThickness;
                                temp_line.Path = this.Path;
                                scene.Add(temp_line);
                            }
                        }

                        // draw major grid
                        if ((this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0)
                        {
                            Point temp_p1 = new Point(this.span_1, temp_pointMajor.Y);
                            Point temp_p2 = new Point(this.span_2, temp_pointMajor.Y);
                            Line temp_line = new Line(temp_p1, temp_p2);
                            temp_line.lineStyle = this.majorGridLineStyle;
                            temp_line.drawColor = this.majorGridLineColor;
                            temp_line.PE.StrokeWidth = this.majorGridLineThickness;
                            temp_line.Path = this.Path;
                            scene.Add(temp_line);
                        }
                        // draw labels
                        if ((drawingStyle & AxisStyle.MajorLabelVisible) > 0)
                        {
                            // Same environment and label-source sequence as the horizontal loop.
                            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = temp2;

                            if (this.labelArray != null && this.labelArray.Length > i) // there are stored specific labels required for this axis
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = this.labelArray[i];
                            else if (axisType == LinearAxisType.ItemRowLabeling)
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetRowLabel(i);
                            else if (axisType == LinearAxisType.ItemColumnLabeling)
                                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetColumnLabel(i);

                            // Vertical labels sit to the left of the tick with Far alignment,
                            // switching to Near when the axis is docked on the right.
                            this.labelStyle.HorizontalAlign = StringAlignment.Far;

                            if ((this.drawingStyle & AxisStyle.DockingStyleRight) > 0)
                            {
                                this.labelStyle.HorizontalAlign = StringAlignment.Near;
                            }


                            // Labels are centered vertically on the tick.
                            this.labelStyle.VerticalAlign = StringAlignment.Center;
                            ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                            Text temp_text = new Text(new Point(temp_pointMajor.X + this.LabelDx, temp_pointMajor.Y + this.LabelDy), Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(this.itemLabelFormat), labelStyle);

                            temp_text.Path = this.Path;
                            scene.Add(temp_text);
                        }

                        // increment values
                        temp2 += data_increment;
                        temp2Minor += data_increment;
                        i++;
                    }
                }

                #endregion
            }

            #endregion
        }

        #region FillSceneGraphLog

        /// <summary>
        /// Prepares an automatic log range: it replaces unusable bounds, optionally widens them to
        /// whole powers of LogBase, and records their exponents.
        /// </summary>
        private void AutoLogCalculations()
        {
            // sanity check:
            if (this.dataMin <= 0)
                this.dataMin = 0.1;

            // A non-positive minimum has no logarithm, so it has already been replaced by 0.1. A
            // maximum below the minimum is then reset to 1.0.
            if (this.dataMax < this.dataMin) // no maximum above the minimum
                dataMax = 1.0;

            // Example with base 10 and data 250..4000: CalulateIntegral(250) returns 3, the
            // exponent of the first power at or above 250.
            int min = CalulateIntegral(this.LogBase, this.dataMin);

            // A minimum above 1 is stepped down one power so the range starts below it: 3 becomes
            // 2, which is 100.
            if (dataMin > 1) min--;

            // CalulateIntegral(4000) returns 4, so the range will end at 10000.
            int max = CalulateIntegral(LogBase, dataMax);

            // Below 1, CalulateIntegral rounds down, so a maximum under 1 is stepped up: 0.5 gives
            // -1, then 0, which is 1.
            if (dataMax < 1) max++;

            if (this.integral)
            {
                // For the example, the snapped range is 100..10000.
                this.dataMin = Math.Pow(this.LogBase, min);
                this.dataMax = Math.Pow(this.LogBase, max);
            }

            // Exponents are taken of the bounds as they now stand: 2 and 4 in the example.
            this.Exponent_min = Math.Log(this.dataMin, this.LogBase);
            this.Exponent_max = Math.Log(this.dataMax, this.LogBase);
        }


        /// <summary>
        /// FillSceneGraphLog
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="axisApp"></param>
        public void FillSceneGraphLog(SceneGraph scene, AxisAppearance axisApp)
        {
            // Logarithms need positive data, so nothing is drawn when the data's max or min is
            // zero or negative, whatever the window.
            if (this.data.GetDataMax() <= 0)
                return;

            if (this.data.GetDataMin() <= 0)
                return;

            // Caps on the number of major and minor positions drawn. The minor counter is not
            // reset per major, so it limits minors across the whole axis.
            int maxItems = 10000;
            int maxMinorItems = 1000;

            #region Vars
            // Example: the format "atmajor(A) atminor(B)" yields major format "A" and minor format
            // "B". Without an atmajor part the whole format serves majors, and without atminor the
            // minor format stays empty.
            string xF = this.itemLabelFormat; // major labels: atmajor(...) of the format, else the whole format
            string yF = "";
            // The lazy match ends at the first closing parenthesis, so a format containing its own
            // parentheses is cut there.
            Match m = Regex.Match(this.itemLabelFormat, "atmajor\\((.+?)\\)");

            if (m.Success)
            {
                xF = m.Groups[1].Value;

            }

            Match m2 = Regex.Match(this.itemLabelFormat, "atminor\\((.+?)\\)");

            if (m2.Success)
            {
                yF = m2.Groups[1].Value;

            }

            // Trimmed so that padding inside the parentheses does not reach the labels.
            yF = yF.Trim();
            xF = xF.Trim();
            // logarithmic base
            double log_base = axisApp.LogBase;
            #endregion Vars
            // Automatic ranges are snapped first. Passing the results through Minimum and Maximum
            // reruns CorrectWindowMinMax, so the window follows the snapped range.
            if (this.RangeType == AxisRangeType.Automatic)
            {
                // the automatic range runs between whole powers of the base
                this.AutoLogCalculations();
                this.Minimum = this.dataMin;
                this.Maximum = this.dataMax;
            }
            // Math.Max with double.Epsilon keeps Math.Log away from zero and negative inputs,
            // which would give negative infinity or NaN.
            double logDataMin = Math.Log(Math.Max(dataMin, double.Epsilon), LogBase);
            double logDataMax = Math.Log(Math.Max(dataMax, double.Epsilon), LogBase);
            // Measured in exponent units: data 10..10000 in base 10 gives a range of 3.
            double logDataRange = logDataMax - logDataMin;
            // The window bounds come back boxed from the properties and are unboxed as double.
            double winMin = (double) WindowMinimum;
            double winMax = (double) WindowMaximum;
            // Non-positive window bounds are raised to tiny positive values so their logarithms
            // stay finite.
            if (winMin <= 0)
                winMin = double.Epsilon;

            if (winMax <= 0)
                winMax = winMin + LogBase * double.Epsilon;

            // The exponent span is taken from the window, not the data, so Map spreads only the
            // window over the pixel span. These values replace the ones AutoLogCalculations set.
            this.Exponent_min = Math.Log(winMin, LogBase);
            this.Exponent_max = Math.Log(winMax, LogBase);
            double d_x;
            d_x = winMin;

            // The increment is in exponent units. With neither tick style below, the default of
            // 100 powers means only the major at the window minimum is drawn unless the window
            // spans more than 100 powers of the base.
            double increment = 100;
            switch (axisApp.TickmarkStyle)
            {
                case AxisTickStyle.DataInterval:
                    // TickmarkInterval is read as a number of powers: 1 gives one major per power
                    // of the base.
                    increment = axisApp.TickmarkInterval;
                    break;
                case AxisTickStyle.Percentage:
                    // A percentage of the exponent range: 50 percent of a 3-power range gives 1.5
                    // powers between majors.
                    increment = logDataRange * axisApp.TickmarkPercentage / 100.0;
                    break;
            }



            d_x = winMin;
            //draw the tick marks

            double nextMajorX;
            double log_Arg;
            // Majors are spaced by a constant factor: an increment of 1.5 in base 10 multiplies by
            // about 31.6 each step.
            log_Arg = Math.Pow(LogBase, increment);
            double NextMinor;


            // A zero increment gives a factor of 1 and a negative one a factor below 1; neither
            // would ever pass winMax, so no ticks are drawn for them.
            if (increment > 0)

                while (d_x <= winMax && --maxItems > 0)
                {
                    // The entries are written before each line, so the label format is expanded
                    // while they hold this position's value, its logarithm and the base.
                    ChartCore.Environment["LOG_BASE"] = log_base;
                    ChartCore.Environment["DATA_VALUE"] = d_x;
                    ChartCore.Environment["LOG_VALUE"] = Math.Log(d_x, LogBase);
                    ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                    // The major is drawn before stepping, so the first major sits at the window
                    // minimum itself, not necessarily at a power of the base.
                    this.MajorLineAt(scene, d_x, yF, xF);
                    nextMajorX = d_x;
                    d_x = d_x * log_Arg;
                    // Minors divide the gap to the next major into LogBase equal linear steps.
                    // Example: base 10 from 1 to 10 gives a step of 0.9.
                    NextMinor = (d_x - nextMajorX) / this.LogBase;
                    double minorX = nextMajorX + NextMinor;

                    // Minors continue while below the next major minus half a step. In the example
                    // they fall at 1.9, 2.8, up to 9.1, nine in all, and rounding cannot put one
                    // on the next major.
                    if (NextMinor > 0)
                        while (minorX < d_x - NextMinor / 2 && --maxMinorItems > 0) // the minors between two majors
                        {
                            ChartCore.Environment["LOG_BASE"] = log_base;
                            ChartCore.Environment["DATA_VALUE"] = minorX;
                            ChartCore.Environment["LOG_VALUE"] = Math.Log(minorX, LogBase);
                            ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                            this.MinorLineAt(scene, minorX, yF, xF);
                            // Minors advance by repeated addition of the fixed step within each
                            // gap.
                            minorX += NextMinor;
                        }
                }
        }

        /// <summary>
        /// Adds the grid line and label for one major position; it adds no tick mark.
        /// </summary>
        private void MajorLineAt(SceneGraph scene, double d_x, string minorFmt, string majorFmt)
        {
            // A NaN position produces nothing.
            if (Double.IsNaN(d_x))
                return;
            // Map takes the logarithmic or linear branch from RulerType. The result is truncated
            // to an integer pixel below.
            double ptX = this.Map(d_x);
            if ((drawingStyle & AxisStyle.OrientationHorizontal) > 0)
            {

                #region horizontal orientation

                Point pt1 = new Point(0, 0);
                //find the left most point of line
                pt1.X = (int) ptX;
                // Labels are positioned from a point 2 pixels above the axis start's y.
                pt1.Y = this.startPoint.Y - 2;

                // draw major gridlines if necessary
                if ((this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0)
                {
                    // The grid line crosses the plot from span_1 to span_2 at the mapped x.
                    Point temp_p1 = new Point(pt1.X, this.span_1);
                    Point temp_p2 = new Point(pt1.X, this.span_2);
                    Line temp_line = new Line(temp_p1, temp_p2);
                    temp_line.lineStyle = this.majorGridLineStyle;
                    temp_line.drawColor = this.majorGridLineColor;
                    temp_line.PE.StrokeWidth = this.majorGridLineThickness;
                    temp_line.Path = this.Path;
                    scene.Add(temp_line);
                }

                // draw the labels
                if ((drawingStyle & AxisStyle.MajorLabelVisible) > 0)
                {

                    // The label uses majorFmt, which holds either the atmajor part of the format
                    // or the whole format.
                    Text temp_text = new Text(new Point(pt1.X + this.LabelDx, pt1.Y + this.LabelDy),
                                         Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(majorFmt), labelStyle);
                    temp_text.labelStyle.HorizontalAlign = StringAlignment.Near;

                    if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                    {
                        this.labelStyle.HorizontalAlign = StringAlignment.Far;
                    }

                    temp_text.labelStyle.VerticalAlign = StringAlignment.Center;

                    // Horizontal text is centered with Near vertical alignment, switching to Far
                    // when docked at the top; the values are written to the axis's labelStyle
                    // field.
                    if (this.labelStyle.Orientation == TextOrientation.Horizontal)
                    {
                        this.labelStyle.VerticalAlign = StringAlignment.Near;
                        this.labelStyle.HorizontalAlign = StringAlignment.Center;

                        if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                        {
                            this.labelStyle.VerticalAlign = StringAlignment.Far;
                        }
                    }

                    else if (this.labelStyle.Orientation == TextOrientation.VerticalFarLeft)
                    {
                        this.labelStyle.VerticalAlign = StringAlignment.Near;

                        if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                        {
                            this.labelStyle.VerticalAlign = StringAlignment.Far;
                        }

                        this.labelStyle.HorizontalAlign = StringAlignment.Center;
                    }

                    temp_text.Path = this.Path;
                    scene.Add(temp_text);
                }

                #endregion

            }
            else
            {
                #region vertical orientation

                // On a vertical axis the mapped value is a y position, and labels start 2 pixels
                // left of the axis start's x.
                Point pt1 = new Point(0, 0);
                //find the left most point of line
                pt1.Y = (int) ptX;
                pt1.X = this.startPoint.X - 2;



                // draw major grid line-----------
                if ((this.drawingStyle & AxisStyle.MajorGridLineVisible) > 0)
                {
                    // The grid line crosses the plot from span_1 to span_2 at the mapped y.
                    Point temp_p1 = new Point(this.span_1, pt1.Y);
                    Point temp_p2 = new Point(this.span_2, pt1.Y);
                    Line temp_line = new Line(temp_p1, temp_p2);
                    temp_line.lineStyle = this.majorGridLineStyle;
                    temp_line.drawColor = this.majorGridLineColor;
                    temp_line.PE.StrokeWidth = this.majorGridLineThickness;
                    temp_line.Path = this.Path;
                    scene.Add(temp_line);
                }

                // draw labels
                if ((drawingStyle & AxisStyle.MajorLabelVisible) > 0)
                {

                    // Vertical major labels receive no alignment changes here.
                    Text temp_text = new Text(new Point(pt1.X + this.LabelDx, pt1.Y + this.LabelDy),
                                         Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(majorFmt), labelStyle);
                    temp_text.Path = this.Path;
                    scene.Add(temp_text);
                }
                #endregion
            }
        }

        /// <summary>
        /// Adds the tick, grid line and label for one minor position using the minor format. Minor
        /// labels appear only with MinorLabelVisible, a flag the linear renderers do not test.
        /// </summary>
        private void MinorLineAt(SceneGraph scene, double d_x, string minorFmt, string majorFmt)
        {
            double ptX = this.Map(d_x);
            if ((drawingStyle & AxisStyle.OrientationHorizontal) > 0)
            {
                #region horizontal orientation

                Point pt1 = new Point(0, 0);
                //find the left most point of line
                pt1.X = (int) ptX;
                pt1.Y = this.startPoint.Y - 2;

                // draw minor ticks
                if ((this.drawingStyle & AxisStyle.MinorTickVisible) > 0)
                {
                    // Minor ticks extend minorTickWidth on both sides of the label anchor's y at
                    // the mapped x.
                    Point temp_p1 = new Point(pt1.X, pt1.Y - Axis.minorTickWidth);
                    Point temp_p2 = new Point(pt1.X, pt1.Y + Axis.minorTickWidth);
                    Line temp_line = new Line(temp_p1, temp_p2);
                    temp_line.Path = this.Path;
                    scene.Add(temp_line);
                }



                // draw minor gridline if necessary
                if ((this.drawingStyle & AxisStyle.MinorGridLineVisible) > 0)
                {
                    // The minor grid line spans span_1 to span_2.
                    Point temp_p1 = new Point(pt1.X, this.span_1);
                    Point temp_p2 = new Point(pt1.X, this.span_2);
                    Line temp_line = new Line(temp_p1, temp_p2);
                    temp_line.lineStyle = this.minorGridLineStyle;
                    temp_line.drawColor = this.minorGridLineColor;
                    temp_line.PE.StrokeWidth = this.minorGridLineThickness;
                    temp_line.Path = this.Path;
                    scene.Add(temp_line);
                }

                // draw the labels
                if ((drawingStyle & AxisStyle.MinorLabelVisible) > 0)
                {

                    // An empty minor format, from a format without an atminor part, is still
                    // passed to the formatter.
                    Text temp_text = new Text(new Point(pt1.X + this.LabelDx, pt1.Y + this.LabelDy),
                                         Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(minorFmt), labelStyle);
                    temp_text.labelStyle.HorizontalAlign = StringAlignment.Near;

                    if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                    {
                        this.labelStyle.HorizontalAlign = StringAlignment.Far;
                    }

                    temp_text.labelStyle.VerticalAlign = StringAlignment.Center;

                    if (this.labelStyle.Orientation == TextOrientation.Horizontal)
                    {
                        this.labelStyle.VerticalAlign = StringAlignment.Near;
                        this.labelStyle.HorizontalAlign = StringAlignment.Center;

                        if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                        {
                            this.labelStyle.VerticalAlign = StringAlignment.Far;
                        }
                    }

                    else if (this.labelStyle.Orientation == TextOrientation.VerticalFarLeft)
                    {
                        this.labelStyle.VerticalAlign = StringAlignment.Near;

                        if ((this.drawingStyle & AxisStyle.DockingStyleTop) > 0)
                        {
                            this.labelStyle.VerticalAlign = StringAlignment.Far;
                        }

                        this.labelStyle.HorizontalAlign = StringAlignment.Center;
                    }

                    temp_text.Path = this.Path;
                    scene.Add(temp_text);
                }

                #endregion

            }
            else
            {
                #region vertical orientation

                Point pt1 = new Point(0, 0);
                //find the left most point of line
                pt1.Y = (int) ptX;
                // The vertical branch mirrors the major case: y comes from Map, and x sits 2
                // pixels left of the axis start.
                pt1.X = this.startPoint.X - 2;

                // draw minor ticks
                if ((this.drawingStyle & AxisStyle.MinorTickVisible) > 0)
                {
                    // Minor ticks extend left and right at the mapped y.
                    Point temp_p1 = new Point(pt1.X - Axis.minorTickWidth, pt1.Y);
                    Point temp_p2 = new Point(pt1.X + Axis.minorTickWidth, pt1.Y);
                    Line temp_line = new Line(temp_p1, temp_p2);
                    temp_line.Path = this.Path;
                    scene.Add(temp_line);
                }



                // draw minor grid lines------------
                if ((this.drawingStyle & AxisStyle.MinorGridLineVisible) > 0)
                {
                    // Horizontal minor grid line at the mapped y.
                    Point temp_p1 = new Point(this.span_1, pt1.Y);
                    Point temp_p2 = new Point(this.span_2, pt1.Y);
                    Line temp_line = new Line(temp_p1, temp_p2);
                    temp_line.lineStyle = this.minorGridLineStyle;
                    temp_line.drawColor = this.minorGridLineColor;
                    temp_line.PE.StrokeWidth = this.minorGridLineThickness;
                    temp_line.Path = this.Path;
                    scene.Add(temp_line);
                }



                // draw labels
                if ((drawingStyle & AxisStyle.MinorLabelVisible) > 0)
                {

                    // Vertical minor labels receive no alignment changes.
                    Text temp_text = new Text(new Point(pt1.X + this.LabelDx, pt1.Y + this.LabelDy),
                                         Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(minorFmt), labelStyle);

                    temp_text.Path = this.Path;
                    scene.Add(temp_text);
                }
                #endregion
            }
        }

        #endregion

        #region LOG Properties
        /// <summary>
        /// Integral
        /// </summary>
        public bool Integral { get { return integral; } set { integral = value; } }

        /// <summary>
        /// Returns an integer exponent of logBase near x. For x above 1 it is the smallest n with
        /// logBase^n &gt;= x: 250 in base 10 gives 3. For x below 1 it is the largest n with
        /// logBase^n &lt;= x: 0.05 gives -2.
        /// </summary>
        private int CalulateIntegral(double logBase, double x)
        {
            // x = 1 is exactly logBase^0.
            if (x == 1)
                return 0;
            // With a base of 1 or 0 the power never moves past x, so the loops below could not
            // end; those bases return 0 instead.
            if (logBase == 1)
                return 0;
            if (logBase == 0)
                return 0;
            int ret_val = 0;
            // The loops have empty bodies, and all the work is in the condition and the step. An
            // exact power stops at its own exponent: 100 gives 2.
            if (x < 1)
                for (;x < Math.Pow(logBase, ret_val);ret_val--)
                {}
            else
                for (;x > Math.Pow(logBase, ret_val);ret_val++)
                {}
            return ret_val;
        }
        #endregion

        #endregion
    }
}
