/*
 * Positions the items of a 3D set axis and keeps a scrollable view window over its data range. The
 * window is held in two forms: explicit WindowMinimum/WindowMaximum, and the inherited m_Scale
 * (the window's share of the total range) and m_Scroll (its position within the room left to
 * scroll). Setting either form recomputes the other, so the data range and the window can be
 * changed in either order. Map and MapInverse convert values to axis coordinates over the window,
 * linearly or logarithmically. FillSceneGraph steps along the axis from startPoint to endPoint,
 * placing a grid span, a formatted label and a marker sphere at each item.
 */
#region Using directives

using System;
using System.Drawing;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Util;

#endregion // Using directives

namespace Infragistics.UltraChart.Core.Layers 
{
#region Class SetAxis3D

    public class SetAxis3D : Axis3D {

        #region Class variables and constants
            // For scroll bars
            private double m_WindowInterval;
            /// <summary>
            /// Current visible window within [dataMin, dataMax], kept in step with m_Scale and
            /// m_Scroll.
            /// </summary>
            private double m_WindowMinimum;
            private double m_WindowMaximum;

            /// <summary>
            /// Set once by the constructor; ContinuousData changes item spacing and offsets in
            /// FillSceneGraph.
            /// </summary>
            internal SetLabelAxisType axisType;
            /// <summary>
            /// Set by FillSceneGraph from the axis length and the data's row and column counts;
            /// used to shift item positions by half an item.
            /// </summary>
            internal double barLength;
            internal double barWidth;
        #endregion // Class variables and constants

        #region Getters/Setters (Properties)


        // Scroll info variables
            public override Object Minimum { 
                get 
                { 
                    return dataMin; 
                }
                // Values of any type are parsed through their string form, so a non-numeric value
                // makes Double.Parse throw. The window is then rebuilt from the unchanged scale
                // and scroll, keeping its relative size and position in the new range.
                set 
                { 
                    dataMin = Double.Parse( value.ToString() );
                
                    CorrectWindowMinMax();
                }
            }

            public override Object Maximum
            { 
                get 
                { 
                    return dataMax; 
                }
                set 
                {
                    dataMax = Double.Parse( value.ToString() );
                    CorrectWindowMinMax();
                }
            }

            // Scroll info variables
            public override Object WindowMinimum
            { 
                get 
                { 
                    return m_WindowMinimum; 
                }
                // Setting a window edge recomputes scale and scroll from the new window instead of
                // moving the data range.
                set 
                { 
                    m_WindowMinimum = Double.Parse( value.ToString() );
                    CorrectScrollScale();
                }
            }
            public override Object WindowMaximum 
            { 
                get 
                { 
                    return m_WindowMaximum; 
                }
                set 
                { 
                    m_WindowMaximum = Double.Parse( value.ToString() );
                    CorrectScrollScale();
                }
            }

            public override Object WindowInterval 
            { 
                get 
                { 
                    return m_WindowInterval; 
                }
                set 
                { 
                    m_WindowInterval = Double.Parse( value.ToString() );

                    // The interval is capped at the window width.
                    if ( m_WindowInterval > ((double)WindowRange) )
                        m_WindowInterval = (double)WindowRange;
                }
            }

            public override Object WindowRange 
            { 
                get 
                { 
                    return m_WindowMaximum - m_WindowMinimum; 
                } 
            }

            public override Object TotalRange 
            { 
                get
                { 
                    return dataMax - dataMin;
                }
            }

            public override double IntervalPercentageWindow 
            {
                get 
                { 
                    // Example: an interval of 10 in a 40-wide window is 25 percent; the setter
                    // does the reverse.
                    return ( m_WindowInterval * 100/(double)WindowRange );
                }

                set
                {
                    m_WindowInterval = ( value * (double)WindowRange/100);
                }
            }

            public override double IntervalPercentageTotal 
            {
                get 
                { 
                    return (m_WindowInterval * 100/(double)TotalRange ); 
                }

                // Same as the window percentage, but relative to the whole data range.
                set { m_WindowInterval = (value * (double)TotalRange/100); }
            }

        #endregion // Getters/Setters (Properties)

        #region Constructor(s)
        public SetAxis3D( IChartComponent component, ChartCore core, AxisNumber axisNumber, SetLabelAxisType AxisTypePara ) : base( component, core, axisNumber ) 
        {
            axisType = AxisTypePara;
        }
        #endregion // Constructor(s)

        #region Axis Sizing methods
        /// <summary>
        /// Splits the window into n equal steps, e.g. window 40 and n = 4 give an interval of 10.
        /// </summary>
        public override void IntervalCountWindow( int n ) 
        {
            m_WindowInterval = (double)WindowRange/n;
        }
        public override void IntervalCountTotal( int n ) 
        {
            m_WindowInterval = (double)TotalRange/n;
        }

        public override void IntervalFit( double totalWidth, double itemWidth ) 
        {
            // Goes through the WindowInterval setter, so the result is capped at the window width;
            // e.g. a total of 100 with an item 20 wide out of 400 gives 5.
            WindowInterval = (double)TotalRange * itemWidth/totalWidth;
        }

        private void CorrectScrollScale()
        {
            // Example: data 0..100 and window 20..60 give scale 0.4 and scroll 20 / (0.6 × 100) ≈
            // 0.333. A window covering the whole range has no room to scroll, so scroll is set to
            // 0 instead of dividing by zero.
            m_Scale = (double)WindowRange/(double)TotalRange;
            m_Scroll =  (m_Scale == 1) ? 0 : (m_WindowMinimum - dataMin)/((1-m_Scale)*(double)TotalRange);
        }

        /// <summary>
        /// Reverses CorrectScrollScale: continuing the example, if Maximum becomes 200, the window
        /// becomes 0 + 0.333 × 0.6 × 200 = 40 to 40 + 0.4 × 200 = 120.
        /// </summary>
        protected override void CorrectWindowMinMax() 
        {
            m_WindowMinimum = dataMin+m_Scroll*(1-m_Scale)*(double)TotalRange;
            m_WindowMaximum = m_WindowMinimum+m_Scale*(double)TotalRange;
        }
        #endregion // Axis Sizing methods

        #region Map methods

        public override double Map( Object d_i ) 
        {
            // Input is parsed through ToString, so boxed numbers of any type and numeric strings
            // are accepted.
            double tmpdouble = Double.Parse( d_i.ToString() );
                double r=m_WindowMinimum;

            if ( (RulerType) == NumericAxisType.Logarithmic )
            {
                r = logmap(tmpdouble);
            }
            else
            {
                r = linear(tmpdouble);
            }

                return r;
            }

        /// <summary>
        /// Maps over the visible window, not the whole range: window 20..60 onto MapMinimum 0 and
        /// MapRange 400 puts 30 at 100; values outside the window map outside the range.
        /// </summary>
        double linear( double d_i )
        {
            return MapMinimum + (MapRange)*((d_i - m_WindowMinimum)/(double)WindowRange);
        }

        double logmap( double d_i )
        {
            // Uses the magnitude, so the sign is dropped; zero has no logarithm and is given
            // exponent 1. The exponent is then scaled between Exponent_min and Exponent_min +
            // Exponent_Range.
            double exp = (d_i == 0) ? 1 : Math.Log( Math.Abs(d_i), LogBase );
            return MapMinimum + MapRange*( (exp - Exponent_min)/Exponent_Range );
        }

        public override Object MapInverse( double d_i ) 
        {
            Object r;

            if ( (RulerType) == NumericAxisType.Logarithmic )
            {
                r = logmapInverse(d_i);
            }
            else
            {
                r = linearInverse(d_i);
            }

                return r;
            }
        
            /// <summary>
            /// Reverses linear: 100 maps back to 20 + 100 × 40 / 400 = 30.
            /// </summary>
            double linearInverse( double m_i )
        {
            return m_WindowMinimum + (m_i - MapMinimum)*((double)WindowRange)/(MapRange);
        }
            
        /// <summary>
        /// Reverses logmap's exponent scaling and raises LogBase to it, so the result is always
        /// positive.
        /// </summary>
        double logmapInverse( double d_i )
        {
            return Math.Pow( LogBase, (d_i - MapMinimum)*Exponent_Range/MapRange + Exponent_min );
        }


        #endregion // Map methods

        #region Utility Methods
            public override bool ItemVisible( Object d_i ) 
            {
               // Inclusive on both window edges.
               double val = Double.Parse( d_i.ToString() );
               return val >= m_WindowMinimum && val <= m_WindowMaximum;
            }

        #endregion Utility Methods

        public override void FillSceneGraph( SceneGraph scene ) 
        {
            base.FillSceneGraph( scene );

        #region convert into chart coordinate space
            // convert into Chart coordinate space
            Vector3D vv = Vector3D.sub( endPoint, startPoint) ;
            // Axis length is truncated to whole units; dir is its unit direction, along which
            // every item is stepped.
            int dist = (int)vv.length();
            Vector3D dir = vv.normalize();

            // item length 
            if ( this.Core.ChartType == ChartType.BarChart3D || this.Core.ChartType == ChartType.StackBar3D )
            {
                // Bar charts size items from the column count alone; other charts pass both the
                // column and row counts to the width helper.
                this.barWidth = Axis.setDataItemWidth( this.data.GetColumnCount(), this.data.GetColumnCount(), 0, 0, dist);	
            }
            else
            {
                this.barWidth = Axis.setDataItemWidth( this.data.GetColumnCount(), this.data.GetRowCount(), 0, 0, dist);	
            }

            // Item length always comes from the row count.
            this.barLength = Axis.setDataItemWidth( this.data.GetRowCount(), this.data.GetRowCount(), 0, 0, dist);			
        #endregion convert into chart coordinate loop

            // The default spacing uses ItemCount - 1 and ItemCount; the branches below replace it
            // for continuous axes and for the Y axis of bar charts.
            for (int i = 0; i < ItemCount; i++) 
            {
                int distArg = Axis.setDataItemLinear(ItemCount-1, ItemCount, 0, 0, dist, i); 

                if ( this.axisNumber == AxisNumber.X_Axis && this.axisType == SetLabelAxisType.ContinuousData )
                {
                        // Continuous X spacing is based on the data's column count, not ItemCount.
                        distArg = Axis.setDataItemLinear( this.data.GetColumnCount(), 1, 0, 0, dist, i);
                }
                else if ( this.axisNumber == AxisNumber.Y_Axis && this.axisType == SetLabelAxisType.ContinuousData )
                {
                    if ( this.Core.ChartType == ChartType.BarChart3D || this.Core.ChartType == ChartType.StackBar3D )
                    {
                        distArg = Axis.setDataItemLinear( this.ItemCount, this.ItemCount, 0, 0, dist, i);
                    }
                    else
                    {
                        distArg = Axis.setDataItemLinear( this.ItemCount, this.ItemCount, 0, 0, dist, i);
                    }
                }
                else if ( this.axisNumber == AxisNumber.Z_Axis && this.axisType == SetLabelAxisType.ContinuousData )
                {
                    distArg = Axis.setDataItemLinear( this.ItemCount, this.ItemCount, 0, 0, dist, i);
                }
                else if ( this.axisNumber == AxisNumber.Y_Axis )
                {
                    if ( this.Core.ChartType == ChartType.BarChart3D || this.Core.ChartType == ChartType.StackBar3D )
                    {
                        distArg = Axis.setDataItemLinear( this.ItemCount, this.ItemCount, 0, 0, dist, i);	    	
                    }
                }

                    // set the position
                Vector3D position = Vector3D.add( startPoint, Vector3D.scale(distArg, dir) );

                // The half-item shifts below are added to a fixed world coordinate (x, y or z),
                // not along dir.
                if ( this.axisNumber == AxisNumber.Y_Axis && this.axisType == SetLabelAxisType.ContinuousData )
                {
                    // Not direct implementation of chart
                    //
                    if ( this.Core.ChartType != ChartType.BarChart3D && this.Core.ChartType != ChartType.StackBar3D )
                    {
                        position.z += (float)this.barLength/2;
                    }
                }

                if ( this.axisNumber == AxisNumber.Y_Axis )
                {
                    if ( this.Core.ChartType == ChartType.BarChart3D || this.Core.ChartType == ChartType.StackBar3D )
                    {
                        position.y += (float)this.barWidth/2;   
                    }
                }

                // Set the width for the X axis item points
                if ( this.axisNumber == AxisNumber.X_Axis && this.axisType == SetLabelAxisType.ContinuousData )
                {
                    position.x += (float)this.barWidth/2;                    
                }

                if ( this.axisNumber == AxisNumber.Z_Axis && this.axisType == SetLabelAxisType.ContinuousData )
                {
                    position.z += (float)this.barLength/2;
                }


                // Grid spans and labels are each drawn only when their flag is set in
                // drawingStyle.
                if ( ( this.drawingStyle & AxisStyle.MajorGridLineVisible ) > 0 )
                {
                    drawSpan(scene, position);
                }

                // Draw the text - Unmodified rendering logic until we determine the correct handling of
                // constant line in 3D dimentional chart.
                //  

                Object labelStr = null;
                // Explicit strLabels take precedence over the data's column labels; an index past
                // the end of strLabels leaves the label null.
                if ( this.strLabels == null ) 
                {
                    labelStr = this.data.GetColumnLabel(i);
                } 
                else 
                {
                    if ( i < this.strLabels.Length ) 
                    {
                        labelStr = this.strLabels[i];
                    }
                }

                string str;
                if ( ( this.drawingStyle & AxisStyle.MajorLabelVisible ) > 0 ) 
                {
                    ChartCore.Environment[ DefaultConstants.ENV_ITEM_LABEL ] = labelStr;
                    // The value is interpolated across the data range: min 0, max 100 and 5 items
                    // give 0, 25, 50, 75, 100; with a single item the index 0 is used.
                    ChartCore.Environment[ DefaultConstants.ENV_DATA_VALUE ] = ItemCount > 1 ? dataMin + i * (dataMax - dataMin) / (ItemCount - 1) : i;
                    ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Outer;
                    str = LabelFormatter.replaceKeywords( itemLabelFormat );
                    drawLabel( scene, position, str );
                }

                // The marker color matches the major grid line color, alpha included.
                Color zeroLineColor = Color.FromArgb( this.majorGridLineColor.A, this.majorGridLineColor.R, this.majorGridLineColor.G, this.majorGridLineColor.B );

                if ( ( this.drawingStyle & AxisStyle.AxisLineVisible ) > 0 )
                {
                    // A sphere two units larger than the line thickness marks each item on the
                    // axis line.
                    Sphere origLine = new Sphere( position, this.lineThickness+2, zeroLineColor, zeroLineColor );
                    origLine.Path = this.Path;
                    scene.Add(origLine);
                }
            }


        }

    }
#endregion // Class SetAxis3D
}
