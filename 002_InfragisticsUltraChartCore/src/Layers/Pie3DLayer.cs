/*
 * Builds a 3D pie chart for one data column as Wedge3D slices, with optional Text3D labels and
 * leader lines, and adds them to a SceneGraph. FillSceneGraph sums the absolute values of the
 * chosen column and turns each row's share into a running angle. It emits one wedge per row whose
 * share reaches OthersCategoryPercent and pools the smaller rows into one trailing others wedge.
 * Each labelled wedge calls AddTextLabelsToScene, which places the text outside the slice along
 * its bisector. Slice values reach label formatting through the shared ChartCore.Environment
 * table, so the keys must be written before each LabelFormatter call.
 */
#region Using directives

using System;
using System.Collections;
using System.Drawing;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Styles;
using LabelStyle = Infragistics.UltraChart.Shared.Styles.LabelStyle;

#endregion // Using directives

namespace Infragistics.UltraChart.Core.Layers
{
#region Class Pie3DLayer

    public class Pie3DLayer : ChartLayer3D
    {
        #region Class variables

        /// <summary>
        /// Orientation is passed to every Wedge3D; FillSceneGraph treats the values 0, 1 and 2
        /// alike when placing the wedge origin.
        /// </summary>
        public int Orientation = 2;
        /// <summary>
        /// Overwritten from PieChartAppearance.PieThickness at the start of every FillSceneGraph,
        /// so setting this field directly only lasts until the next render.
        /// </summary>
        public float PieThickness = 20f;
        public Color InnerColor = Color.AliceBlue;

        // variables used for rendering the pie chart
        //
        private double         totalVal = 0;
        /// <summary>
        /// Number of wedges created by the last FillSceneGraph, counting the others wedge and
        /// wedges left out by the min/max filter; SetData resets it to -1 until the next render.
        /// </summary>
        private int            sliceCount = 0;
        /// <summary>
        /// Absolute values of the rows pooled into the others slice, in row order; cleared and
        /// refilled by each FillSceneGraph.
        /// </summary>
        private ArrayList      othersArrayList = new ArrayList();
        /// <summary>
        /// Sum of those absolute values; a positive total, together with a positive
        /// OthersCategoryPercent, is what makes FillSceneGraph draw the others wedge.
        /// </summary>
        protected double       othersCumulativeTotal = 0;

        #endregion

        #region Constructor(s)

        public Pie3DLayer( IChartComponent component, ChartCore core ):base( component, core )
        {
        }

        #endregion

        #region Getters/Setters (Properties)
        #endregion

        #region Implementations/Overrides

        public override ChartAppearance GetAppearance()
        {
            return component.GetChartAppearance( ChartAppearanceTypes.Layer3DPieChart );
        }

        public override void SetData( IChartData data )
        {
            base.SetData(data);
            // -1 marks the slice count as stale: new data has been set but no scene has been built
            // from it yet.
            sliceCount = -1;
        }

        /// <summary>
        /// FillSceneGraph - fills the SceneGraph object with 
        /// the 3D primitives and environment objects that describes
        /// the chart.
        /// ChartLayerBase has the instances for Axis(s), and Path.
        /// </summary>
        /// <param name="scene"></param>
        public override void FillSceneGraph( SceneGraph scene ) 
        {
            base.FillSceneGraph( scene );
             
            DataAppearance appearance = 
                (DataAppearance)component.GetChartAppearance( ChartAppearanceTypes.Layer3DData );

            // When UseMinMax is on, this range decides which wedges and labels are added to the
            // scene; slices outside it still take up their angle.
            double minValue = appearance.MinValue;
            double maxValue = appearance.MaxValue;
            bool useMinMax = appearance.UseMinMax;
            this.totalVal = 0;

            // Thickness is refreshed from the appearance here so every wedge in this pass uses the
            // current setting.
            PieChartAppearance   pieApp = (PieChartAppearance)this.GetAppearance();
            this.PieThickness = pieApp.PieThickness;

            ColorAppearance colorApp = (ColorAppearance)component.GetChartAppearance( ChartAppearanceTypes.Color );
            
            // Translucent colors (alpha under 230) need back faces drawn, so culling is turned off
            // and ObjectWise mode set; more opaque colors use culling and FaceWise mode.
            if ( colorApp.AlphaLevel < 230 )
            {
                scene.Add( Epoch.GetTypeOf( EpochType.FaceCullingOff ) );
                scene.Add( Epoch.GetTypeOf( EpochType.ObjectWise ) );
            }
            else
            {
                scene.Add( Epoch.GetTypeOf( EpochType.FaceCullingOn ) );
                scene.Add( Epoch.GetTypeOf( EpochType.FaceWise ) );
            }

            this.sliceCount = 0;

            // c starts as the configured column and is published as DATA_COLUMN; it may be
            // remapped below before any value is read.
            int c = pieApp.ColumnIndex;
            data.GetColumnCount();

            ChartCore.Environment["DATA_COLUMN"] = c;

            IList brokenSlices = pieApp.GetOnlyExplicitlyBrokenSlices();
            IChartDataFilter filter = null;

            if ( data is IChartDataFilter )
            {
                filter = (IChartDataFilter)data;
                filter.GetRawData().GetColumnCount();
                
                // With a filtered source the configured column is translated to its place in the
                // filtered data; -1 means it was filtered out, so column 0 is used and written
                // back to the appearance.
                c = filter.GetFilteredColumnNumber( pieApp.ColumnIndex );
                
                if ( c == -1 )
                {
                    c = 0;
                    pieApp.SetDataColumnIndex( c );
                }
            }
            else if ( data is ChartDemoData )
            {
                // Demo data always uses the default pie column and ignores ColumnIndex.
                c = DefaultConstants.D_PieChartDataColIndex;
            }


            // Calculate sum of all data(absolute) values in the column in context
            int r = data.GetRowCount();
            // The total uses absolute values, so negative rows count by size; an empty or all-zero
            // column leaves sum at 0, and the divisions by sum below then yield NaN or infinity
            // rather than throwing.
            double sum = 0;
            for ( int i = 0; i < r; i++ )
            {
                sum += Math.Abs( data.GetValue( i, c ) );
            }
            this.totalVal = sum;

            // Process and save label format in an array
            string[] parsedLabel = new string[r];
            ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Inner;
            for ( int i = 0; i < r; i++ )
            {
                ChartCore.Environment["DATA_ROW"] = i;
                ChartCore.Environment[ DefaultConstants.ENV_ITEM_LABEL ] = data.GetRowLabel(i);
                ChartCore.Environment[ DefaultConstants.ENV_DATA_VALUE ] = data.GetValue( i, c );
                ChartCore.Environment[ DefaultConstants.ENV_PERCENT_VALUE ] = Math.Abs( data.GetValue( i, c ) ) * 100 / sum;
                parsedLabel[i] = LabelFormatter.replaceKeywords( pieApp.Labels.FormatString ) ;
            }

            // A 15-pixel margin is taken off the shorter side before halving, then RadiusFactor
            // scales the result as a percent: bounds 415 x 300 give (300 - 15) / 2 = 142, and a
            // factor of 90 gives 127.
            int margin = 15, offset = 0;
            int m = offset + margin;

            // leave boundaries
            int radius = ( (outerBounds.Width < outerBounds.Height ? outerBounds.Width: outerBounds.Height) - m ) / 2;

            // resize according to the Pie Size property
            radius = (int)( radius * (float)pieApp.RadiusFactor / 100 );

            // startTheta is the running start angle in degrees, beginning at StartAngle; endTheta
            // holds each row's data value, not an angle.
            double startTheta = pieApp.StartAngle, 
                   endTheta = 0, 
                   t;
            int localRadius;
            // If any slice can be pulled out, every slice is shrunk so the offset ones still fit.
            bool atleastOneBroken = pieApp.BreakAllSlices || pieApp.BreakOthersSlice ||pieApp.BreakAlternatingSlices || (brokenSlices != null && brokenSlices.Count > 0);

            // Center of the pie
            Point centerPoint = new Point( this.outerBounds.X + this.outerBounds.Width/2, this.outerBounds.Y + this.outerBounds.Height/2);


            // index ends up as the last row moved to others; it picks the others wedge's colors.
            int index = 0;
            // Reset for each pass so repeated renders do not pile up others values.
            this.othersCumulativeTotal = 0;
            this.othersArrayList.Clear();
            for ( t = 0; t < r; t ++ )
            {
                endTheta = data.GetValue( (int) t, c );

                // Explicitly broken slices are listed by real row number, so filtered row indexes
                // are mapped back before the lookup.
                int sliceDisplayedRowNumber = filter != null ? filter.GetRealRowNumber((int)t) : (int) t;

                double percent =  Math.Abs( endTheta ) * 100 / sum;
                // Rows whose share is under OthersCategoryPercent get no wedge or label and do not
                // advance startTheta; their angle is added once, by the others wedge. Example:
                // with a threshold of 5 and a sum of 200, a row of 8 (4%) is pooled.
                if ( percent < pieApp.OthersCategoryPercent )
                {
                    this.othersArrayList.Add( Math.Abs( endTheta ) );
                    this.othersCumulativeTotal += Math.Abs( endTheta );
                    index = (int) t;
                    continue;
                }

                // Careful. This is different in the 2D core chart version
                double sweepAngle = startTheta + 180 *
                    Axis.dataToAngleLinear( 0, sum, 0, 2 * Math.PI, Math.Abs( endTheta ) )/ Math.PI;

                // The angle computed above is the slice's running end angle in degrees: the Axis
                // helper maps |value| from 0..sum onto 0..2π, 180/π converts it, and startTheta is
                // added. The wedge takes it as its sweep argument.
                Point pt = new Point( centerPoint.X , centerPoint.Y );
                localRadius = radius;
                if ( atleastOneBroken )
                {
                    // Example: radius 127 and BreakDistancePercentage 10 give 127 - 12 = 115 for
                    // every slice, broken or not.
                    localRadius = radius - (int)( pieApp.BreakDistancePercentage * radius / 100.0 );
                }

                // Alternating breaks test the raw row index t, so pooled rows still take part in
                // the even/odd count.
                if ( pieApp.BreakAllSlices || 
                    ( pieApp.BreakAlternatingSlices && t%2 == 0 ) 
                    || ( brokenSlices != null && brokenSlices.Count > 0 && brokenSlices.Contains(sliceDisplayedRowNumber) ) )
                {
                    // (start + end) × π/360 is the midpoint angle in radians, so the wedge origin
                    // moves off center along the slice bisector by BreakDistancePercentage.
                    pt = Axis.angularToCartesianReverse( centerPoint, pieApp.BreakDistancePercentage, ((sweepAngle + startTheta) * Math.PI/360) );
                }

                Vector3D origin = new Vector3D();
                // All three handled orientations put the origin in the z = 0 plane; any other
                // value leaves origin as newly constructed.
                switch ( this.Orientation )
                {
                    case 0:
                    case 1:
                    case 2:
                        origin.x = pt.X;
                        origin.y = pt.Y;
                        origin.z = 0;
                        break;
                }

                Color fillColor = colorModel.getFillColor((int)t, c, endTheta );
                // Create a new 3D Pie Slice
                Wedge3D w = 
                    new Wedge3D( origin, this.PieThickness, this.Orientation, (float)startTheta, (float)sweepAngle, localRadius,
                        fillColor, fillColor,
                        colorModel.getOutlineColor( (int)t, c , endTheta ) );

                // Inner faces use the same color as the fill.
                w.InnerColor = w.fillColor;

                w.Chart = ChartType.Pie;
                // Careful ! This could be a source for a problem later. Should this assignment
                // outside the loop and remain constant to the value of (int)(r-1)
                //
                ChartCore.Environment["DATA_ROW"] = w.Row = (int)t;
                ChartCore.Environment["DATA_COLUMN"] = w.Column = c;
                w.Caps = PCaps.All;
                w.Value =  endTheta;
                w.Layer = this;
                w.Path = this.Path;

                // Out-of-range slices stay out of the scene but are still counted and still use
                // their angle, leaving a gap in the pie.
                if ( useMinMax )
                {
                    if ( minValue <= endTheta && endTheta <= maxValue )
                    {
                        scene.Add( w ); 
                    }
                }
                else
                {
                    scene.Add( w ); 
                }

                this.sliceCount ++;

                ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Inner;
                // The Environment keys are set just before replaceKeywords, which reads them to
                // fill the format string; the percent is also stored on the wedge.
                if ( pieApp.Labels.Format != PieLabelFormat.None )
                {
                    ChartCore.Environment[ DefaultConstants.ENV_ITEM_LABEL ] = data.GetRowLabel( (int)t );
                    ChartCore.Environment[ DefaultConstants.ENV_DATA_VALUE ] = endTheta;
                    w.Percent = ChartCore.Environment[ DefaultConstants.ENV_PERCENT_VALUE ] = percent;
                    string labelStr = LabelFormatter.replaceKeywords( pieApp.Labels.FormatString );

                    if ( useMinMax )
                    {
                        if ( minValue <= endTheta && endTheta <= maxValue )
                        {
                            // The callee converts its angle with ×π/360, so passing start + end
                            // places the label on the slice bisector.
                            AddTextLabelsToScene( scene, labelStr, pieApp, pt, localRadius, startTheta + sweepAngle );
                        }
                    }
                    else
                    {
                        AddTextLabelsToScene( scene, labelStr, pieApp, pt, localRadius, startTheta + sweepAngle );
                    }
                }

                // The next slice starts where this one ended.
                startTheta = sweepAngle;                
            }
   

            //
            // Process 'Others' category of pie slice
            //


            if ( this.othersCumulativeTotal > 0 && pieApp.OthersCategoryPercent > 0 )
            {
                // One wedge for all pooled rows is drawn after the regular slices, so it starts at
                // the final startTheta; its end angle, radius and break offset are found as for a
                // regular slice.
                Point p;
                int localRadiusForAngular;

                double percent =  Math.Abs( this.othersCumulativeTotal ) * 100 / sum;
                double sweepAngle = startTheta + 180 * Axis.dataToAngleLinear( 0, sum, 0, 2 * Math.PI, Math.Abs( this.othersCumulativeTotal ) ) / Math.PI;

                p = new Point( centerPoint.X , centerPoint.Y );
                localRadius = radius;
                if ( atleastOneBroken )
                {
                    localRadius = radius - (int)( pieApp.BreakDistancePercentage * radius / 100.0 );
                }

                // Only BreakAllSlices or BreakOthersSlice pull the others wedge out; the explicit
                // and alternating break lists do not apply to it.
                if ( pieApp.BreakAllSlices || pieApp.BreakOthersSlice )
                {
                    p = Axis.angularToCartesianReverse( centerPoint, pieApp.BreakDistancePercentage, ((sweepAngle + startTheta) * Math.PI/360) );
                }
                localRadiusForAngular = localRadius + 20;
                Point pt = Axis.angularToCartesianReverse( p, localRadiusForAngular, startTheta + sweepAngle/2);

                Vector3D origin = new Vector3D();
                switch ( this.Orientation )
                {
                    case 0:
                    case 1:
                    case 2:
                        origin.x = p.X;
                        origin.y = p.Y;
                        origin.z = 0;
                        break;
                }

                // Colors are looked up with index, the last pooled row.
                Color fillColor = colorModel.getFillColor(index, c, endTheta );
                // Create a new 3D Pie Slice
                Wedge3D w = 
                    new Wedge3D( origin, this.PieThickness, this.Orientation, (float)startTheta, (float)sweepAngle, localRadius,
                                 fillColor, fillColor,
                                 colorModel.getOutlineColor( index, c , endTheta ) );

                w.Chart = ChartType.Pie;
                // Careful ! This could be a source for a problem later. Should this assignment
                // outside the loop and remain constant to the value of (int)(r-1)
                //
                ChartCore.Environment["DATA_ROW"] = w.Row = r;
                ChartCore.Environment["DATA_COLUMN"] = w.Column = c;
                w.Caps = PCaps.All;
                w.Value =  this.othersCumulativeTotal;

                w.Layer = this;
                w.Path = this.Path;

                if ( useMinMax )
                {
                    if ( minValue <= this.othersCumulativeTotal && this.othersCumulativeTotal <= maxValue )
                    {
                        scene.Add( w ); 
                    }
                }
                else
                {
                    scene.Add( w ); 
                }

                this.sliceCount ++;

                ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Inner;
                if ( pieApp.Labels.Format != PieLabelFormat.None )
                {
                    // The others label has no item label; the SR_19 resource text is appended to
                    // the formatted string.
                    ChartCore.Environment[ DefaultConstants.ENV_ITEM_LABEL ] = "";
                    ChartCore.Environment[ DefaultConstants.ENV_DATA_VALUE ] = this.othersCumulativeTotal;
                    w.Percent = ChartCore.Environment[ DefaultConstants.ENV_PERCENT_VALUE ] = percent;
                    string labelStr = LabelFormatter.replaceKeywords( pieApp.Labels.FormatString );
                    labelStr += SR.GetString("SR_19");

                    if ( useMinMax )
                    {
                        if ( minValue <= this.othersCumulativeTotal && this.othersCumulativeTotal <= maxValue )
                        {
                            AddTextLabelsToScene( scene, labelStr, pieApp, p, localRadius, startTheta + sweepAngle );
                        }
                    }
                    else
                    {
                        AddTextLabelsToScene( scene, labelStr, pieApp, p, localRadius, startTheta + sweepAngle );
                    }
                }
                
                startTheta = sweepAngle; 
            }

            // Added after all wedges, labels and leader lines of this layer.
            Epoch envelope = Epoch.CalculateBB();
            envelope.Path = Path; // Cache the primitive envelope
            scene.Add( envelope );
        }

        /// <summary>
        /// Converts radians to degrees and wraps into 0..360 by whole turns; both ends are kept, so
        /// 4π gives 360 rather than 0, and -π/2 gives 270.
        /// </summary>
        public double RadianToDegree( double theta )
        {
            double degree = (theta * 180) / Math.PI;
            while ( degree > 360 )
            {
                degree -= 360;
            }
            while ( degree < 0 )
            {
                degree += 360;
            }
            return degree;
        }

        /// <summary>
        /// No wrapping is done here: 540 gives 3π.
        /// </summary>
        public double DegreeToRadian( double degree )
        {
            return (degree / 180) * Math.PI;
        }

        /// <summary>
        /// AddTextLabelsToScene - Adds the Pie 
        /// chart slice labels as Text3D primitives to the SceneGraph object
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="labelStr"></param>
        /// <param name="pieApp"></param>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <param name="theta"></param>
        protected void AddTextLabelsToScene(SceneGraph scene, string labelStr, PieChartAppearance pieApp, System.Drawing.Point center, int radius, double theta ) 
        {
            // Note : PieThickness will not have any effect on the placement 
            // of the label placement as of now.
            
            System.Drawing.SizeF size = Platform.GetStringSizePixels( labelStr, pieApp.Labels.Font );
            // Two pixels of padding on each side; the circumradius is half the padded box's
            // diagonal, e.g. a 40 x 20 string becomes 42 x 22 and gives (int)√(21² + 11²) = 23.
            size.Width += 2;
            size.Height += 2;
            int radiusOfCircumCircle = (int) Math.Sqrt( ( size.Width / 2 ) * ( size.Width / 2 ) + ( size.Height / 2 ) * ( size.Height / 2 ) );

            // The label center lies at radius + lineGap + circumradius + 30 from the slice origin,
            // so a label of any shape stays at least lineGap + 30 pixels beyond the slice edge.
            int lineGap = 10;

            //
            // Calculate the new centerpoint for the text label.
            //
            System.Drawing.Point newCenter = 
                Axis.angularToCartesianReverse( center, radius + lineGap + radiusOfCircumCircle + 30, theta*Math.PI/360 );

            System.Drawing.Rectangle rect = new Rectangle( new Point( (int)(newCenter.X - size.Width), (int)(newCenter.Y - size.Height) ), size.ToSize() );
            
            LabelStyle labelStyle = new LabelStyle();
            labelStyle.Font = pieApp.Labels.Font;
            labelStyle.FontColor = pieApp.Labels.FontColor;
            labelStyle.HorizontalAlign = StringAlignment.Center;
            labelStyle.VerticalAlign = StringAlignment.Center;

            // Labels sit at z = 0, and leader lines below sit at z = 1.
            Vector3D position = new Vector3D( newCenter.X, newCenter.Y, 0.0f );

            // Class & Object instantiation
            Text3D text = new Text3D( position , labelStr , labelStyle );

            // The leader runs along the same bisector from half the slice radius out to radius +
            // lineGap + circumradius, ending 30 pixels short of the label center.
            if ( pieApp.Labels.LeaderLinesVisible )
            {
                //
                // Calculate the center offset for drawing the line 
                //
                System.Drawing.Point p1 = Axis.angularToCartesianReverse( center, radius/2, theta*Math.PI/360 );
                System.Drawing.Point p2 = Axis.angularToCartesianReverse( center, radius + lineGap + radiusOfCircumCircle, theta*Math.PI/360 );

                LineStyle appLS = new LineStyle();
                appLS.DrawStyle = pieApp.Labels.LeaderDrawStyle;
                appLS.EndStyle = pieApp.Labels.LeaderEndStyle;

                Vector3D v1 = new Vector3D( p1.X, p1.Y, 1f );
                Vector3D v2 = new Vector3D( p2.X, p2.Y, 1f );
                Line3D line = new Line3D( v1, v2, appLS );
                line.PE.StrokeWidth = pieApp.Labels.LeaderLineThickness;
                line.Path = this.Path;
                scene.Add( line );
            }

            LineStyle boxStyle = new LineStyle( LineCapStyle.Flat, LineCapStyle.Flat, pieApp.Labels.BorderDrawStyle );

            // Each label gets its own Box as envelope, styled from the label appearance.
            Box envBox = new Box( new Rectangle( 0,0,0,0) , boxStyle );
            envBox.drawColor = pieApp.Labels.BorderColor;
            envBox.PE.StrokeWidth = pieApp.Labels.BorderThickness;
            envBox.fillColor = pieApp.Labels.FillColor;

            if ( pieApp.Labels.BorderThickness == 0 )
            {
                // Make the border the same color as the fill color. Simple :-)
                //
                envBox.drawColor = pieApp.Labels.FillColor;
            }

            text.Envelope = envBox;
            text.Path = Path;
            scene.Add( text );
        }
        #endregion

        /// <summary>
        /// Returns -1 between SetData and the next FillSceneGraph.
        /// </summary>
        public int GetSliceCount()
        {
            return this.sliceCount;
        }

        /// <summary>
        /// Total of the rows pooled in the last render; 0 if none were pooled.
        /// </summary>
        public double GetOthersValue()
        {
            return this.othersCumulativeTotal;
        }

        public override string GetDataInvalidMessage()
        {
            return SR.GetString( "SR_6" );
        }

        /// <summary>
        /// Returns the layer's own list, which the next FillSceneGraph clears and refills in place.
        /// </summary>
        public ArrayList GetOthersListValue()
        {
            return othersArrayList;
        }
    }
#endregion // Class Pie3DLayer
}
