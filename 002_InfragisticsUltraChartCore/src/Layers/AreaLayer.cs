/*
 * Builds the scene for an area chart. Each data row becomes a filled polygon under its values,
 * plus an outline polyline over the same points, and optional text labels can sit on chosen cells.
 * FillSceneGraph maps the X and Y axes onto the layer's outer bounds and sets the Y range, then
 * walks rows and columns. For each cell it builds a DataPoint whose Value holds the previous,
 * current and next values. putText reads that Value array and writes entries into the chart core's
 * Environment before formatting, so it depends on points built by FillSceneGraph.
 */
using System;
using System.Drawing;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core.Layers
{
    public class AreaLayer : ChartLayer
    {
        /// <summary>
        /// Copied into every polyline and polygon this layer builds; nothing in this class changes
        /// it from zero.
        /// </summary>
        protected float splineTension = 0.0f;
        protected bool flatBottom = false;

        /// <summary>
        /// Overwritten from the appearance at the start of each FillSceneGraph call, so this
        /// default only holds before the first call.
        /// </summary>
        protected NullHandling nullHandler = NullHandling.Zero;

        public AreaLayer(IChartComponent component, ChartCore core) : base (component, core)
        {
        }

        public override ChartAppearance GetAppearance()
        {
            return component.GetChartAppearance(ChartAppearanceTypes.Area);
        }

        public override string GetDataInvalidMessage()
        {
            return SR.GetString("SR_7");
        }

        public override void FillSceneGraph(SceneGraph scene)
        {
            base.FillSceneGraph(scene);
            AreaChartAppearance appear = (AreaChartAppearance)GetAppearance();

            IAdvanceAxis x = (IAdvanceAxis)Grid["X"];
            IAdvanceAxis y = (IAdvanceAxis)Grid["Y"];

            x.MapMinimum = outerBounds.Left;
            x.MapMaximum = outerBounds.Right;

            // The Y map runs from Bottom to Top, so larger data values get smaller pixel Y and
            // appear higher.
            y.MapMinimum = outerBounds.Bottom;
            y.MapMaximum = outerBounds.Top;

            // Any other range type leaves the axis with whatever range it already holds.
            switch (y.RangeType)
            {
                case AxisRangeType.Automatic:
                    y.Maximum = this.data.GetDataMax();
                    y.Minimum = this.data.GetDataMin();
                    break;
                case AxisRangeType.Custom:
                    y.Maximum = y.RangeMax;
                    y.Minimum = y.RangeMin;
                    break;
            }
            
            nullHandler = appear.NullHandling;

            // These are the raw data extremes, used for the fill baseline and the initial point
            // conversion even when the Y axis has a custom range.
            double Min = this.data.GetDataMin();
            double Max = this.data.GetDataMax();
            Point origin = this.outerBounds.Location;
            Point terminus = new Point(outerBounds.Right, outerBounds.Bottom);

            int Row = data.GetRowCount();
            int col = data.GetColumnCount();
            
            // Fill alpha starts at the first color's alpha capped at 150 and drops with each row.
            // Example: alpha 255 and 5 rows give a start of 150 and a step of (150-10)/5 = 28, so
            // the rows get 150, 122, 94, 66 and 38.
            int alpha = Math.Min((int)this.colorModel.getFillColor(0, 0, 0.0).A, 150);
            int alpha_decrement = (alpha - 10) / Row;
            int alpha_min = 10;

            // Steps of 10 or less are raised to 10. With 20 rows the step of 7 becomes 10, and the
            // later rows settle at the floor of 10.
            if (alpha_decrement <= alpha_min)
            {
                alpha_decrement = alpha_min;
            }

            int off_scale = 0;
            // A single column gets two x slots, so its one value is drawn as a flat segment from x
            // 0 to x 1 rather than as a lone point.
            if (col == 1)
            {
                off_scale = 2;
            }
            else
			{
                off_scale = col;
			}
            double dVal;

            x.Maximum = (off_scale - 1);
            x.Minimum = 0;

            for (int i = 0; i < Row; ++i)
            {
                float iFirstPointLeft = 0;
                object iFirstPoint = null;
                object iLastPoint = null;
                
                // p holds the outline points. q has two extra slots at the end for the baseline
                // corners that close the fill polygon.
                DataPoint [] p = new DataPoint[off_scale];
                DataPoint [] q = new DataPoint[off_scale + 2];

                //Create our Path
                for (int j = 0; j < col; ++j)
                {
                    iFirstPoint = data.GetObjectValue(i, j); 
                        dVal = 0;

                    // Under DoNotPlot the cell is skipped and its slots stay null. Any other null
                    // handling plots the cell at zero.
                    if (null == iFirstPoint)
                    {
                        switch (nullHandler)
                        {
                            case NullHandling.DoNotPlot:
                                continue;
                            case NullHandling.Zero:
                                dVal = 0;
                                break;
                        }
                    }
                    else
                    {
                        dVal = this.data.GetValue(i, j);
                    }

                    object iPrevPoint = null;

                    // The previous value is the last one processed in this row, so a skipped null
                    // cell leaves it pointing at the value before the gap.
                    if (j != 0)
                    {
                        iPrevPoint = iFirstPointLeft;
                    }

                    iFirstPointLeft = (float)dVal;

                        // The plane conversion gives the initial point, and its X and Y are then
                        // replaced by the axis mapping.
                        q[j] = new DataPoint(Axis.dataToPointLinearPlane(0, col - 1, Min, Max, origin, terminus, j, dVal));
                        q[j].point.X = (int)x.Map(j);
                        q[j].point.Y = (int)y.Map(dVal);

                        q[j].Row = i;
                        q[j].Column = j;
                        q[j].Caps = PCaps.Opaque | PCaps.Transparent | PCaps.DataVisiblePoint;
                        q[j].Chart = this.ChartCore.ChartType;
                        q[j].Layer = this;

                        iLastPoint = null;

                        // The next value is read straight from the data, even when that cell is
                        // null.
                        if (j < col - 1)
                        {
                            iLastPoint = this.data.GetValue(i, j + 1);
                        }

                        // Value packs the previous, current and next values. putText reads the
                        // middle entry.
                        q[j].Value = new object[] { iPrevPoint, dVal, iLastPoint };
                        p[j] = q[j];

                        // The duplicate point at x 1 carries the same value. Its Value is the bare
                        // number rather than an array.
                        if (col == 1)
                        {
                            q[1] = new DataPoint(Axis.dataToPointLinearPlane(0, col, Min, Max, origin, terminus, 1, dVal));
                            q[1].point.X = (int)x.Map(1);
                            q[1].point.Y = (int)y.Map(dVal);

                            q[1].Row = i;
                            q[1].Column = j;
                            q[1].Caps = PCaps.Opaque | PCaps.Transparent | PCaps.DataVisiblePoint;
                            q[1].Value = dVal;
                            q[1].Chart = this.ChartCore.ChartType;
                            q[1].Layer = this;
                            p[1] = q[1];
                        }

                        // A label is placed on the cell's mapped point for each visible ChartText
                        // entry that matches this row and column.
                        for (int iText = 0; iText < appear.ChartText.Count; iText++)
                        {
                            if ((i == appear.ChartText[iText].Row) && (j == appear.ChartText[iText].Column) && (appear.ChartText[iText].Visible))
                            {
                                putText(q[j], scene, appear.ChartText[iText]);
                            }
                        }
                }
                //Path is complete.
                LineStyle ls1 = new LineStyle(appear.LineStartCapStyle, appear.LineEndCapStyle, appear.LineDrawStyle);
                ls1.MidPointAnchors = appear.MidPointAnchors;

                // The outline uses only the points kept by LineLayer's visible-point helper, while
                // the polygon takes q unfiltered.
                Polyline ply = new Polyline(LineLayer.giveOnlyVisiblePoints(p, x), ls1);
                ply.PE.StrokeWidth = appear.LineThickness;
                ply.PE.Stroke = this.colorModel.getFillColor(i, 0, 0.0);

                ply.drawColor = ply.PE.Stroke;
                ply.fillColor = System.Drawing.Color.Empty;
                ply.lineStyle = new LineStyle(appear.LineStartCapStyle, appear.LineEndCapStyle, appear.LineDrawStyle);
                ply.lineStyle.MidPointAnchors = appear.MidPointAnchors;
                ply.splineTension = this.splineTension;
                ply.Path = this.Path;
                ply.Caps = PCaps.DataVisiblePoint | PCaps.Transparent;
                ply.Chart = this.ChartCore.ChartType;
                ply.Layer = this;
                // Both Row and Column are set to the row index.
                ply.Column = ply.Row = i;

                // When the data spans zero (Min*Max is negative) the area fills down to 0;
                // otherwise it fills down to Min. For example, Min -5 and Max 10 give a baseline
                // of 0, while Min 3 and Max 10 give 3.
                double fill = 0;
                if (Min * Max < 0)
                {
                    fill = 0;
                }
                else
                {
	                fill = Min;
                }

                //points for polygon fill.
                q[off_scale] = new DataPoint(Axis.dataToPointLinearPlane(0, off_scale - 1, Min, Max, origin, terminus, off_scale - 1, fill));
                q[off_scale].point.X = (int)x.Map(off_scale - 1);
                q[off_scale].point.Y = (int)y.Map(fill);
                
                q[off_scale + 1] = new DataPoint(Axis.dataToPointLinearPlane(0, col - 1, Min, Max, origin, terminus, 0, fill));
                q[off_scale + 1].point.X = (int)x.Map(0);
                q[off_scale + 1].point.Y = (int)y.Map(fill);
                
                Polygon poly = new Polygon(q);
                poly.splineTension = this.splineTension;
                poly.PE.StrokeWidth = 1;
                poly.flatBottom = flatBottom;
                poly.Caps = PCaps.DataVisiblePoint | PCaps.Transparent;
                poly.Chart = this.ChartCore.ChartType;
                poly.Layer = this;
                poly.Column = poly.Row = i;
                Color bright = this.colorModel.getFillColor(i, 0, 0.0);
                // The row's color is used with the current row's alpha in place of the color's own
                // alpha.
                bright = Color.FromArgb(alpha, bright.R, bright.G, bright.B);

                // The lowered alpha applies to the next row.
                alpha = alpha - alpha_decrement;

                if (alpha < (alpha_min))
                {
                    alpha = alpha_min;
                }

                poly.fillColor = bright;
                poly.PE.Fill = bright;
                poly.PE.FillOpacity = bright.A;
                poly.Path = this.Path;
                poly.drawColor = Color.Empty;
                // The fill is added before the outline, so in the scene each row's outline follows
                // its polygon.
                scene.Add(poly);
                scene.Add(ply);
            }
        }

        private void putText(DataPoint b1, SceneGraph scene, ChartTextAppearance chartTextAppearance)
        {
            string format = chartTextAppearance.ItemFormatString;
            // The Environment entries are set before replaceKeywords so the format's keywords
            // resolve to this cell's value, column label and row label. The cast needs Value to be
            // an object array, and putText is only called with q[j], whose Value always is one.
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = ((object[])b1.Value)[1];
            ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = data.GetColumnLabel(b1.Column);
            ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = data.GetRowLabel(b1.Row);
            string text = LabelFormatter.replaceKeywords(format);
            SizeF size = Platform.GetStringSizePixels(text, chartTextAppearance.ChartTextFont);

            LabelStyle ls = new LabelStyle();
            ls.Font = chartTextAppearance.ChartTextFont;
            ls.FontColor = chartTextAppearance.FontColor;
            ls.VerticalAlign = chartTextAppearance.VerticalAlign;
            ls.HorizontalAlign = chartTextAppearance.HorizontalAlign;
            // The text is anchored at the data point itself, and the appearance's vertical and
            // horizontal alignment are passed along in the label style.
            Text tx = new Text(b1.point, text, ls);
            scene.Add(tx);
        }
    }
}
