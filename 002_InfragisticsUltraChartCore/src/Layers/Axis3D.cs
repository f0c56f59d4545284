/*
 * Serves as the abstract base of the 3D chart axes: it holds the line, grid, label, tick, range
 * and scroll state, and leaves mapping and window bounds to subclasses.
 * RetrieveAppearanceProperties copies the appearance picked by the axis number into these fields
 * and into the drawingStyle bit flags. FillSceneGraph calls it first, draws the axis line when the
 * flags allow, and sets label orientation and alignment. drawSpan and drawLabel draw a gridline
 * and a label at a tick point given by the caller. FillSceneGraphSB adds a scroll bar and pushes
 * the label offset outward; Scroll and Scale changes call the CorrectWindowMinMax hook.
 */
using System;
using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;


namespace Infragistics.UltraChart.Core.Layers
{
    /// <summary>
    /// Summary description for Axis3D.
    /// </summary>
    public  abstract class Axis3D : ChartLayer3D, IAdvanceAxis, IScrollScaleWindow, IMapWindow, IMapLog, INumericRangeType
    {
        /// <summary>
        /// The range fields change only through their setters and in the Custom branch of
        /// RetrieveAppearanceProperties.
        /// </summary>
        AxisRangeType mRangeType = AxisRangeType.Automatic;
        double mRangeMin;
        double mRangeMax;

        /// <summary>
        /// Static, so the tick widths are shared by every axis instance.
        /// </summary>
        public static int majorTickWidth = 5;
        public static int minorTickWidth = 2;
        private NumericAxisType		m_RulerType = NumericAxisType.Linear;   //  linear or logarithmic			
        protected double			m_Scroll		   = 0.0;
        protected double			m_Scale		   = 0.0;
        private double				m_MapMinimum	= 0.0;							//  minimum value for mapping
        private double				m_MapMaximum	= 1.0;							//  maximum value for mapping
        private double				m_LogBase		  = 0.0;							//	logaritmic base (1 or greater)
        private double				m_Exponent_min	= 0.0;							//	exponent's minimum value						
        private double				m_Exponent_max	= 0.0;							//	exponent's maximum value
        public bool					stackIt;
        public StackStyle			stackStyle;
        public int					ItemCount;
        public int					InsetCount;
        public int					InterSeriesSpacing;
        public int					InterBarSpacing;
        public Vector3D				startPoint		= new Vector3D();
        public Vector3D				endPoint		= new Vector3D();
        public double				dataMin;
        public double				dataMax;
        // If this is a Y axis then this is the x,z plane marker for it.
        // The theory is that an axis has a start,end,and a plane reference
        // such that an inverted L is possible by moving it, etc.
        public float				spanStart1;
        public float				spanEnd1;
        public Vector3D				spanPlane1		= new Vector3D();
        // Second leg of the L: from the tick along spanPlane2 for spanEnd2 (none while zero).
        public float				spanEnd2;
        public Vector3D				spanPlane2		= new Vector3D();
        public LabelStyle			labelStyle;
        public string				labelFormat;
        /// <summary>
        /// Written only through the write-only ShowScrollbar property.
        /// </summary>
        private bool				m_ShowScrollbar = false;
        /// <summary>
        ///  How far apart is label and tick?
        /// </summary>
        public Vector3D				spacer			= new Vector3D();
        public object[]				strLabels;
        public LineStyle			lineStyle;
        public int					lineThickness;
        public System.Drawing.Color lineColor;
        public object[]				labelArray;
        public LabelStyle			seriesLabelStyle;
        public string				itemLabelFormat;
        public string				seriesLabelFormat;
        public int					inter_series_spacing;
        public int					interItemSpacing;
        /// <summary>
        /// Bit set of AxisStyle flags, edited with addStyle, removeStyle and setStyle; it starts
        /// with only the axis line visible.
        /// </summary>
        public int					drawingStyle=AxisStyle.AxisLineVisible;
        public LineStyle			majorGridLineStyle;
        public LineStyle			minorGridLineStyle;
        public Color				majorGridLineColor;
        public Color				minorGridLineColor;
        public int					majorGridLineThickness;
        public int					minorGridLineThickness;
        /// <summary>
        /// tickPercentage and tickInterval are overwritten from the appearance's TickmarkPercentage
        /// and TickmarkInterval.
        /// </summary>
        public double				tickPercentage	 = 0;
        public double				tickInterval	 = 1.0;
        public DateTime				startDate;
        public DateTime				endDate;
        public TimeSpan				DateInterval;
        public int					DateSkipN;
        public int					DateDataColumn;
        protected AxisNumber			axisNumber;
        public int					span_1;
        public int					span_2;
        /// <summary>
        /// axisSpan starts at 2 and becomes span_2 when FillSceneGraph finds right or top docking;
        /// span_1 is not read here.
        /// </summary>
        public int					axisSpan=2;
        public Point				axisLineStart	= new Point();
        public Point				axisLineEnd		= new Point();
        /// <summary>
        /// Cached extent, refreshed from the appearance by GetExtent and
        /// RetrieveAppearanceProperties and kept as it is when there is no appearance.
        /// </summary>
        protected int				widthOrHeight	= AxisAppearance.DefaultExtent;

        /// <summary>
        /// The style objects are created here so that RetrieveAppearanceProperties and
        /// FillSceneGraph can set their members without null checks.
        /// </summary>
        protected Axis3D(IChartComponent component, ChartCore core, AxisNumber axisNumber) : base(component, core)
        {
            this.axisNumber = axisNumber;
            lineStyle = new LineStyle();
            majorGridLineStyle = new LineStyle();
            minorGridLineStyle = new LineStyle();
            labelStyle = new LabelStyle();
            seriesLabelStyle = new LabelStyle();
        }


        /// <summary>
        /// Interval, window and mapping members are left to each concrete axis;
        /// RetrieveAppearanceProperties casts WindowMaximum and WindowMinimum to double, so for a
        /// non-Custom range they must return boxed doubles.
        /// </summary>
        public abstract double	IntervalPercentageWindow { get; set; }
        public abstract double	IntervalPercentageTotal  { get; set; }
        public abstract void	IntervalCountWindow(int n);
        public abstract void	IntervalCountTotal(int n);
        public abstract void	IntervalFit(double totalWidth, double itemWidth);

        public abstract Object	WindowInterval { get; set; }            //  Tick interval.
        public abstract Object	Minimum { get; set; }                   //  Minimum of the axis range.
        public abstract Object	Maximum { get; set; }                   //  Maximum of the axis range.
        public abstract Object	WindowMinimum { get; set; }             //  Minimum value displayed in the current window
        public abstract Object	WindowMaximum { get; set; }             //  Maximum value displayed in the current window
        public abstract Object	WindowRange   { get; }                  //  total range in the window
        public abstract Object	TotalRange    { get; }                  //  Range of axis's train: Maximum - Minimum

        public abstract double Map(Object d_i);
        public abstract object MapInverse(double m_i);
        public abstract bool    ItemVisible(Object d_i);

        public AxisRangeType RangeType
        {
            get{ return mRangeType; }
            set{ mRangeType = value; }
        }

        public double RangeMin
        {
            get{ return mRangeMin; }
            set{ mRangeMin = value; }
        }

        public double RangeMax
        {
            get{ return mRangeMax; }
            set{ mRangeMax = value; }
        }

        #region Numeric Ruler

        public NumericAxisType  RulerType
        {
            get{ return m_RulerType; }
            set{ m_RulerType = value; }
        }
		
        public double			Scroll
        {
            get
            {
                return m_Scroll;
            }
            // Each set of Scroll, and of Scale below, calls CorrectWindowMinMax right after
            // storing the value, so that a subclass can recompute its window bounds.
            set
            {
                m_Scroll = value;
                CorrectWindowMinMax();
            }
        }

        public double			Scale
        {
            get
            {
                return m_Scale;
            }
            set
            {
                m_Scale = value;
                CorrectWindowMinMax();
            }
        }

        /// <summary>
        /// Empty here; subclasses that keep a scrolled window override it.
        /// </summary>
        protected virtual void CorrectWindowMinMax() {}

        /// <summary>
        /// With the default bounds 0 and 1 this is 1.
        /// </summary>
        public double			MapRange
        {
            get{ return m_MapMaximum - m_MapMinimum; }
        }

        public double			MapMinimum
        {
            get{ return m_MapMinimum; }
            set{ m_MapMinimum = value; }
        }

        public double			MapMaximum
        {
            get{ return m_MapMaximum; }
            set{ m_MapMaximum = value; }
        }

        public double			LogBase
        {
            get{ return m_LogBase; }
            set{ m_LogBase = value; }
        }

        public double			Exponent_min
        {
            get{ return m_Exponent_min; }
            set{ m_Exponent_min = value; }
        }

        public double			Exponent_max
        {
            get{ return m_Exponent_max; }
            set{ m_Exponent_max = value; }
        }

        public double			Exponent_Range
        {
            get{ return m_Exponent_max - m_Exponent_min; }
        }


        public bool ShowScrollbar
        {
            set { m_ShowScrollbar = value; }
        }
        #endregion

        #region Paint routines

        /// <summary>
        /// RetrieveAppearanceProperties runs first so that the flags tested below reflect the
        /// current appearance.
        /// </summary>
        public override void FillSceneGraph(SceneGraph scene)
        {
            RetrieveAppearanceProperties();

            if ((drawingStyle & AxisStyle.AxisLineVisible) > 0)
            {
                Line3D line = new Line3D(startPoint, endPoint);
                line.lineStyle = lineStyle;
                line.drawColor = lineColor;
                line.PE.StrokeWidth = lineThickness;
                line.Path = Path;
                scene.Add(line);
            }
			
            // The tests run in order, so when several flags are set the later one wins: horizontal
            // orientation beats vertical, and the last docking flag sets the alignment.
            if ((drawingStyle & AxisStyle.OrientationVertical) > 0)  
                labelStyle.Orientation = TextOrientation.VerticalFarLeft;
			
            if ((drawingStyle & AxisStyle.OrientationHorizontal) > 0)  
                labelStyle.Orientation = TextOrientation.Horizontal;			
			
            if ((drawingStyle & AxisStyle.DockingStyleLeft) > 0)
                labelStyle.HorizontalAlign = StringAlignment.Far;
			
            // Right and top docking also switch axisSpan to span_2; left and bottom docking leave
            // it unchanged.
            if ((drawingStyle & AxisStyle.DockingStyleRight) > 0)
            {
                labelStyle.HorizontalAlign = StringAlignment.Near;
                axisSpan = span_2;
            }
			
            if ((drawingStyle & AxisStyle.DockingStyleTop) > 0)
            {
                labelStyle.HorizontalAlign = StringAlignment.Far;
                axisSpan = span_2;
            } 
			
            if ((drawingStyle & AxisStyle.DockingStyleBottom) > 0)  
                labelStyle.HorizontalAlign = StringAlignment.Near;							
        }

        /// <summary>
        /// Draws nothing unless ShowScrollbar was set true and the appearance's ScrollScale is
        /// visible.
        /// </summary>
        public void FillSceneGraphSB(SceneGraph scene)
        {
            RetrieveAppearanceProperties();

            AxisAppearance appearance = (AxisAppearance) GetAppearance();

            if (m_ShowScrollbar && appearance.ScrollScale.Visible)
            {                
                // spacer is lengthened by ScrollScale.Width in its own direction, so labels drawn
                // afterwards sit beyond the bar; each call lengthens it again.
                Vector3D local = new Vector3D(spacer);
                Vector3D extent = Vector3D.scale(appearance.ScrollScale.Width, local.normalize());

                spacer = Vector3D.add(spacer, extent);
            
                ScrollBar sb = new ScrollBar(true);

                sb.Layer  = this;
                sb.Path = Path + ".ScrollBar";
                sb.Thickness = appearance.ScrollScale.Width;
                sb.Enabled = true;
                // The bar runs from 0 to 1 along the axis line from startPoint to endPoint, and
                // takes its Scale and Scroll from the appearance.
                sb.Minimum = 0;
                sb.Maximum = 1;
                sb.Orientation = (drawingStyle & AxisStyle.OrientationVertical) > 0; 
                sb.P1 = startPoint;
                sb.P2 = endPoint;
                
                // Width and Height are vectors across the axis: an X axis bar uses Z and Y, a Y
                // axis bar X and Y, and a Z axis bar X and Z; any other axis number leaves them
                // unset.
                switch (axisNumber)
                {
                    case AxisNumber.X_Axis:					
                        sb.Width = Vector3D.scale(appearance.ScrollScale.Width, Vector3D.ZDir);
                        sb.Height = Vector3D.scale(appearance.ScrollScale.Height, Vector3D.YDir);
                        break;
					
                    case AxisNumber.Y_Axis:
                        sb.Width  = Vector3D.scale(appearance.ScrollScale.Width, Vector3D.XDir);
                        sb.Height = Vector3D.scale(appearance.ScrollScale.Height, Vector3D.YDir);
                        break;
					
                    case AxisNumber.Z_Axis:
                        sb.Width  = Vector3D.scale(appearance.ScrollScale.Width, Vector3D.XDir);
                        sb.Height = Vector3D.scale(appearance.ScrollScale.Height, Vector3D.ZDir);
                        break;
                }

                sb.Scale = (float) appearance.ScrollScale.Scale;
                sb.Scroll  = (float) appearance.ScrollScale.Scroll;
                sb.FillSceneGraph(scene);				
            }	
        }

        /// <summary>
        /// Draws a major gridline through p_i from spanStart1 along the reversed spanPlane1 to
        /// spanEnd1 along spanPlane1, plus a leg of spanEnd2 along spanPlane2 when spanEnd2 is not
        /// zero; both lines use the major gridline settings.
        /// </summary>
        public void drawSpan(SceneGraph scene, Vector3D p_i)
        {
            Vector3D spanTouse = new Vector3D(spanPlane1).reverse();
            Vector3D spanStart = Vector3D.add(p_i, Vector3D.scale(spanStart1, spanTouse));
            Vector3D spanEnd   = Vector3D.add(p_i, Vector3D.scale(spanEnd1, spanPlane1));

            Line3D line = new Line3D(spanStart, spanEnd);

            line.PE.StrokeWidth = majorGridLineThickness;
            line.lineStyle = majorGridLineStyle;
            line.drawColor = majorGridLineColor;
            line.Path = Path; 
            scene.Add(line);

            if (spanEnd2 != 0)
            {
                Line3D leg = new Line3D(p_i, Vector3D.add(p_i, Vector3D.scale(spanEnd2, spanPlane2)));
                leg.PE.StrokeWidth = majorGridLineThickness;
                leg.lineStyle = majorGridLineStyle;
                leg.drawColor = majorGridLineColor;
                leg.Path = Path;
                scene.Add(leg);
            }
        }

        /// <summary>
        /// Places Value's text at p_i + spacer with labelStyle; Value must not be null because
        /// ToString is called on it.
        /// </summary>
        public void drawLabel(SceneGraph scene, Vector3D p_i, Object Value)
        {
            Vector3D label_point = Vector3D.add(p_i, spacer);
            Text3D text = new Text3D(label_point, Value.ToString(), labelStyle);
            text.Path = Path;
            scene.Add(text);
        }
        #endregion

        #region min-max related routines

        /// <summary>
        /// x(d_i)= x1 + (y1 - y0) / (r1 - r0) * (x(d_i) - r0)
        /// </summary>
        public  static Vector3D AxisDataPointLinear3D(Vector3D startPoint, Vector3D endPoint, double dataMin, double dataMax, double d_i)
        {
            Vector3D point = new Vector3D();

            // frame is d_i's fraction of the data range, applied to each component between the two
            // points: with dataMin 0, dataMax 100 and d_i 25 it is 0.25. Equal dataMin and dataMax
            // divide by zero, giving an infinite or NaN frame.
            float frame = (float)((d_i-dataMin)/Math.Abs(dataMax-dataMin));

            point.x = startPoint.x + (endPoint.x-startPoint.x)*frame;
            point.y = startPoint.y + (endPoint.y-startPoint.y)*frame;
            point.z = startPoint.z + (endPoint.z-startPoint.z)*frame;
            return point;
        }
		
		/// <summary>
		/// The column index XCurr over 0..columnCount-1 and 0..volume.x gives x, YVal over
		/// YMin..YMax and 0..volume.y gives y, and the row index ZCurr over 0..rowCount-1 and
		/// 0..volume.z gives z.
		/// </summary>
		public static Vector3D DataTo3DLinearSpace(Vector3D volume,double YMin,double YMax,double YVal,Infragistics.UltraChart.Data.IChartData data,int XCurr,int ZCurr)
		{
			float x = (float)Axis.dataToDoubleLinear(0d,data.GetColumnCount() - 1,0d,volume.x,XCurr);
			float y = (float)Axis.dataToDoubleLinear(YMin,YMax,0d,volume.y,YVal);
			float z = (float)Axis.dataToDoubleLinear(0d,data.GetRowCount() - 1,0d,volume.z,ZCurr);

			return new Vector3D(x,y,z);
		}

		/// <summary>
		/// Same conversion, but with each component's data range given by DataVolMin and
		/// DataVolMax.
		/// </summary>
		public static Vector3D DataTo3DLinearSpace1(Vector3D volume,Vector3D DataVolMin, Vector3D DataVolMax, float d_x,float d_y,float d_z)
		{
			float x = (float)Axis.dataToDoubleLinear(DataVolMin.x,DataVolMax.x,0d,volume.x,d_x);
			float y = (float)Axis.dataToDoubleLinear(DataVolMin.y,DataVolMax.y,0d,volume.y,d_y);
			float z = (float)Axis.dataToDoubleLinear(DataVolMin.z,DataVolMax.z,0d,volume.z,d_z);

			return new Vector3D(x,y,z);
		}

        #endregion		

        #region Axis Appearance

        /// <summary>
        /// Uses the appearance's Extent when an appearance exists, otherwise the cached value,
        /// which starts at AxisAppearance.DefaultExtent; a value from SetExtent therefore lasts
        /// only while there is no appearance.
        /// </summary>
        public int GetExtent()
        {
            AxisAppearance axisAppearance = (AxisAppearance) GetAppearance();

            if (axisAppearance != null)
                widthOrHeight = axisAppearance.Extent;

            return widthOrHeight;
        }
        
        public void SetExtent(int worh)
        {
            widthOrHeight = worh;
        }

        /// <summary>
        /// Does nothing when there is no appearance; otherwise it overwrites flags, line and grid
        /// settings, label fonts and formats, tick settings, the data range and the ruler type.
        /// </summary>
        protected virtual void RetrieveAppearanceProperties()
        {
            AxisAppearance axisAppearance = (AxisAppearance) GetAppearance();

            if (axisAppearance != null)
            {
                widthOrHeight = axisAppearance.Extent;

                if (axisAppearance.Visible)
                    addStyle(AxisStyle.AxisLineVisible);
                else
                    removeStyle(AxisStyle.AxisLineVisible);


                this.lineThickness = axisAppearance.LineThickness;
                this.lineColor = axisAppearance.LineColor;

                lineStyle.EndStyle = axisAppearance.LineEndCapStyle;
                lineStyle.DrawStyle = axisAppearance.LineDrawStyle;

                // The two-argument setStyle adds or removes a single flag; FromArgb replaces the
                // grid colour's alpha with AlphaLevel.
                setStyle(AxisStyle.MajorGridLineVisible, axisAppearance.MajorGridLines.Visible);
                majorGridLineColor = System.Drawing.Color.FromArgb(axisAppearance.MajorGridLines.AlphaLevel, axisAppearance.MajorGridLines.Color);
                majorGridLineStyle.DrawStyle = axisAppearance.MajorGridLines.DrawStyle;
                majorGridLineThickness = axisAppearance.MajorGridLines.Thickness;

                setStyle(AxisStyle.MinorGridLineVisible, axisAppearance.MinorGridLines.Visible);
                minorGridLineColor = System.Drawing.Color.FromArgb(axisAppearance.MinorGridLines.AlphaLevel, axisAppearance.MinorGridLines.Color);
                minorGridLineStyle.DrawStyle = axisAppearance.MinorGridLines.DrawStyle;
                minorGridLineThickness = axisAppearance.MinorGridLines.Thickness;

                labelStyle.Font = axisAppearance.Labels.Font;
                labelStyle.FontColor = axisAppearance.Labels.FontColor;
                itemLabelFormat = axisAppearance.Labels.ItemFormatString;
                seriesLabelFormat = axisAppearance.Labels.SeriesFormatString;
                seriesLabelStyle.Font = axisAppearance.Labels.Font;
                seriesLabelStyle.FontColor = axisAppearance.Labels.FontColor;

                // Major and minor labels are both shown or hidden by the single Labels.Visible
                // setting.
                setStyle(AxisStyle.MajorLabelVisible, axisAppearance.Labels.Visible);
                setStyle(AxisStyle.MinorLabelVisible, axisAppearance.Labels.Visible);

                tickInterval = axisAppearance.TickmarkInterval;
                tickPercentage = axisAppearance.TickmarkPercentage;

                // Only DataInterval and Percentage change the tick flags; any other tick style
                // leaves those bits as they were.
                switch (axisAppearance.TickmarkStyle)
                {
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

                // A Custom range is also copied into dataMin and dataMax; otherwise those come
                // from the subclass's current window bounds.
                if (axisAppearance.RangeType == AxisRangeType.Custom)
                {
                    this.mRangeType = AxisRangeType.Custom;
                    this.mRangeMax = axisAppearance.RangeMax;
                    this.mRangeMin = axisAppearance.RangeMin;
                    dataMax = mRangeMax;
                    dataMin = mRangeMin;
                }
                else
                {
                    dataMax = (double) this.WindowMaximum;
                    dataMin = (double) this.WindowMinimum;
                }

                // LogBase is copied only for a logarithmic axis; otherwise the previous value
                // remains.
                if (axisAppearance.NumericAxisType == NumericAxisType.Logarithmic)
                    m_LogBase = axisAppearance.LogBase;

                this.RulerType = axisAppearance.NumericAxisType;

            }
        }
        
        public void addStyle(int st)
        {
            drawingStyle |= st;
        }

        public void removeStyle(int st)
        {
            drawingStyle &= ~st;
        }

        /// <summary>
        /// Replaces the whole flag set, whereas the two-argument overload changes only one flag.
        /// </summary>
        public void setStyle(int st)
        {
            drawingStyle = st;
        }

        public void setStyle(int st, bool set)
		{
			if (set)
                addStyle(st);
			else
            {
                removeStyle(st);
            }
		}

        /// <summary>
        /// Stores a reference to the given string array, which getLabels returns as an object
        /// array.
        /// </summary>
        public void setLabels(String[] list)
        {
            labelArray = list;
        }

        public Object[] getLabels()
        {
            return labelArray;
        }

        /// <summary>
        /// X_Axis and Y_Axis each pick their own appearance; every other axis number, Z_Axis
        /// included, gets the Z axis appearance.
        /// </summary>
        public override ChartAppearance GetAppearance()
        {
            if (axisNumber == AxisNumber.X_Axis)
                return component.GetChartAppearance(ChartAppearanceTypes.Chart3DXAxis);
            else if (axisNumber == AxisNumber.Y_Axis)
                return component.GetChartAppearance(ChartAppearanceTypes.Chart3DYAxis);
    
            return component.GetChartAppearance(ChartAppearanceTypes.Chart3DZAxis);
        }

        #endregion
    }
}
