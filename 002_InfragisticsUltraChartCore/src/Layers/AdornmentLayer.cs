/*
 * Tracks which chart primitive sits under the mouse and builds a separate adornment scene graph
 * that holds a highlight of that primitive and a tooltip box with its text. The mouse handlers
 * check the tooltip appearance's Display mode and call CheckForPrimitiveAtPoint. That method
 * hit-tests through Core and rebuilds only when the primitive found differs by reference from the
 * stored one: it clears the graph, records the point, then calls FillSceneGraph and DrawTooltip in
 * that order. DrawTooltip writes labels and values into the shared ChartCore.Environment, lets
 * chart-type helpers add keys or strip tags whose value is null, and expands the format string
 * through LabelFormatter.replaceKeywords.
 */
using System;
using System.Drawing;
using System.Collections;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
    /// <summary>
    /// A Layer whose drawing lives in its own scene graph rather than the chart's, refilled from
    /// mouse events; highlightPrimitive, mousePoint, tooltiptext and adornmentSceneGraph are the
    /// state shared between the handlers and the tooltip code.
    /// </summary>
    public class AdornmentLayer : Layer
    {
        //the primitive that is currently highlighted.
        //These will be dynamically created when the control itself posts a mouse move event
        //or a mouse click event. Any hit testing done by the various layers will be performed
        //here.
        public Point mousePoint = new Point(-1, -1);

        /// <summary>
        /// Pixels added to both the measured text width and height; centred text of 80 by 14 gives
        /// a 90 by 24 box, about 5 pixels on each side.
        /// </summary>
        private int buffer = 10;
        /// <summary>
        /// Cleared and refilled by CheckForPrimitiveAtPoint and emptied by Clear;
        /// GetAdornmentSceneGraph hands out this same instance.
        /// </summary>
        private SceneGraph adornmentSceneGraph = new SceneGraph();
        /// <summary>
        /// Compared by reference in CheckForPrimitiveAtPoint; null means no primitive is under the
        /// mouse, and every tooltip helper dereferences it, so they run only after a non-null hit.
        /// </summary>
        public Primitive highlightPrimitive = null;//this could be the primitive around which we're hovering.
        /// <summary>
        /// Emptied whenever the hit primitive changes and set only at the end of DrawTooltip, so it
        /// stays empty when no tooltip was built.
        /// </summary>
        public string tooltiptext = "";

        public AdornmentLayer(IChartComponent component, ChartCore core) : base(component, core)
        {
        }

        /// <summary>
        /// Returns the field itself, so later clears and refills by this layer show up in what the
        /// caller holds.
        /// </summary>
        public SceneGraph GetAdornmentSceneGraph()
        {
            return adornmentSceneGraph;
        }

        /// <summary>
        /// Every caller casts the result to WinTooltipAppearance, so the component must return that
        /// type for the tooltip appearance.
        /// </summary>
        public override ChartAppearance GetAppearance()
        { return component.GetChartAppearance(ChartAppearanceTypes.TooltipAppearance); }


        /// <summary>
        /// Adds a highlight of p to scene only when HighlightDataPoint is set; otherwise scene is
        /// left as it is.
        /// </summary>
        public void FillSceneGraph(WinTooltipAppearance tooltipApp, SceneGraph scene, Primitive p)
        {
            //the first thing that this method will do will be to highlight
            //the primitive if it exists.
            if (tooltipApp.HighlightDataPoint)
            {
                // Clipping to outerBounds first keeps whatever p.Highlight draws inside this
                // layer's area.
                GraphicsContext graphicsContext = new GraphicsContext();
                graphicsContext.SetClipBounds(this.outerBounds);
                scene.Add(graphicsContext);

                p.Highlight(scene, tooltipApp.HighlightOutlineColor, tooltipApp.HighlightFillColor);

                // Resetting the clip after the highlight keeps primitives added later to the same
                // graph, such as the tooltip box, from being clipped.
                graphicsContext = new GraphicsContext();
                graphicsContext.ResetClip();
                scene.Add(graphicsContext);
            }
        }


        public void FillSceneGraph1(SceneGraph scene)
        {
            // Passes only to the base Layer; the highlight and tooltip are not added here but to
            // adornmentSceneGraph from the mouse handlers.
            base.FillSceneGraph(scene);

            WinTooltipAppearance tooltipApp = (WinTooltipAppearance)GetAppearance();
        }

        public void Clear()
        {
            // With highlightPrimitive null, the next hit on any primitive counts as a change and
            // rebuilds the adornments; mousePoint and tooltiptext are not reset here.
            highlightPrimitive = null;
            adornmentSceneGraph.Clear();
        }

        /// <summary>
        /// Returns true when the adornments were rebuilt or, in PointOnMouseOver mode, when a
        /// primitive is under the click; in MouseClick mode a second click on the same primitive
        /// returns false.
        /// </summary>
        public bool OnMouseClick(int x, int y)
        {
            WinTooltipAppearance tooltipApp = (WinTooltipAppearance)GetAppearance();
            if (tooltipApp.Display == TooltipDisplay.MouseClick)
            {
                //make a primitive highlighted.
                return CheckForPrimitiveAtPoint(x, y);
            }
            else if (tooltipApp.Display == TooltipDisplay.MouseMove)
            {
                // Clearing the stored primitive first makes a click on a primitive rebuild the
                // tooltip even when it is the one already shown, with the box moved to the click
                // point.
                highlightPrimitive = null;
                return CheckForPrimitiveAtPoint(x, y);
            }
            else if (tooltipApp.Display == TooltipDisplay.PointOnMouseOver)
            {
                // This mode only hit-tests and reports the result; highlight state and the
                // adornment graph are untouched.
                Primitive p = Core.GetChartPrimitiveFromPoint(new Point(x, y));

                if (p != null)
                {
                    return true;
                }
                return false;
            }

            // Any other Display mode ignores clicks.
            return false;
        }



        /// <summary>
        /// Returns true only when the primitive under the point changed, including moving off a
        /// primitive onto empty space, which clears the adornment graph.
        /// </summary>
        public bool OnMouseMove(int x, int y)
        {
            WinTooltipAppearance tooltipApp = (WinTooltipAppearance)GetAppearance();
            if (tooltipApp.Display == TooltipDisplay.MouseMove || tooltipApp.Display == TooltipDisplay.PointOnMouseOver)
            {
                //make a primitive highlighted.
                return CheckForPrimitiveAtPoint(x, y);
            }

            return false;
        }

        private string DrawStackSpecificToolTips(string toolTipFormatString)
        {
            // Stacked charts take DATA_VALUE from the primitive's own value rather than the event
            // args, and also publish the accumulated value; the format string comes back
            // unchanged.
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = highlightPrimitive.Value;
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_ACCUMULATED_ELEMENT] = highlightPrimitive.AccumulatedElementsValue;

            return toolTipFormatString;
        }

        /// <summary>
        /// Expects Value to be an object array with at least four slots, 0 to 3 being inner right,
        /// outer right, inner left and outer left. A null slot removes its tag from the format
        /// string; a non-null slot is stored in Environment for replaceKeywords.
        /// </summary>
        private string DrawHeatMap3DSpecificToolTips(string toolTipFormatString)
        {
            object[] valueArray = (object[])highlightPrimitive.Value;
            int startIdx = 0, endIdx = 0;
            string dataValue = "";

            if (valueArray[0] == null)
            {
                // A tag that is found must have a '>' after it. The span from the tag start
                // through that '>' is removed everywhere it occurs, so "v=<DATA_VALUE_INNERRIGHT>"
                // becomes "v=".
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_INNERRIGHT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_INNERRIGHT] = valueArray[0];

            if (valueArray[1] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_OUTERRIGHT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_OUTERRIGHT] = valueArray[1];

            if (valueArray[2] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_INNERLEFT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_INNERLEFT] = valueArray[2];

            if (valueArray[3] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_OUTERLEFT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_OUTERLEFT] = valueArray[3];

            // DATA_VALUE always takes slot 2, inner left, even when that slot is null.
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = valueArray[2];
            return toolTipFormatString;
        }

        private string DrawScatterSpecificToolTips(string toolTipFormatString)
        {
            // Slot 0 is published as X and slot 1 as Y; DATA_VALUE takes the Y value.
            object[] valueArray = (object[])highlightPrimitive.Value;

            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_X] = valueArray[0];
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_Y] = valueArray[1];

            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = valueArray[1];

            return toolTipFormatString;
        }

        private string DrawBubbleSpecificToolTips(string toolTipFormatString)
        {
            // Slots are X at 0, Y at 1 and radius at 2; DATA_VALUE takes the radius.
            object[] valueArray = (object[])highlightPrimitive.Value;

            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_X] = valueArray[0];
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_RADIUS] = valueArray[2];
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_Y] = valueArray[1];

            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = valueArray[2];

            return toolTipFormatString;
        }

        private string DrawAreaSpecificToolTips(string toolTipFormatString)
        {
            // The 'as' cast means a value that is not an object array leaves the format string and
            // the event-args DATA_VALUE unchanged.
            object[] valueArray = highlightPrimitive.Value as object[];
            if (valueArray == null) return toolTipFormatString;
            int startIdx = 0, endIdx = 0;
            string dataValue = "";

            // Slot 0 is the left value and slot 2 the right; a null slot strips its tag, in the
            // same way as the heat map helpers.
            if (valueArray[0] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_LEFT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_LEFT] = valueArray[0];

            if (valueArray[2] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_RIGHT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_RIGHT] = valueArray[2];

            // The middle slot becomes DATA_VALUE.
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = valueArray[1];
            return toolTipFormatString;
        }

        private string DrawArea3DSpecificToolTips(string toolTipFormatString)
        {
            // Only two slots are read: 0 is left and 1 is right, each stripped from the format
            // string when null.
            object[] valueArray = (object[])highlightPrimitive.Value;
            int startIdx = 0, endIdx = 0;
            string dataValue = "";

            if (valueArray[0] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_LEFT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_LEFT] = valueArray[0];

            if (valueArray[1] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_RIGHT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_RIGHT] = valueArray[1];
            // DATA_VALUE takes the left value, slot 0, even when it is null.
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = valueArray[0];
            return toolTipFormatString;
        }

        private string DrawHeatMapSpecificToolTips(string toolTipFormatString)
        {
            // Slots 0 to 3 are the top-left, top-right, bottom-left and bottom-right values; null
            // slots strip their tag, others go to Environment.
            object[] valueArray = (object[])highlightPrimitive.Value;
            int startIdx = 0, endIdx = 0;
            string dataValue = "";

            if (valueArray[0] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_TOPLEFT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_TOPLEFT] = valueArray[0];

            if (valueArray[1] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_TOPRIGHT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_TOPRIGHT] = valueArray[1];

            if (valueArray[2] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_BOTTOMLEFT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_BOTTOMLEFT] = valueArray[2];

            if (valueArray[3] == null)
            {
                startIdx = toolTipFormatString.IndexOf("<DATA_VALUE_BOTTOMRIGHT");
                if (startIdx > -1)
                {
                    endIdx = toolTipFormatString.IndexOf(">", startIdx);
                    dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);
                    toolTipFormatString = toolTipFormatString.Replace(dataValue, "");
                }
            }
            else
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_BOTTOMRIGHT] = valueArray[3];

            // DATA_VALUE takes the top-left value.
            ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = valueArray[0];
            return toolTipFormatString;
        }

        private string DoMultiValueLabellingForPieChartsToolTips(string toolTipFormatString)
        {
            ArrayList othersListVal;

            // Pie and doughnut charts read the 2D PieLayer; any other chart type is cast to
            // Pie3DLayer, so the method suits only these three chart types.
            if (Core.ChartType == ChartType.PieChart || Core.ChartType == ChartType.DoughnutChart)
            {
                PieLayer layer = (PieLayer)Core.GetChartLayer();
                othersListVal = layer.GetOthersListValue();
            }
            else
            {
                Pie3DLayer layer = (Pie3DLayer)Core.GetChartLayer();
                othersListVal = layer.GetOthersListValue();
            }
            string rowValue = "";
            if (othersListVal != null && othersListVal.Count > 0)
            {
                IEnumerator enumerator = othersListVal.GetEnumerator();

                // The first tag starting with "<DATA_VALUE" is found. It is expanded once per
                // value in the others list, and the results are joined with ", ".
                int startIdx = toolTipFormatString.IndexOf("<DATA_VALUE");
                int endIdx = toolTipFormatString.IndexOf(">", startIdx);
                string dataValue = toolTipFormatString.Substring(startIdx, endIdx - startIdx + 1);

                while (enumerator.MoveNext())
                {
                    // Each element is unboxed as double; replaceKeywords then formats the tag with
                    // that value, so the list 3 and 4.5 yields a row such as "3, 4.5".
                    ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = (double)enumerator.Current;
                    rowValue += (LabelFormatter.replaceKeywords(dataValue) + ", ");
                }
                // Drops the trailing ", " left by the loop; the list is known to be non-empty
                // here.
                rowValue = rowValue.Remove(rowValue.Length - 2, 2);
                // Every occurrence of that exact tag text is replaced. Environment keeps the last
                // list value as DATA_VALUE for the final expansion.
                toolTipFormatString = toolTipFormatString.Replace(dataValue, rowValue);
            }
            return toolTipFormatString;
        }

        /// <summary>
        /// Builds nothing, and leaves tooltiptext empty, when the primitive yields no event args or
        /// the format string is null or empty.
        /// </summary>
        private void DrawTooltip(WinTooltipAppearance tooltipApp)
        {
            ChartDataEventArgs eventArgs = Core.GetChartInfoFromPrimitive(highlightPrimitive);

            if (eventArgs != null && !string.IsNullOrEmpty(tooltipApp.FormatString))
            {
                // Base keys taken from the event args; the item and series labels set here are
                // overwritten below by the swap check.
                ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = eventArgs.RowLabel;
                ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE] = eventArgs.DataValue;
                ChartCore.Environment[DefaultConstants.ENV_DATA_ROW] = eventArgs.DataRow;
                ChartCore.Environment[DefaultConstants.ENV_DATA_COLUMN] = eventArgs.DataColumn;

                // The percent key assumes the highlighted primitive is a Wedge or Wedge3D whenever
                // the chart layer is a pie layer.
                if (Core.GetChartLayer() is PieLayer)
                {
                    ChartCore.Environment[DefaultConstants.ENV_PERCENT_VALUE] = ((Wedge)highlightPrimitive).Percent;
                }
                else if (Core.GetChartLayer() is Pie3DLayer)
                {
                    ChartCore.Environment[DefaultConstants.ENV_PERCENT_VALUE] = ((Wedge3D)highlightPrimitive).Percent;
                }

                ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = eventArgs.RowLabel;

                DataAppearance dataAppearance = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
                // With swapped rows and columns or a pie layer, the row label is the item and the
                // column label the series; otherwise they are the other way round.
                if (dataAppearance.SwapRowsAndColumns || Core.GetChartLayer() is PieLayer || Core.GetChartLayer() is Pie3DLayer)
                {
                    ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = eventArgs.RowLabel;
                    ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = eventArgs.ColumnLabel;
                }
                else
                {
                    ChartCore.Environment[DefaultConstants.ENV_ITEM_LABEL] = eventArgs.ColumnLabel;
                    ChartCore.Environment[DefaultConstants.ENV_SERIES_LABEL] = eventArgs.RowLabel;
                }
                ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Inside; //default to mult line

                //replace the internal strings with their actual counterparts
                string toolTipFormatString = tooltipApp.FormatString;

                # region Special hanling for Scatter charts:
                // The scatter and the pie or doughnut checks stand outside the else-if chain
                // below, which applies at most one further helper.
                if (Core.ChartType == ChartType.ScatterChart)
                {
                    toolTipFormatString = DrawScatterSpecificToolTips(toolTipFormatString);
                }

                if (Core.ChartType == ChartType.PieChart || Core.ChartType == ChartType.DoughnutChart)
                {
                    if (toolTipFormatString.IndexOf("<DATA_VALUE") != -1)
                    {
                        //check if the event is for others and multi value labelling is enabled.
                        if (highlightPrimitive.Row == Core.GetChartLayer().GetData().GetRowCount())
                        {
                            toolTipFormatString = DoMultiValueLabellingForPieChartsToolTips(toolTipFormatString);
                        }
                    }
                }
                #endregion Special hanling for Scatter charts

                // Each helper may overwrite Environment keys and strip tags, so all of them must
                // run before the keyword expansion.
                if (Core.ChartType == ChartType.AreaChart || Core.ChartType == ChartType.StepAreaChart)
                {
                    toolTipFormatString = DrawAreaSpecificToolTips(toolTipFormatString);
                }
                else if (Core.ChartType == ChartType.Area3D)
                {
                    toolTipFormatString = DrawArea3DSpecificToolTips(toolTipFormatString);
                }
                else if (Core.ChartType == ChartType.BubbleChart)
                {
                    toolTipFormatString = DrawBubbleSpecificToolTips(toolTipFormatString);
                }
                else if (Core.ChartType == ChartType.HeatMap)
                {
                    toolTipFormatString = DrawHeatMapSpecificToolTips(toolTipFormatString);
                }
                else if (Core.ChartType == ChartType.HeatMap3D)
                {
                    toolTipFormatString = DrawHeatMap3DSpecificToolTips(toolTipFormatString);
                }
                else if (Core.ChartType == ChartType.Pie3DChart)
                {
                    if (toolTipFormatString.IndexOf("<DATA_VALUE") != -1)//for tooltips
                    {
                        //check if the event is for others and multi value labelling is enabled.
                        if (highlightPrimitive.Row == Core.GetChartLayer().GetData().GetRowCount())
                        {
                            toolTipFormatString = DoMultiValueLabellingForPieChartsToolTips(toolTipFormatString);
                        }
                    }
                }
                else if (Core.ChartType == ChartType.StackedBarChart || Core.ChartType == ChartType.StackedColumnChart)
                {
                    toolTipFormatString = DrawStackSpecificToolTips(toolTipFormatString);
                }
                // Expands the tags using the Environment values set above; the box size is then
                // based on this expanded text.
                string rString = LabelFormatter.replaceKeywords(toolTipFormatString);

                SizeF size = Platform.GetStringSizePixels(rString, tooltipApp.Font);

                // Both sizes are truncated to whole pixels before the padding is added.
                int width = (int)size.Width + buffer;
                int height = (int)size.Height + buffer;

                // The box sits above the recorded point, its bottom edge at mousePoint.Y.
                int px = mousePoint.X;
                int py = mousePoint.Y - height;

                // Shifts left when the box would pass the right edge: with Right 500, px 450 and
                // width 90, px becomes 450 - (541 - 500) = 409, ending at 499. The left edge is
                // not clamped.
                if (px + width > outerBounds.Right)
                {
                    px = px - ((px + width + 1) - outerBounds.Right);
                }

                // TFS Bug# 130829 - The tooltip should not scroll off the top of the chart - 
                if (py < outerBounds.Top)
                    py = outerBounds.Top;

                // The top clamp has already run, so with mouse Y 20 and height 24, py of -4 is
                // lifted to outerBounds.Top and the box may cover the point.
                Rectangle boundsRect = new Rectangle(px, py, width, height);

                //outer border of the tooltip.
                LineStyle lineStyle = new LineStyle();
                lineStyle.DrawStyle = tooltipApp.BorderStyle;
                Box outerBorder = new Box(boundsRect, lineStyle);
                // At zero thickness the stroke takes the back colour, so no border shows; alpha is
                // applied only to the stroke colour, not to the fill.
                if (tooltipApp.BorderThickness == 0)
                {
                    outerBorder.drawColor = Color.FromArgb(tooltipApp.AlphaLevel, tooltipApp.BackColor);
                }
                else
                {
                    outerBorder.drawColor = Color.FromArgb(tooltipApp.AlphaLevel, tooltipApp.BorderColor);
                }
                outerBorder.fillColor = tooltipApp.BackColor;
                outerBorder.PE.StrokeWidth = tooltipApp.BorderThickness;
                adornmentSceneGraph.Add(outerBorder);

                //the text.
                LabelStyle labelStyle = new LabelStyle();
                labelStyle.Font = tooltipApp.Font;
                labelStyle.FontColor = tooltipApp.FontColor;
                labelStyle.VerticalAlign = StringAlignment.Center;
                labelStyle.HorizontalAlign = StringAlignment.Center;
                // The text shares the box rectangle and is centred both ways, so the padding
                // splits evenly around it.
                Text text = new Text(boundsRect, rString, labelStyle);
                adornmentSceneGraph.Add(text);

                // Records the expanded string that was drawn.
                tooltiptext = rString;
            }
        }

        //The Chart will call this method whenever it gets the mouse events.
        protected bool CheckForPrimitiveAtPoint(int x, int y)
        {
            // Order matters: highlightPrimitive and mousePoint are set before DrawTooltip reads
            // them. FillSceneGraph runs first so the tooltip is added after the highlight and
            // after its clip reset.
            Point p = new Point(x, y);
            Primitive pr = Core.GetChartPrimitiveFromPoint(p);
            // Reference equality means staying on the same primitive does no work and returns
            // false; a true return tells the caller the adornments changed.
            if (!object.ReferenceEquals(pr, highlightPrimitive))
            {
                highlightPrimitive = pr;
                mousePoint = p;
                adornmentSceneGraph.Clear();
                tooltiptext = "";
                // On a move to empty space the graph is simply left cleared.
                if (pr != null)
                {
                    WinTooltipAppearance tooltipApp = (WinTooltipAppearance)GetAppearance();
                    FillSceneGraph(tooltipApp, adornmentSceneGraph, pr);
                    DrawTooltip(tooltipApp);
                }
                return true;
            }

            return false;
        }

        public bool IsPrimitiveHighlighted()
        {
            // True while a hit primitive is stored, whether or not a tooltip was built for it.
            return !(highlightPrimitive == null);
        }
    }
}
