/*
 * Turns one data column into pie wedges. FillSceneGraph sums the column's absolute values and
 * gives each row a sweep in proportion to its share, starting at StartAngle and advancing row by
 * row. Rows below OthersCategoryPercent are held back and drawn last as a single Others wedge.
 * Labels are built by writing keys into the shared ChartCore.Environment before each
 * LabelFormatter call, then placed by AddTextLabelsToScene and putText. The slice count, Others
 * values and Others total stay in fields after each fill, so their getters report the last fill;
 * DoughnutLayer sets innerRadius before calling FillSceneGraph to hollow the wedges.
 */
namespace Infragistics.UltraChart.Core.Layers
{
    using System.Drawing;
    using System.Collections;

    using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.UltraChart.Core;
    using Infragistics.UltraChart.Core.Util;
    using Infragistics.UltraChart.Data;
    using Infragistics.UltraChart.Shared.Styles;
    using Infragistics.UltraChart.Core.Primitives;
    using Infragistics.UltraChart.Resources;

    /// <summary>
    /// This class encapsulates PieChart.
    /// 
    /// </summary>
    public class PieLayer : ChartLayer
    {
        

        /// <summary>
        /// Absolute values of the rows grouped into Others, in row order. It is cleared at the
        /// start of each fill's wedge loop and handed out by GetOthersListValue.
        /// </summary>
        private ArrayList othersArrayList = new ArrayList();
        

        /// <summary>
        /// Set to -1 by SetData until the next fill. FillSceneGraph resets it to 0 and then adds
        /// one for each wedge built, the Others wedge included. When the total is zero it stays 0.
        /// </summary>
        private int sliceCount = 0;
        /// <summary>
        /// Sum of the absolute values of the rows below the Others threshold, rebuilt on each fill
        /// and read by GetOthersValue.
        /// </summary>
        protected double othersCumulativeTotal = 0;
        /// <summary>
        /// Signed sum of the column's values from the last fill. It stays 0 when the absolute total
        /// is zero, because the early return comes before the loop that adds to it.
        /// </summary>
        private double totalVal = 0; 

        /// <summary>
        /// amount points are pushed towards center
        /// </summary>
        protected int innerRadius = 0;

        /// <summary>
        /// Constructor for Pie Layer which accepts an IChartComponent.
        /// </summary>
        /// <param name="component">Contains chart's output area.</param>
        /// <param name="chartcore">ChartCore that contains this layer.</param>
        public PieLayer(IChartComponent component, ChartCore chartcore)
            : base(component, chartcore)
        {
        }

        /// <summary>
        /// Used to retrieve Appearance for PieChart.
        /// </summary>
        /// <returns>A copy of the Appearance being used by PieChart.</returns>
        public override ChartAppearance GetAppearance()
        {
            // A fresh lookup is made on each call, and FillSceneGraph casts the result to
            // PieChartAppearance. Because FillSceneGraph calls it through this, DoughnutLayer's
            // override is the one used there.
            return this.component.GetChartAppearance(ChartAppearanceTypes.PieChart);
        }

        /// <summary>
        /// Sets the data for this chart layer.
        /// </summary>
        /// <param name="data"></param>
        public override void SetData(IChartData data)
        {
            // The layer's own call comes first; the -1 then marks data that has not yet been laid
            // out.
            base.SetData(data);
            // GetSliceCount returns -1 from here until FillSceneGraph runs.
            this.sliceCount = -1;
        }

        /// <summary>
        /// Called by RenderEngine which gives ChartLayers to SceneGraph.
        /// </summary>
        /// <param name="scene"></param>
        public override void FillSceneGraph(SceneGraph scene)
        {
            // The center comes from outerBounds with integer division. For example, bounds at X 10
            // with Width 301 give a center X of 160.
            Point pieCenter = new Point(this.outerBounds.X + this.outerBounds.Width / 2,
                                        this.outerBounds.Y + this.outerBounds.Height / 2);

            totalVal = 0;

            base.FillSceneGraph(scene);

            // Get the High & Low values if the chart has configured a filter.
            DataAppearance da = (DataAppearance)
                this.component.GetChartAppearance(ChartAppearanceTypes.DataAppearance);
            // When UseMinMax is set, wedges and labels whose value lies outside [min, max] are not
            // added. The start angle still advances, which leaves a gap where they would be.
            double min = da.MinValue;
            double max = da.MaxValue;
            bool showDataFilter = da.UseMinMax;

            PieChartAppearance ca = (PieChartAppearance)this.GetAppearance();

            this.sliceCount = 0;
            int col = ca.ColumnIndex;
            int colCount = this.data.GetColumnCount();

            // These entries are compared with the real (unfiltered) row number, not the filtered
            // one.
            System.Collections.IList explicitSlices = ca.GetOnlyExplicitlyBrokenSlices();

            // CHECK TO SEE IF FILTERED OR NOT
			IChartDataFilter cdf = null;
            if (this.data is IChartDataFilter)
            {
                cdf = (IChartDataFilter)this.data;
                IChartData cd = cdf.GetRawData();
                int rawColumns = cd.GetColumnCount();
                // GetFilteredColumnNumber maps the appearance's raw column index into the filtered
                // data. A result of -1 means the column is filtered out.
                col = cdf.GetFilteredColumnNumber(ca.ColumnIndex);
                if (col == -1)
                {
                    col = 0;
                    // Falls back to the first filtered column and writes that choice back to the
                    // appearance, so later reads agree.
                    ca.SetDataColumnIndex(col);
                }
            }
            else if (this.data is ChartDemoData)
            {
                // Demo data always uses a fixed pie column instead of ColumnIndex.
                col = DefaultConstants.D_PieChartDataColIndex;
            }
            int rowCount = this.data.GetRowCount();

            //first loop through to get the total to normalize by
            double total = 0;
            // Absolute values are summed, so a negative row still gets a wedge the size of its
            // magnitude. For values 3 and -1 the total is 4, and the wedges are 75% and 25%.
            for (int r = 0; r < rowCount; r++)
            {
                total += System.Math.Abs(data.GetValue(r, col));
            }

            // A zero total would make every percentage divide by zero. Instead a single "0.0"
            // label is drawn at angle 0 with radius 0, and no wedges are built.
            if (total == 0)
            {
                AddTextLabelsToScene(scene, "0.0", ca, pieCenter, 0, 0.0);
                return;
            }

            // For using percentage values for formatting.
            string[] strLabels = new string[rowCount];

            // The Environment is shared state that LabelFormatter reads. Each key must therefore
            // be set before replaceKeywords is called for that row.
            ChartCore.Environment[ "LABEL_RENDER_LOCATION" ] = LabelRenderLocation.Plot;
            ChartCore.Environment[ "DATA_COLUMN" ] = col;

            for (int r = 0; r < rowCount; r++)
            {
                ChartCore.Environment[ "DATA_ROW" ] = r;
                ChartCore.Environment[ DefaultConstants.ENV_ITEM_LABEL ] = data.GetRowLabel(r);
                ChartCore.Environment[ DefaultConstants.ENV_DATA_VALUE ] = data.GetValue(r, col);
                // The percentage uses the absolute value over the absolute total, the same rule
                // the wedge sweep uses.
                ChartCore.Environment[ DefaultConstants.ENV_PERCENT_VALUE ] = (System.Math.Abs(data.GetValue(r, col)) * 100) / total;
                strLabels[r] = LabelFormatter.replaceKeywords(ca.Labels.FormatString);
            }

            int minRadius = 15, maxRadius = 0;
            // maxRadius ends up as 15 pixels, the margin kept between the pie and the edge of the
            // bounds.
            maxRadius += minRadius;

            // Half the smaller side, less the margin. Bounds of 300 by 200 give 100 - 15 = 85, and
            // a RadiusFactor of 90 then gives 85 * 90 / 100 = 76 with integer division.
            int pieRadius =
                (this.outerBounds.Width < this.outerBounds.Height ? this.outerBounds.Width : this.outerBounds.Height) / 2 - maxRadius;
            pieRadius = pieRadius * ca.RadiusFactor / 100;
            // How far a broken wedge's center moves out. With 10 percent and a radius of 76 this
            // is 7 pixels.
            int breakDistance = ca.BreakDistancePercentage * pieRadius / 100;

            double startAngleRad = DegreeToRadian(ca.StartAngle);
            double dataVal = 0;
            double percent;

            int i = col;
            // If any breaking option is on, every wedge shrinks by the break distance, broken or
            // not, so that the moved wedges stay inside the same circle.
            bool broken = ca.BreakAllSlices || ca.BreakOthersSlice || ca.BreakAlternatingSlices ||
                ( explicitSlices != null && explicitSlices.Count > 0 );
            double angleSweepRad;
			
            // Holds the last row that fell below the threshold. Its color is used for the Others
            // wedge.
            int othersRow = 0;
            othersCumulativeTotal = 0;
            othersArrayList.Clear();

            int sliceFilteredRowIndex;
            Point centerPt;
            int pieRadiusEffective;
            Wedge b;

            for (int r = 0; r < rowCount; r++)
            {
                // i equals col, so every wedge reads from the one chosen data column.
                dataVal = data.GetValue(r, i);
                    totalVal += dataVal;

                    // Explicit breaks are matched against the real row number, so filtering rows
                    // out does not shift which wedge is broken.
                    if (cdf != null)
                        sliceFilteredRowIndex = cdf.GetRealRowNumber(r);
                    else
                        sliceFilteredRowIndex = r;

                    percent = System.Math.Abs(dataVal) * 100 / total;
                    // For example, with a total of 200 a value of 6 is 3 percent. With
                    // OthersCategoryPercent at 5, that row builds no wedge and does not advance
                    // the angle.
                    if (percent < ca.OthersCategoryPercent)
                    {
                        othersArrayList.Add(System.Math.Abs(dataVal));
                        othersCumulativeTotal += System.Math.Abs(dataVal);
                        othersRow = r;
                    }
                    else
                    {
                        // The sweep is abs(value) / total * 2π. A value of 50 out of 200 gives
                        // π/2.
                        angleSweepRad = Axis.dataToAngleLinear(0, total, 0, 2 * System.Math.PI, System.Math.Abs(dataVal));
                        centerPt = new Point(pieCenter.X, pieCenter.Y);
                        pieRadiusEffective = pieRadius;
                        if (broken)
                            pieRadiusEffective = pieRadius - (int)(((double)ca.BreakDistancePercentage * pieRadius / 100.0));
                        // A wedge breaks when all wedges break, when alternating breaks are on and
                        // the filtered row is even, or when its real row number is listed. It is
                        // pushed along its own mid angle.
                        if (ca.BreakAllSlices ||
                            ca.BreakAlternatingSlices && r % 2 == 0 ||
                            explicitSlices != null && explicitSlices.Count > 0 && explicitSlices.Contains(sliceFilteredRowIndex))
                        {
                            // break it
                            centerPt = Axis.angularToCartesian(pieCenter, breakDistance, startAngleRad + angleSweepRad / 2.0);
                        }
                        // Wedge takes degrees. A single row holding 100% keeps a 360 sweep,
                        // because RadianToDegree only folds values above 360.
                        b = new Infragistics.UltraChart.Core.Primitives.Wedge(centerPt, pieRadiusEffective,
                                (float)RadianToDegree(startAngleRad),
                                (float)RadianToDegree(angleSweepRad));
						
						// innerRadius is a percent of the effective radius. At 50 percent with a
						// radius of 69 the hole is 34 pixels; at 0 the pie is full.
						b.RadiusInner = System.Math.Max(pieRadiusEffective * innerRadius / 100, 0);

                        // Colors are keyed by row and column, so a row's wedge matches that row's
                        // legend box.
                        b.fillColor = colorModel.getFillColor(r, i, dataVal);
                        // The row and column go both on the wedge and into the Environment, so
                        // putText and the label formatter below see this wedge's values.
                        ChartCore.Environment[ "DATA_ROW" ] = b.Row = r;
                        ChartCore.Environment[ "DATA_COLUMN" ] = b.Column = i;
                        b.Caps = PCaps.Skin | PCaps.Contourline | PCaps.Plastic;
                        b.Chart = ChartCore.ChartType;
                        b.Layer = this;
                        b.Value = dataVal;
                        b.Path = Path;
                        if (showDataFilter)
                        {
                            if (min <= dataVal && dataVal <= max)
                            {
                                scene.Add(b);
                            }
                        }
                        else
                        {
                            scene.Add(b);
                        }
                        // Chart text items are matched to a wedge by row number and drawn only if
                        // Visible.
                        for (int count = 0; count < ca.ChartText.Count; count++)
                        {
                            if (b.Row == ca.ChartText[count].Row && ca.ChartText[count].Visible)
                            {
                                this.putText(b, scene, ca.ChartText[count], percent);
                            }
                        }
                        // The count is raised even when the min/max filter kept the wedge out of
                        // the scene.
                        sliceCount++;
                        ChartCore.Environment[ "LABEL_RENDER_LOCATION" ] = LabelRenderLocation.Plot;
                        // b.Percent is set only when labels are on. With PieLabelFormat.None it
                        // keeps whatever value Wedge gives it.
                        if (ca.Labels.Format != PieLabelFormat.None)
                        {
                            ChartCore.Environment[ DefaultConstants.ENV_ITEM_LABEL ] = data.GetRowLabel(r);
                            ChartCore.Environment[ DefaultConstants.ENV_DATA_VALUE ] = dataVal;
                            b.Percent = ChartCore.Environment[ DefaultConstants.ENV_PERCENT_VALUE ] = percent;
                            string strLabel = LabelFormatter.replaceKeywords(ca.Labels.FormatString);
                            if (showDataFilter)
                            {
                                if (min <= dataVal && dataVal <= max)
                                {
                                    AddTextLabelsToScene(scene, strLabel, ca, centerPt, pieRadiusEffective, startAngleRad + angleSweepRad / 2.0);
                                }
                            }
                            else
                            {
                                AddTextLabelsToScene(scene, strLabel, ca, centerPt, pieRadiusEffective, startAngleRad + angleSweepRad / 2.0);
                            }
                        }

                        // Only drawn wedges advance the angle, so the Others wedge fills the space
                        // left at the end.
                        startAngleRad += angleSweepRad;
                    }
            } //for each data value

            //now render one slice extra, if others exists.
            if (othersCumulativeTotal > 0 && ca.OthersCategoryPercent > 0)
            {
                //render others slice
                percent = System.Math.Abs(othersCumulativeTotal) * 100 / total;
                // The Others sweep follows the same proportion rule, using the summed absolute
                // values of the grouped rows.
                angleSweepRad = Axis.dataToAngleLinear(0, total, 0, 2 * System.Math.PI, System.Math.Abs(othersCumulativeTotal));
                centerPt = new Point(pieCenter.X, pieCenter.Y);		
				pieRadiusEffective = pieRadius;
                if (broken)
                {	
					pieRadiusEffective = pieRadius - (int)(((double)ca.BreakDistancePercentage * pieRadius / 100.0));
       	        }

                // Only break-all and break-Others move this wedge. Alternating and explicit breaks
                // do not apply to it.
                if (ca.BreakAllSlices || ca.BreakOthersSlice)
                {
                    // break it
                    centerPt = Axis.angularToCartesian(pieCenter, breakDistance, startAngleRad + angleSweepRad / 2.0);
                }
				
				Point outerpieCenter = Axis.angularToCartesian(centerPt, pieRadiusEffective + 20, startAngleRad + angleSweepRad / 2.0);

				b = new Infragistics.UltraChart.Core.Primitives.Wedge(centerPt, pieRadiusEffective,
					(float)RadianToDegree(startAngleRad),
					(float)RadianToDegree(angleSweepRad));


				b.RadiusInner = System.Math.Max(pieRadiusEffective * innerRadius / 100, 0);

                // Color comes from the last grouped row. dataVal still holds the value of the last
                // row read in the loop.
                b.fillColor = colorModel.getFillColor(othersRow, i, dataVal);
                // The row index is set to the row count, one past the last real row, so it cannot
                // clash with a data row. The pie legend uses the same index for its Others box.
                ChartCore.Environment[ "DATA_ROW" ] = b.Row = rowCount;
                ChartCore.Environment[ "DATA_COLUMN" ] = b.Column = i;
				
                b.Caps = PCaps.Skin | PCaps.Contourline | PCaps.Plastic;
                b.Chart = ChartCore.ChartType;
                b.Layer = this;
                // The wedge carries the grouped total rather than any single row's value.
                b.Value = othersCumulativeTotal;
                b.Path = Path;

                if (showDataFilter)
                {
                    if (min <= othersCumulativeTotal && othersCumulativeTotal <= max)
                    {
                        scene.Add(b);
                    }
                }
                else
                {
                    scene.Add(b);
                }

                for (int count = 0; count < ca.ChartText.Count; count++)
                {
                    if (b.Row == ca.ChartText[count].Row && ca.ChartText[count].Visible)
                    {
                        this.putText(b, scene, ca.ChartText[count], percent);
                    }
                }
                sliceCount++;
                ChartCore.Environment[ "LABEL_RENDER_LOCATION" ] = LabelRenderLocation.Plot;
                if (ca.Labels.Format != PieLabelFormat.None)
                {
                    // No single row label applies, so the item label is blanked and a resource
                    // string is appended after formatting.
                    ChartCore.Environment[ DefaultConstants.ENV_ITEM_LABEL ] = "";
                    ChartCore.Environment[ DefaultConstants.ENV_DATA_VALUE ] = othersCumulativeTotal;
                    b.Percent = ChartCore.Environment[ DefaultConstants.ENV_PERCENT_VALUE ] = percent;
                    string strLabel = LabelFormatter.replaceKeywords(ca.Labels.FormatString);					
                    strLabel += SR.GetString("SR_19");
				
                    if (showDataFilter)
                    {
                        if (min <= othersCumulativeTotal && othersCumulativeTotal <= max)
                        {
                            AddTextLabelsToScene(scene, strLabel, ca, centerPt, pieRadiusEffective, startAngleRad + angleSweepRad / 2.0);
                        }
                    }
                    else
                    {
                        AddTextLabelsToScene(scene, strLabel, ca, centerPt, pieRadiusEffective, startAngleRad + angleSweepRad / 2.0);
                    }
                }
                // The angle advances here as well, even though no wedge follows the Others wedge.
                startAngleRad += angleSweepRad;
            }
        }

        /// <summary>
        /// Adds a chart text label for a slice to the SceneGraph.
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="scene"></param>
        /// <param name="chartTextAppearance"></param>
        /// <param name="dataPercentage"></param>
        private void putText(Wedge b1,
            SceneGraph scene,
            ChartTextAppearance chartTextAppearance,
            double dataPercentage)
        {
            // Only the value and percentage are set here. The row, column and other Environment
            // keys still hold what the caller set for this wedge.
            string strItem = chartTextAppearance.ItemFormatString;

            ChartCore.Environment[ DefaultConstants.ENV_DATA_VALUE ] = b1.Value;
            ChartCore.Environment[ DefaultConstants.ENV_PERCENT_VALUE ] = dataPercentage;

            string strLabel = LabelFormatter.replaceKeywords(strItem);
            LabelStyle strStyle = new LabelStyle();
            strStyle.Font = chartTextAppearance.ChartTextFont;
            strStyle.FontColor = chartTextAppearance.FontColor;
            strStyle.VerticalAlign = chartTextAppearance.VerticalAlign;
            strStyle.HorizontalAlign = chartTextAppearance.HorizontalAlign;

            // PositionFromRadius is a percent of the wedge radius, taken along the wedge's mid
            // angle. The wedge stores degrees, which are turned back into radians for
            // angularToCartesian.
            Point pt1 = Axis.angularToCartesian(b1.Center, (b1.Radius * chartTextAppearance.PositionFromRadius / 100), this.DegreeToRadian((b1.startAngle + b1.angleSweep / 2)));

            Infragistics.UltraChart.Core.Primitives.Text text = new Infragistics.UltraChart.Core.Primitives.Text(pt1, strLabel, strStyle);
            // Add the primitive to the scene graph.
            scene.Add(text);
        }

        /// <summary>
        /// For converting theta from radians to degrees.
        /// </summary>
        /// <param name="theta">Angle in radians.</param>
        /// <returns>Angle in degrees</returns>
        public double RadianToDegree(double theta)
        {
            // Folds the result into 0..360. For example, 7π/2 gives 630, which becomes 270; -90
            // becomes 270; exactly 360 stays 360.
            double degree = (theta * 180 / System.Math.PI);
            while (degree > 360)
                degree -= 360;
            while (degree < 0)
                degree += 360;
            return degree;
        }

        /// <summary>
        /// For converting an angle from degrees to radians.
        /// </summary>
        /// <param name="degree">Angle in degrees.</param>
        /// <returns>Angle in radians.</returns>
        public double DegreeToRadian(double degree)
        {
            // No folding is done here; callers pass StartAngle and wedge angles as they are.
            return (degree / 180 * System.Math.PI);
        }

        /// <summary>
        /// Computes the location of the labels and calls AddTextLabelsToScene to add the primitive to the SceneGraph.
        /// </summary>
        /// <param name="scene">SenceGraph containing instructions for rendering.</param>
        /// <param name="labelStr">Formatted legend text.</param>
        /// <param name="pieApp">Appearance for PieChart.</param>
        /// <param name="center">Center of the PieChart.</param>
        /// <param name="radius">Radius of the PieChart.</param>
        /// <param name="theta">The angle for a slice.</param>
        protected void AddTextLabelsToScene(SceneGraph scene, string labelStr,
            PieChartAppearance pieApp, Point center, int radius, double theta)
        {
            // The measured size is widened by 2 pixels each way to give the text some room inside
            // its border box.
            SizeF sizeF = Platform.GetStringSizePixels(labelStr, pieApp.Labels.Font);
            sizeF.Width += 2;
            sizeF.Height += 2;

            // Calculate hypotenuse of right triangle whose legs are the width and height of the label
            int hypotenuse = (int)System.Math.Sqrt((sizeF.Width / 2 * sizeF.Width / 2) + (sizeF.Height / 2 * sizeF.Height / 2));
            // The half-diagonal of the label is added to the distance, so a label at any angle
            // clears the wedge edge. A 40 by 20 label gives sqrt(400 + 100), about 22.
            int leaderLength = 10;
            // The label's center sits at radius + 10 + half-diagonal, along the slice's mid angle.
            Point pt = Axis.angularToCartesian(center, radius + leaderLength + hypotenuse, theta);
            Rectangle v = new Rectangle(new Point((int)(pt.X - (sizeF.Width / 2)), (int)(pt.Y - (sizeF.Height / 2))), sizeF.ToSize());

            LabelStyle ls1 = new LabelStyle();
            ls1.Font = pieApp.Labels.Font;
            ls1.FontColor = pieApp.Labels.FontColor;
            ls1.HorizontalAlign = StringAlignment.Center;
            Infragistics.UltraChart.Core.Primitives.Text text = new Infragistics.UltraChart.Core.Primitives.Text(v, labelStr, ls1);

            if (pieApp.Labels.LeaderLinesVisible)
            {
                // The leader starts at half the radius in a pie. In a doughnut it starts at
                // innerRadius percent of the radius, the hole's edge.
                int nTextStart = radius / 2;
                if (innerRadius != 0)
                {
                    nTextStart = innerRadius * radius / 100;
                }
                Point pt1 = Axis.angularToCartesian(center, nTextStart, theta);

                // The leader ends at radius + half-diagonal, 10 pixels short of the label center's
                // distance.
                Point pt2 = Axis.angularToCartesian(center, radius + hypotenuse, theta);

                LineStyle ls = new LineStyle();
                ls.DrawStyle = pieApp.Labels.LeaderDrawStyle;
                ls.EndStyle = pieApp.Labels.LeaderEndStyle;

                Infragistics.UltraChart.Core.Primitives.Line line = new Infragistics.UltraChart.Core.Primitives.Line(pt1, pt2, ls);
                line.PE.StrokeWidth = pieApp.Labels.LeaderLineThickness;
                line.Path = this.Path;

                // Add the primitive to the scene graph.
                scene.Add(line);
            }
            LineStyle ls2 = new LineStyle();
            ls2.DrawStyle = pieApp.Labels.BorderDrawStyle;
            ls2.EndStyle = LineCapStyle.Flat;
            ls2.StartStyle = LineCapStyle.Flat;
            Infragistics.UltraChart.Core.Primitives.Box box = new Infragistics.UltraChart.Core.Primitives.Box(v, ls2);
            box.drawColor = pieApp.Labels.BorderColor;
            box.PE.StrokeWidth = pieApp.Labels.BorderThickness;
            box.fillColor = pieApp.Labels.FillColor;
            // With no border width, the border takes the fill color so no outline shows.
            if (pieApp.Labels.BorderThickness == 0)
            {
                box.drawColor = pieApp.Labels.FillColor;
            }

            box.Path = this.Path;

            // Add the primitive to the scene graph.
            scene.Add(box);

            // The text is added after its background box, so it comes later in the scene than the
            // box.
            text.Path = this.Path;

            // Add the primitive to the scene graph.
            scene.Add(text);
            
            
        }

        /// <summary>
        /// Used to obtain total number of slices a Pie has.
        /// </summary>
        /// <returns>Number of slices</returns>
        public int GetSliceCount()
        {
            // Returns -1 after SetData until the next fill. Otherwise it counts the wedges built
            // in the last fill, including Others and any that the min/max filter left out of the
            // scene.
            return this.sliceCount;
        }

        public ArrayList GetOthersListValue()
        {
            // Returns the field itself, which the next fill clears and refills.
            return this.othersArrayList;
        }

        public double GetOthersValue()
        {
            // Holds the Others total from the last fill, or 0 if no row fell below the threshold.
            return this.othersCumulativeTotal;
        }

        /// <summary>
        /// Returns the same resource message as DoughnutLayer.
        /// </summary>
        public override string GetDataInvalidMessage()
        {
            return SR.GetString("SR_16");
        }
    }
}
