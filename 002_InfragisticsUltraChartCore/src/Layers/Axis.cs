/*
 * Abstract base layer for chart axes. It keeps the drawing state read from the axis appearance
 * (line, grid, label and tick settings, with on/off switches packed as bit flags in drawingStyle),
 * plus the scroll/scale window, map range, log exponents and numeric range, and leaves the actual
 * value mapping (Map, MapInverse, window bounds) to subclasses. FillSceneGraph drives one render
 * pass: it refreshes the appearance values, adds the axis line, picks label alignment and axisSpan
 * from the docking flags, copies scroll, scale and range settings, shifts labels for a scrollbar
 * and may add one, then validates and throws on invalid data. Callers must set startPoint,
 * endPoint, axisLineStart, axisLineEnd, span_1, span_2 and the docking and orientation flags
 * before that call, because the pass reads them but never sets them. Static helpers turn data
 * values into pixel positions (linear, logarithmic, angular, by date, bar slots) and into gradient
 * colors.
 */
using System;

// this file contains all code to render axis components. Each axis 
// has both data and a scene graph describing how to render the data
using System.Drawing;



using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers {

    //******************************************************
    //
    //			AxisPart
    //
    //******************************************************
    public abstract class Axis : Layer, IAdvanceAxis, IScrollScaleWindow, IMapWindow, IMapLog, INumericRangeType {
        #region members
        // static variables

        public static int majorTickWidth = 5;
        public static int minorTickWidth = 2;

        /// <summary>
        /// Overwritten from the appearance's NumericAxisType on each FillSceneGraph;
        /// ValidateDataForChart reads it to apply the logarithmic positivity check.
        /// </summary>
        private NumericAxisType m_RulerType = NumericAxisType.Linear;

        /// <summary>
        /// Protected so subclasses can change scroll and scale without going through the public
        /// setters, which also run CorrectWindowMinMax.
        /// </summary>
        protected double m_Scroll = 0;
        protected double m_Scale = 1;
        /// <summary>
        /// Default map window is 0..1; MapRange is simply maximum minus minimum, with no ordering
        /// check.
        /// </summary>
        private double m_MapMinimum = 0;
        private double m_MapMaximum = 1;
        private double m_LogBase = 1;
        private double m_Exponent_min = 0;
        private double m_Exponent_max = 0;
        /// <summary>
        /// Copied from the appearance in FillSceneGraph; with a Custom range type these bounds also
        /// become dataMin and dataMax.
        /// </summary>
        private AxisRangeType mRangeType;
        private double mRangeMin = 0d;
        private double mRangeMax = 0d;

        //the axis number, its appearance controls the axis
        protected AxisNumber axisNumber;

        /// <summary>
        /// Mirrors the appearance's Visible value, and is kept in step with the AxisLineVisible bit
        /// by RetrieveAppearanceProperties.
        /// </summary>
        public bool lineVisible;	// line
        public bool stackIt;
        public StackStyle stackStyle;


        private bool m_ShowScrollbar = false;
        public LineStyle lineStyle;
        public int lineThickness;
        public Color lineColor;

        // labels
        public Object[] labelArray;

        public LabelStyle labelStyle;
        public LabelStyle seriesLabelStyle;
        public string itemLabelFormat;
        public string seriesLabelFormat;

        // custom
        public int interSeriesSpacing = 0;
        public int interItemSpacing = 0;


        /// <summary>
        /// Bit set of AxisStyle flags (visibility, tick style, docking, orientation); addStyle ORs
        /// bits in, removeStyle masks them out, and setStyle(int) replaces the whole set.
        /// </summary>
        public int drawingStyle;
        public LineStyle majorGridLineStyle;
        public LineStyle minorGridLineStyle;
        public Color majorGridLineColor;
        public Color minorGridLineColor;
        public int majorGridLineThickness;
        public int minorGridLineThickness;


        // tick marks
        public double tickPercentage;
        public double tickInterval;
        // date attributes
        public DateTime startDate;
        public DateTime endDate;
        public TimeSpan DateInterval;
        public int DateSkipN;
        public int DateDataColumn;


        public bool HorzVertLabelOffset = false;
        public int LabelDx = 0;
        public int LabelDy = 0;

        /// <summary>
        /// FillSceneGraph copies span_2 into axisSpan for right or top docking; for left or bottom
        /// docking axisSpan keeps whatever was already assigned.
        /// </summary>
        public int span_1;
        public int span_2;

        // determines where a given axis is placed in space
        public int axisSpan; // actual span - can take values from span_1 and span_2 based on Docking style

        /// <summary>
        /// Set in FillSceneGraph: from the appearance range when it is Custom, or by unboxing
        /// WindowMinimum and WindowMaximum as double when Automatic, so Automatic requires
        /// subclasses whose window bounds are boxed doubles.
        /// </summary>
        public double dataMin, dataMax;							// data orthogonal extent
        public Point startPoint;									// used to calculate the data location
        public Point endPoint;
        public Point axisLineStart;
        public Point axisLineEnd;

        /// <summary>
        /// Refreshed from the appearance Extent by GetExtent and RetrieveAppearanceProperties, so a
        /// value stored through SetExtent lasts only until the next of those calls.
        /// </summary>
        protected int widthOrHeight;
        /// <summary>
        /// When true, labels are shifted by the scrollbar width even if no scrollbar is drawn.
        /// </summary>
        public bool mOffsetLabels = false;
        #endregion

        #region Axis ctor
        /// <summary>
        /// The style objects are created here so RetrieveAppearanceProperties can assign their
        /// members directly on every pass.
        /// </summary>
        protected Axis(IChartComponent component, ChartCore core, AxisNumber axisNumber) : base(component, core) {
            this.axisNumber = axisNumber;
            lineStyle = new LineStyle();
            majorGridLineStyle = new LineStyle();
            minorGridLineStyle = new LineStyle();
            labelStyle = new LabelStyle();
            seriesLabelStyle = new LabelStyle();
        }

        /// <summary>
        /// Interval, range and window members are typed as Object so each subclass chooses the
        /// boxed value type it works in.
        /// </summary>
        public abstract double IntervalPercentageWindow { get; set; }
        public abstract double IntervalPercentageTotal { get; set; }
        public abstract void IntervalCountWindow(int n);
        public abstract void IntervalCountTotal(int n);
        public abstract void IntervalFit(double totalWidth, double itemWidth);
        public abstract Object WindowInterval { get; set; }
        public abstract Object Minimum { get; set; }
        public abstract Object Maximum { get; set; }
        public abstract Object WindowMinimum { get; set; }
        public abstract Object WindowMaximum { get; set; }
        public abstract Object WindowRange { get; }
        public abstract Object TotalRange { get; }

        /// <summary>
        /// Map turns a data value into a position and MapInverse goes back; both are defined by
        /// subclasses.
        /// </summary>
        public abstract double Map(Object d_i);

        public abstract Object MapInverse(double m_i);

        public abstract bool ItemVisible(Object d_i);

        public NumericAxisType RulerType {
            get { return m_RulerType; }
            set { m_RulerType = value; }
        }

        #region IScrollScaleWindow Members

        /// <summary>
        /// Each assignment to Scroll or Scale is followed at once by CorrectWindowMinMax, so a
        /// subclass can recompute its window bounds from the new values.
        /// </summary>
        public double Scroll {
            get { return m_Scroll; }
            set { m_Scroll = value; CorrectWindowMinMax(); }
        }

        public double Scale {
            get { return m_Scale; }
            set { m_Scale = value; CorrectWindowMinMax(); }
        }



        /// <summary>
        /// Empty hook in the base class; subclasses override it to keep their window minimum and
        /// maximum consistent with scroll and scale.
        /// </summary>
        protected virtual void CorrectWindowMinMax() {

        }

        #endregion

        #region IMapWindow Members

        public double MapRange { get { return m_MapMaximum - m_MapMinimum; } }

        public double MapMinimum {
            get { return m_MapMinimum; }
            set { m_MapMinimum = value; }
        }

        public double MapMaximum {
            get { return m_MapMaximum; }
            set { m_MapMaximum = value; }
        }

        #endregion

        #region IMapLog Members

        public double LogBase {
            get { return m_LogBase; }
            set { m_LogBase = value; }
        }

        public double Exponent_min {
            get { return m_Exponent_min; }
            set { m_Exponent_min = value; }
        }

        public double Exponent_max {
            get { return m_Exponent_max; }
            set { m_Exponent_max = value; }
        }

        public double Exponent_Range { get { return m_Exponent_max - m_Exponent_min; } }

        #endregion

        #region INumericRangeType Members

        public AxisRangeType RangeType {
            get { return mRangeType; }
            set { mRangeType = value; }
        }

        public double RangeMin {
            get { return mRangeMin; }
            set { mRangeMin = value; }
        }

        public double RangeMax {
            get { return mRangeMax; }
            set { mRangeMax = value; }
        }

        #endregion

        /// <summary>
        /// Write-only; a scrollbar is added only when this is true and the appearance's ScrollScale
        /// is also visible.
        /// </summary>
        public bool ShowScrollbar { set { m_ShowScrollbar = value; } }

        #endregion


        #region Virtual Functions
        /// <summary>
        /// X and X2 share the X_Axis appearance, Y2 and Z have their own, and any other axis
        /// number, including Y, falls back to the Y_Axis appearance.
        /// </summary>
        public override ChartAppearance GetAppearance() {
            if (axisNumber == AxisNumber.X_Axis || axisNumber == AxisNumber.X2_Axis) {
                return component.GetChartAppearance(ChartAppearanceTypes.X_Axis);
            }
            if (axisNumber == AxisNumber.Y2_Axis) {
                return component.GetChartAppearance(ChartAppearanceTypes.Y2_Axis);
            }
            if (axisNumber == AxisNumber.Z_Axis) {
                return component.GetChartAppearance(ChartAppearanceTypes.Z_Axis);
            }
            return component.GetChartAppearance(ChartAppearanceTypes.Y_Axis);
        }

        /// <summary>
        /// Returns the appearance Extent when an appearance exists, otherwise the last value stored
        /// (by SetExtent or a previous read; 0 if never set).
        /// </summary>
        public int GetExtent() {
            AxisAppearance axisApp = (AxisAppearance)GetAppearance();
            if (axisApp != null) {
                widthOrHeight = axisApp.Extent;
            }
            return widthOrHeight;
        }

        public void SetExtent(int worh) {
            widthOrHeight = worh;
        }

        /// <summary>
        /// Returns early with all previous values left unchanged when there is no appearance;
        /// otherwise each visibility setting is written both to a field and to the matching
        /// drawingStyle bit.
        /// </summary>
        protected virtual void RetrieveAppearanceProperties() {
            AxisAppearance axisApp = (AxisAppearance)GetAppearance();
            //line properties
            if (axisApp == null) {
                return;
            }
            widthOrHeight = axisApp.Extent; //want this done immediately follwoing retrieval of the appearance objects   
            lineVisible = axisApp.Visible;
            if (axisApp.Visible) {
                addStyle(AxisStyle.AxisLineVisible);
            }
            else {
                removeStyle(AxisStyle.AxisLineVisible);
            }
            lineThickness = axisApp.LineThickness;
            lineColor = axisApp.LineColor;
            lineStyle.EndStyle = axisApp.LineEndCapStyle;
            lineStyle.DrawStyle = axisApp.LineDrawStyle;

            //grid properties
            setStyle(AxisStyle.MajorGridLineVisible, axisApp.MajorGridLines.Visible);
            // FromArgb(alpha, color) keeps the grid color's RGB and replaces its alpha with
            // AlphaLevel.
            majorGridLineColor = Color.FromArgb(axisApp.MajorGridLines.AlphaLevel, axisApp.MajorGridLines.Color);
            majorGridLineStyle.DrawStyle = axisApp.MajorGridLines.DrawStyle;
            majorGridLineThickness = axisApp.MajorGridLines.Thickness;

            setStyle(AxisStyle.MinorGridLineVisible, axisApp.MinorGridLines.Visible);
            setStyle(AxisStyle.StripLineVisible, axisApp.StripLines.Visible);
            minorGridLineColor = Color.FromArgb(axisApp.MinorGridLines.AlphaLevel, axisApp.MinorGridLines.Color);
            minorGridLineStyle.DrawStyle = axisApp.MinorGridLines.DrawStyle;
            minorGridLineThickness = axisApp.MinorGridLines.Thickness;

            // labels: first axis
            labelStyle.Font = axisApp.Labels.Font;
            labelStyle.FontColor = axisApp.Labels.FontColor;
            if (axisNumber != AxisNumber.X2_Axis) { // X2 borrows the X appearance, not its format: it labels the second data set's items
                itemLabelFormat = axisApp.Labels.ItemFormatString;
            }
            seriesLabelFormat = axisApp.Labels.SeriesFormatString;

            seriesLabelStyle.Font = axisApp.Labels.Font;
            seriesLabelStyle.FontColor = axisApp.Labels.FontColor;



            // rotation and offset
            setStyle(AxisStyle.MajorLabelVisible, axisApp.Labels.Visible);
            setStyle(AxisStyle.MinorLabelVisible, axisApp.Labels.Visible);


            labelStyle.Orientation = axisApp.Labels.Orientation;

            // tick properties
            tickInterval = axisApp.TickmarkInterval;
            tickPercentage = axisApp.TickmarkPercentage;
            // Only DataInterval and Percentage are handled; any other tick style leaves the tick
            // flags as they were, and TickStyleDataValue is only ever cleared here, never set.
            switch (axisApp.TickmarkStyle) {
                case AxisTickStyle.DataInterval:
                    addStyle(AxisStyle.TickStyleDataInterval);
                    removeStyle(AxisStyle.TickStyleDataValue);
                    removeStyle(AxisStyle.TickStylePercentage);
                    break;
                case AxisTickStyle.Percentage:
                    addStyle(AxisStyle.TickStylePercentage);
                    removeStyle(AxisStyle.TickStyleDataInterval);
                    removeStyle(AxisStyle.TickStyleDataValue);
                    break;
            }
        }


        /// <summary>
        /// Base first, then the appearance refresh, so the AxisLineVisible bit tested next reflects
        /// the current appearance.
        /// </summary>
        public override void FillSceneGraph(SceneGraph scene) {
            base.FillSceneGraph(scene);
            // set the axis appearance properties
            RetrieveAppearanceProperties();

            Line basicAxisLine;
            // The line is added only when the AxisLineVisible bit is set; if lineVisible is false
            // at that point it is still added, but with zero stroke width.
            if ((drawingStyle & AxisStyle.AxisLineVisible) > 0) {
                basicAxisLine = new Line(axisLineStart, axisLineEnd);
                basicAxisLine.lineStyle = lineStyle;
                basicAxisLine.drawColor = lineColor;
                if (lineVisible) {
                    basicAxisLine.PE.StrokeWidth = lineThickness;
                }
                else {
                    basicAxisLine.PE.StrokeWidth = 0;
                }

                // The line carries the layer's path so it is grouped with this axis in the scene.
                basicAxisLine.Path = this.Path;
                scene.Add(basicAxisLine);
            }
            // orientation: the appearance's (RetrieveAppearanceProperties); a vertical axis keeps it
            if ((drawingStyle & AxisStyle.DockingStyleLeft) > 0) {
                labelStyle.HorizontalAlign = System.Drawing.StringAlignment.Far;
            }
            if ((drawingStyle & AxisStyle.DockingStyleRight) > 0) {
                labelStyle.HorizontalAlign = System.Drawing.StringAlignment.Near;
                axisSpan = span_2;
            }
            if ((drawingStyle & AxisStyle.DockingStyleTop) > 0) {
                labelStyle.HorizontalAlign = System.Drawing.StringAlignment.Far;
                axisSpan = span_2;
            }
            if ((drawingStyle & AxisStyle.DockingStyleBottom) > 0) {
                labelStyle.HorizontalAlign = System.Drawing.StringAlignment.Near;
            }

            // get the scrolling and scaling values
            AxisAppearance axisApp = (AxisAppearance)GetAppearance();
            // Setting Scale and Scroll runs CorrectWindowMinMax before WindowMinimum and
            // WindowMaximum are read for an Automatic range below, so those bounds already reflect
            // the current scroll and scale.
            this.Scale = axisApp.ScrollScale.Scale;
            this.Scroll = axisApp.ScrollScale.Scroll;


            // get the min and the max range values
            RangeType = axisApp.RangeType;
            RangeMax = axisApp.RangeMax;
            RangeMin = axisApp.RangeMin;
            // Range types other than Custom and Automatic leave dataMin and dataMax as they were.
            switch (RangeType) {
                case AxisRangeType.Custom:
                    dataMax = axisApp.RangeMax;
                    dataMin = axisApp.RangeMin;
                    break;
                case AxisRangeType.Automatic:
                    dataMax = (double)this.WindowMaximum;
                    dataMin = (double)this.WindowMinimum;
                    break;

            }
            RulerType = axisApp.NumericAxisType;

            // Offsets are reset on each pass so shifts from an earlier render don't carry over.
            LabelDx = 0;
            LabelDy = 0;
            int sbxoff = 0;
            int sbyoff = 0;
            // X shifts labels down and Y2 shifts them right by the scrollbar width without moving
            // the bar; Y and X2 shift labels left or up and move the bar by the same amount, e.g.
            // width 15 on a Y axis gives LabelDx = -15 and the bar starting at startPoint.X - 15.
            if (mOffsetLabels || (this.m_ShowScrollbar && axisApp.ScrollScale.Visible)) {
                switch (this.axisNumber) {
                    case AxisNumber.X_Axis:
                        this.LabelDy = axisApp.ScrollScale.Width;
                        break;
                    case AxisNumber.Y_Axis:
                        sbxoff = this.LabelDx = -axisApp.ScrollScale.Width;
                        break;
                    case AxisNumber.X2_Axis:
                        sbyoff = this.LabelDy = -axisApp.ScrollScale.Width;
                        break;
                    case AxisNumber.Y2_Axis:
                        this.LabelDx = axisApp.ScrollScale.Width;
                        break;
                }
            }

            // The scrollbar runs over 0..1, the same unit as Scroll and Scale, and is vertical
            // when the OrientationVertical bit is set.
            if (this.m_ShowScrollbar && axisApp.ScrollScale.Visible) {
                Infragistics.UltraChart.Core.Primitives.ScrollBar scrollBar =
                new Infragistics.UltraChart.Core.Primitives.ScrollBar(false);
                scrollBar.Layer = this;
                PaintElement paintElement = new PaintElement();

                paintElement.Fill = System.Drawing.Color.Black;
                // Arrow and plus buttons share one black PaintElement instance.
                scrollBar.ArrowPE = scrollBar.PlusPE = paintElement;
                scrollBar.Path = Path + ".ScrollBar";
                scrollBar.Thickness = axisApp.ScrollScale.Width;
                scrollBar.Enabled = true;
                scrollBar.Minimum = 0;
                scrollBar.Maximum = 1;
                scrollBar.Orientation = (drawingStyle & AxisStyle.OrientationVertical) > 0;
                scrollBar.P1 = new Vector3D(this.startPoint.X + sbxoff, this.startPoint.Y + sbyoff, 0);
                scrollBar.P2 = new Vector3D(this.endPoint.X + sbxoff, this.endPoint.Y + sbyoff, 0);
                // Re-assigns the axis Scale and Scroll from the appearance, which runs
                // CorrectWindowMinMax again, then passes the values to the bar as floats.
                scrollBar.Scale = (float)(this.Scale = axisApp.ScrollScale.Scale);
                scrollBar.Scroll = (float)(this.Scroll = axisApp.ScrollScale.Scroll);
                scrollBar.FillSceneGraph(scene);
            }

            // Calls the base class's validation directly rather than the override below, then
            // throws if dataIsValid is false; elements already added to the scene stay there.
            base.ValidateDataForChart();
            if (dataIsValid == false) {
                throw new Exception("Invalid data for chart");
            }
        }


        /// <summary>
        /// On a logarithmic axis both bounds must be positive; with a Custom range the custom
        /// bounds replace the data bounds as the test, e.g. custom 0..100 is invalid even when the
        /// data spans 1..50.
        /// </summary>
        protected override void ValidateDataForChart() {
            base.ValidateDataForChart();
            if (this.RulerType == NumericAxisType.Logarithmic) {
                //axis logarithmic but data is zero/negative
                this.dataIsValid = ((this.dataMax > 0) && (this.dataMin > 0));
                if (this.RangeType == AxisRangeType.Custom) {
                    this.dataIsValid = ((this.RangeMax > 0) && (this.RangeMin > 0));
                }
            }
        }
        #endregion

        #region Style MGMT Routines
        /// <summary>
        /// Example: with drawingStyle = A, addStyle(B) gives A|B and removeStyle(A) then leaves B;
        /// other bits are untouched.
        /// </summary>
        public void addStyle(int st) {
            drawingStyle |= st;
        }
        public void removeStyle(int st) {
            drawingStyle &= ~st;
        }
        /// <summary>
        /// Replaces every bit, including docking and orientation, unlike the two-argument overload
        /// that changes only the given bits.
        /// </summary>
        public void setStyle(int st) {
            drawingStyle = st;
        }
        public void setStyle(int st, bool set) {
            if (set) {
                addStyle(st);
            }
            else {
                removeStyle(st);
            }
        }

        /// <summary>
        /// Stores the array reference itself, so later changes by the caller to its elements are
        /// seen by the axis.
        /// </summary>
        public void setLabels(Object[] list) {
            labelArray = list;
        }
        public Object[] getLabels() {
            return labelArray;
        }
        #endregion

        #region Data to Map Conversion Routines


        /// <summary>
        /// The horizontal run goes from bottom-left to bottom-right and the vertical run from
        /// bottom-left up to top-left. Example: leftTop (0,0), bottomRight (100,50), both ranges
        /// 0..10, d_h = d_v = 5 gives X = 0 + 100*5/10 = 50 and Y = 50 - 50*5/10 = 25.
        /// </summary>
        public static System.Drawing.Point dataToPointLinearPlane(double dataHorzMin, double dataHorzMax, double dataVertMin, double dataVertMax, System.Drawing.Point leftTop, System.Drawing.Point bottomRight, double d_h, double d_v) {
            System.Drawing.Point p = new Point();
            System.Drawing.Point p_1 = new Point(leftTop.X, bottomRight.Y);
            System.Drawing.Point p_2 = bottomRight;
            System.Drawing.Point p_v1 = p_1;
            System.Drawing.Point p_v2 = leftTop;
            p.X = dataToPointLinearHorizontal(dataHorzMin, dataHorzMax, p_1, p_2, d_h).X;
            p.Y = dataToPointLinearVertical(dataVertMin, dataVertMax, p_v1, p_v2, d_v).Y;

            return p;
        }

        //i input is in data space
        //i = c^((d_i -A)/(B-A))
        // m_min + (m_max - m_min) /(M_max - m_mix) * (log_{logBase}(d_i) - log_{logBase}(d_min))


        public static double dataToLogVert(double logBase, double dataMin, double dataMax, Point p1, Point p2, double d_i) {
            // The result grows from the smaller Y toward the larger, i.e. downward on screen,
            // unlike the linear vertical helper. Example: base 10, range 1..100, Y from 0 to 200,
            // d_i 10 gives fraction (1-0)/2 = 0.5 and a result of 100.
            double log_d_min = (System.Math.Log(dataMin, logBase));
            double log_d_max = Math.Log(dataMax, logBase);
            double dmrange = log_d_max - log_d_min;
            double log_d_i = Math.Log(d_i, logBase);
            double res_mapped = Math.Min(p1.Y, p2.Y) + Math.Abs(p2.Y - p1.Y) * ((log_d_i - log_d_min) / dmrange);

            return res_mapped;
        }

        /// <summary>
        /// Same log mapping measured from the leftmost X; base 10, range 1..100, X from 0 to 200
        /// and d_i 100 gives 200.
        /// </summary>
        public static double dataToLogHorz(double logBase, double dataMin, double dataMax, Point p1, Point p2, double d_i) {
            double log_d_min = (System.Math.Log(dataMin, logBase));
            double log_d_max = Math.Log(dataMax, logBase);
            double dmrange = log_d_max - log_d_min;
            double log_d_i = Math.Log(d_i, logBase);
            double res_mapped = Math.Min(p1.X, p2.X) + Math.Abs(p2.X - p1.X) * ((log_d_i - log_d_min) / dmrange);

            return res_mapped;
        }


        /// <summary>
        /// X comes from p1 and Y moves up from p1.Y by the scaled distance; absolute spans make the
        /// result independent of whether p2 is above or below, values outside the range extrapolate
        /// past the ends, and the offset is truncated toward zero by the int cast.
        /// </summary>
        public static System.Drawing.Point dataToPointLinearVertical(double dataMin, double dataMax, System.Drawing.Point p1, System.Drawing.Point p2, double d_i) {
            return new Point(
                p1.X,
                p1.Y - (int)(Math.Abs(p2.Y - p1.Y) * (d_i - dataMin) / Math.Abs(dataMax - dataMin))
                );
        }
        /// <summary>
        /// Moves right from p1.X by |p2.X - p1.X| * (d_i - dataMin) / |dataMax - dataMin|,
        /// truncated to int; Y is taken from p1.
        /// </summary>
        public static System.Drawing.Point dataToPointLinearHorizontal(double dataMin, double dataMax, System.Drawing.Point p1, System.Drawing.Point p2, double d_i) {
            return new Point(
                p1.X + (int)(Math.Abs(p2.X - p1.X) * (d_i - dataMin) / Math.Abs(dataMax - dataMin)),
                p1.Y
                );
        }

        /// <summary>
        /// Float form of dataToPointLinearPlane: same corners and formulas, but the fractional
        /// offset is kept instead of truncated.
        /// </summary>
        public static System.Drawing.PointF dataToPointLinearPlaneF(double dataHorzMin, double dataHorzMax, double dataVertMin, double dataVertMax, System.Drawing.Point leftTop, System.Drawing.Point bottomRight, double d_h, double d_v) {
            System.Drawing.PointF p = new PointF();
            System.Drawing.PointF p_1 = new PointF(leftTop.X, bottomRight.Y);
            System.Drawing.PointF p_2 = (PointF)bottomRight;
            System.Drawing.PointF p_v1 = p_1;
            System.Drawing.PointF p_v2 = (PointF)leftTop;
            p.X = dataToPointLinearHorizontalF(dataHorzMin, dataHorzMax, p_1, p_2, d_h).X;
            p.Y = dataToPointLinearVerticalF(dataVertMin, dataVertMax, p_v1, p_v2, d_v).Y;

            return p;
        }

        /// <summary>
        /// Float form of the vertical mapping; e.g. range 0..10, p1.Y = 50, p2.Y = 0 and d_i 3
        /// gives Y = 50 - 15 = 35.
        /// </summary>
        public static System.Drawing.PointF dataToPointLinearVerticalF(double dataMin, double dataMax, System.Drawing.PointF p1, System.Drawing.PointF p2, double d_i) {
            return new PointF(
                p1.X,
                p1.Y - (float)(Math.Abs(p2.Y - p1.Y) * (d_i - dataMin) / Math.Abs(dataMax - dataMin))
                );
        }

        /// <summary>
        /// Float form of the horizontal mapping, measured rightward from p1.X.
        /// </summary>
        public static System.Drawing.PointF dataToPointLinearHorizontalF(double dataMin, double dataMax, System.Drawing.PointF p1, System.Drawing.PointF p2, double d_i) {
            return new PointF(
                p1.X + (float)(Math.Abs(p2.X - p1.X) * (d_i - dataMin) / Math.Abs(dataMax - dataMin)),
                p1.Y
                );
        }

        /// <summary>
        /// Returns a distance rather than a position, and the absolute value of d_i - dataMin means
        /// values below the minimum map to positive distances too. Example: range 0..10, p1 0, p2
        /// 200, d_i 2.5 gives 50.
        /// </summary>
        public static double dataToDoubleLinear(double dataMin, double dataMax, double p1, double p2, double d_i) {
            return Math.Abs(p2 - p1) * Math.Abs(d_i - dataMin) / Math.Abs(dataMax - dataMin);
        }

        /// <summary>
        /// Theta is in radians, as Math.Cos and Math.Sin expect; each offset is truncated to int.
        /// </summary>
        public static System.Drawing.Point angularToCartesian(System.Drawing.Point center, double radius, double theta) {
            return new Point(
                center.X + (int)(radius * Math.Cos(theta)),
                center.Y + (int)(radius * Math.Sin(theta))
                );
        }

        /// <summary>
        /// Sine and cosine are swapped, so theta 0 gives (center.X, center.Y + radius) instead of
        /// (center.X + radius, center.Y).
        /// </summary>
        public static System.Drawing.Point angularToCartesianReverse(System.Drawing.Point center, double radius, double theta) {
            return new Point(
                center.X + (int)(radius * Math.Sin(theta)),
                center.Y + (int)(radius * Math.Cos(theta))
                );
        }

        /// <summary>
        /// Neither dataMin nor thetaMin is subtracted or added, so this is an angular offset from
        /// zero: range 0..100 onto 0..2π with d_i 25 gives π/2.
        /// </summary>
        public static double dataToAngleLinear(double dataMin, double dataMax, double thetaMin, double thetaMax, double d_i) {
            return (thetaMax - thetaMin) * d_i / (dataMax - dataMin);
        }
        #endregion


        /// <summary>
        /// Items form sets of inSetCount; set_j is integer division, so the Floor changes nothing.
        /// Gaps are counted in bar widths: sets add interSeriesSpacing plus
        /// interBarSpacing*(inSetCount-1) per preceding set, and item_r adds the gaps inside its
        /// own set. Example: 6 items, sets of 3, both spacings 1, width 110 gives bar width 10 and
        /// item 4 at (1+2+4)*10 + 10 = 80.
        /// </summary>
        public static int setDataItemLinear(int itemCount, int inSetCount, int interSeriesSpacing, int interBarSpacing, int totalWidth, int item_i) {
            double barWidth = setDataItemWidth(itemCount, inSetCount, interSeriesSpacing, interBarSpacing, totalWidth);
            if (inSetCount == 0) {
                inSetCount = 1;
            }
            int set_j = (int)Math.Floor((double)(item_i / inSetCount));
            double pixel = (interSeriesSpacing * set_j + interBarSpacing * (inSetCount - 1) * set_j + item_i) * barWidth;

            int item_r = item_i % inSetCount;
            double interpixels = barWidth * interBarSpacing * item_r;

            return (int)(pixel + interpixels);
        }

        /// <summary>
        /// Same as setDataItemLinear without the gaps inside the set, so it gives the start of the
        /// set's block only for its first item; in that example item 4 gives 70 and item 3 gives
        /// 60.
        /// </summary>
        public static int setDataSetLinear(int itemCount, int inSetCount, int interSeriesSpacing, int interBarSpacing, int totalWidth, int item_i) {
            double barWidth = setDataItemWidth(itemCount, inSetCount, interSeriesSpacing, interBarSpacing, totalWidth);
            if (inSetCount == 0) {
                inSetCount = 1;
            }
            int set_j = (int)Math.Floor((double)(item_i / inSetCount));
            double pixel = (interSeriesSpacing * set_j + interBarSpacing * (inSetCount - 1) * set_j + item_i) * barWidth;
            return (int)pixel;
        }

        /// <summary>
        /// setCount uses integer division before conversion, so a trailing partial set is not
        /// counted as a set. A zero virtual width becomes 1 so the division yields totalWidth.
        /// Example: 6 items, sets of 3, both spacings 1: 1*1 + 1*2*2 + 6 = 11 units.
        /// </summary>
        public static double setDataItemWidth(int itemCount, int inSetCount, int interSeriesSpacing, int interBarSpacing, int totalWidth) {
            if (inSetCount == 0) {
                inSetCount = 1;
            }
            double setCount = (double)(itemCount / inSetCount);
            double virtualWindowWidth = interSeriesSpacing * (setCount - 1) + interBarSpacing * (inSetCount - 1) * setCount + itemCount;
            if (virtualWindowWidth == 0) {
                virtualWindowWidth = 1;
            }
            double barWidth = totalWidth / virtualWindowWidth;
            return barWidth;
        }

        // map a date to position on the axis
        public static float dateDataDateLinear(DateTime startDate, DateTime endDate, float totalWidth, DateTime d_i) {
            long start = startDate.Ticks;
            long end = endDate.Ticks;
            long data = d_i.Ticks;
            long E_mS = end - start;
            if (E_mS == 0) {
                return 0f;
            }
            return (float)((data - start) * totalWidth / E_mS);
        }

        /// <summary>
        /// Parameter order is DataMax before DataMin. The color moves in whole steps along the
        /// floored RGB distance between the endpoints, and the result keeps the start color's
        /// alpha. Example: black to pure red gives diff 255; a value halfway gives step 127 and red
        /// 127.
        /// </summary>
        public static Color Data2ColorLinear(Color startColor, Color endColor, double DataMax, double DataMin, double val) {
            if (startColor.Equals(endColor) || (DataMax == DataMin)) {
                return startColor;
            }
            int diff = (int)System.Math.Floor(System.Math.Sqrt(((endColor.R - startColor.R) * (endColor.R - startColor.R)) + ((endColor.G - startColor.G) * (endColor.G - startColor.G)) + ((endColor.B - startColor.B) * (endColor.B - startColor.B))));
            if (diff == 0) {
                return startColor;
            }
            double scale = (val - DataMin) / (DataMax - DataMin);
            int step = (int)(diff * scale);
            int red = startColor.R + ((step * (endColor.R - startColor.R)) / diff);
            int green = startColor.G + ((step * (endColor.G - startColor.G)) / diff);
            int blue = startColor.B + ((step * (endColor.B - startColor.B)) / diff);

            // Values outside DataMin..DataMax extrapolate past the end colors, so each channel is
            // clamped to 0..255.
            red = red > 255 ? 255 : red;
            green = green > 255 ? 255 : green;
            blue = blue > 255 ? 255 : blue;

            red = red < 0 ? 0 : red;
            green = green < 0 ? 0 : green;
            blue = blue < 0 ? 0 : blue;
            return Color.FromArgb(startColor.A, red, green, blue);
        }
    }
}
