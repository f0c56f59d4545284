/*
 * Builds the scene for a 3D area chart: each data row becomes a strip of prism shapes, one per
 * pair of adjacent columns, laid along X and set one behind another in depth. FillSceneGraph reads
 * the area appearance, adds two drawing epochs, and maps columns, rows and values through three
 * axes. It fills null cells according to the null-handling setting and asks GetOFF for each
 * segment's vertices and faces. GetOFF closes each segment from its top edge down to the baseline,
 * and splits it where the edge crosses that baseline.
 */
using System;
using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
    /// <summary>
    /// Summary description for Area3DLayer.
    /// </summary>
    public class Area3DLayer : ChartLayer3D
    {
        /// <summary>
        /// Refreshed from the appearance on each FillSceneGraph call; decides whether null cells
        /// are read as they are (DontPlot) or replaced by values from neighbouring columns.
        /// </summary>
        private NullHandling	nullHandler = NullHandling.DontPlot;

        public Area3DLayer(IChartComponent component, ChartCore core) : base(component, core) {}

        public override ChartAppearance GetAppearance()
        {
            return component.GetChartAppearance(ChartAppearanceTypes.Chart3DArea);
        }

        public override string GetDataInvalidMessage()
        {
            return SR.GetString("SR_0");
        }

        public override void FillSceneGraph(SceneGraph scene)
        {
            base.FillSceneGraph(scene);
			
            AreaChartAppearance ca = (AreaChartAppearance)GetAppearance();

            nullHandler = ca.NullHandling;

            // The two epochs are added before any shape, so they come first in the scene, and they
            // share the layer's Path.
            Epoch epoch = Epoch.FaceWiseDrawing();
            Epoch epoch1 = Epoch.GetTypeOf(EpochType.FaceCullingOff);
            epoch.Path = epoch1.Path = Path;
            scene.Add(epoch);
            scene.Add(epoch1);
            
            double dataMinimum = data.GetDataMin();
            double dataMaximum = data.GetDataMax();
		
            int rowCount = data.GetRowCount();
            int columnCount = data.GetColumnCount();

            // The row axis is built from AxisNumber.Y_Axis and volume.y but supplies the z
            // coordinate; the value axis is built from Z_Axis and volume.z and supplies the y
            // coordinate.
            IAdvanceAxis xAxis = InitAdvanceAxis(AxisNumber.X_Axis, columnCount - 1, 0, (int) volume.x, 0);
            IAdvanceAxis zAxis = InitAdvanceAxis(AxisNumber.Y_Axis, rowCount, 0, (int) volume.y, 0);
            IAdvanceAxis yAxis = InitAdvanceAxis(AxisNumber.Z_Axis, dataMaximum, dataMinimum, (int) volume.z, 0);

            // With more than one column the inner loop draws columnCount - 1 segments, each
            // joining column i to column i + 1.
            int xspanner = 0;

            if (columnCount > 1)
                xspanner++;
			
            // The first row uses the alpha of the fill colour at (0,0,0). Each later row lowers it
            // by 100/rowCount (integer division), stopping at 0, unless it is 255; alpha 200 with
            // 4 rows gives 200, 175, 150, 125.
            int opacity = colorModel.getFillColor(0, 0, 0).A;

            double currentY = 0;

            // The baseline is 0 when the data spans zero, otherwise the data edge nearest zero:
            // data from 5 to 20 gives 5, and data from -20 to -5 gives -5.
            if (dataMaximum < 0)
                currentY = dataMaximum;
            else if (dataMinimum > 0)
                currentY = dataMinimum;

            float zeroYplane = (float) yAxis.Map(currentY);
            
            // zwidth is the mapped position of 0.7 row units and is added to curZ as the strip's
            // depth; curZ starts each row's strip at j + 0.15.
            float zwidth = (float) zAxis.Map(.7);

            float cur = 0;

            Object curObj = null;

            for (int j = 0; j < rowCount; j++)
            {
                curObj = data.GetObjectValue(j,0);
				
                // The first column is read directly unless it is null and nulls are not DontPlot;
                // in that case half of the second column's value is used.
                if ((curObj != DBNull.Value) || ((curObj == DBNull.Value) && (nullHandler == NullHandling.DontPlot)))
                    cur = (float) data.GetValue(j, 0);
                else
                    cur = (float) data.GetValue(j, 1) / 2;

                Color topTopFillColor = colorModel.getFillColor(j, 0, 0);
                    
                topTopFillColor = Color.FromArgb(opacity,topTopFillColor.R,topTopFillColor.G,topTopFillColor.B);

                if (opacity != 255) 
                    opacity -= 100/rowCount;

                if (opacity < 0)
                    opacity = 0;
				
                double curZ = zAxis.Map(j + .15);

                // cur carries each segment's right end into the next segment's topLeftY, so a
                // row's segments join into one outline.
                for (int i = 0; i < columnCount - xspanner; i++)
                {
                    float topLeftY = cur;
					
                    curObj = data.GetObjectValue(j, i + 1);

                    // Null replacement for the right end: on the last segment, half of the left
                    // value; otherwise the mean of the left value and the column after it, so 10
                    // and 30 give 20.
                    if ((curObj != DBNull.Value) || ((curObj == DBNull.Value) && (nullHandler == NullHandling.DontPlot)))
                        cur = (float) data.GetValue(j, i + 1);
                    else if (data.GetColumnCount() - 2 == i)
                        cur = topLeftY / 2;
                    else
                        cur = (topLeftY + (float) data.GetValue(j, i + 2)) / 2;

                    // The colour is chosen using the segment's raw left value and goes to GetOFF
                    // as the outline colour.
                    Color frontFillColor = colorModel.getOutlineColor(j, i, topLeftY);

                    Vector3D p0 = new Vector3D((float) xAxis.Map(i)    , (float) yAxis.Map(topLeftY), (float) curZ);
                    Vector3D p1 = new Vector3D((float) xAxis.Map(i + 1), (float) yAxis.Map(cur )    , (float) curZ);

                    IFGOFF shape;
                    
                    // Type 0 adds a left end face and type 2 a right end face; with only two
                    // columns the single segment gets type 0 and no right face.
                    if (i == 0)                        
                        shape = GetOFF(p0, p1, zwidth, zeroYplane, 0, topTopFillColor, frontFillColor, scene);
                    else if (i == columnCount - 2)                      
                        shape = GetOFF(p0, p1, zwidth, zeroYplane, 2, topTopFillColor, frontFillColor, scene);
                    else                          
                        shape = GetOFF(p0, p1, zwidth, zeroYplane, 1, topTopFillColor, frontFillColor, scene);

                    shape.Column = i;
                    shape.Row = j;
                    // Value keeps the raw data pair, not the mapped coordinates.
                    shape.Value = new Object[2]{topLeftY, cur};
                    shape.Caps = PCaps.LeftCap | PCaps.RightCap | PCaps.BottomCap;
                    shape.Chart = ChartType.AreaChart;
                    shape.Path = Path;
                    shape.Layer = this;
                    
                    scene.Add(shape);
                }
            }
        }

        /// <summary>
        /// Returns ten vertices: the top edge at front and back depth (0–3), the same points
        /// dropped to zeroY (4–7), and two points on zeroY (8, 9) whose x is set only when the edge
        /// crosses the baseline. type selects the face set through chooser.
        /// </summary>
        private IFGOFF GetOFF(Vector3D v1, Vector3D v2, float zwidth, float zeroY, int type, Color fillColor, Color outlineColor, SceneGraph scene)
        {
            IFGOFF shape = new IFGOFF();

            shape.vert = new float[] {	v1.x, v1.y, v1.z,	// XYZ of first vertex.
                                        v2.x, v2.y, v2.z,	//       second vertex.
                                        v1.x, v1.y, v1.z + zwidth,	//       third vertex.
                                        v2.x, v2.y, v2.z + zwidth,
                                        //zero                       
                                        v1.x, zeroY, v1.z,	// XYZ of first vertex.
                                        v2.x, zeroY, v2.z,	//       second vertex.
                                        v1.x, zeroY, v1.z + zwidth,	//       third vertex.
                                        v2.x, zeroY, v2.z + zwidth,
                                        0, zeroY, v1.z,
                                        0, zeroY, v2.z + zwidth };

            shape.nverts = shape.vert.Length / 3;
						
            // On a strict crossing of zeroY, vertices 8 and 9 move to the crossing x found by
            // linear interpolation, and type shifts by 3 to the split sets; v1 = (0,10), v2 =
            // (10,-10) and zeroY = 0 give x = 5.
            if (((v1.y > zeroY) && (v2.y < zeroY)) || ((v1.y < zeroY) && (v2.y > zeroY)))
            {
                shape.vert[24] = shape.vert[27] = ((zeroY - v1.y) * (v2.x - v1.x)) / (v2.y - v1.y) + v1.x;
                type += 3;
            }

            // Faces 0–5 close the unsplit box; faces 6–13 are walls and triangular stubs that meet
            // at the crossing points. These arrays are built anew on each call, so the reversals
            // below affect only this shape.
            int[][] faces =		
                new int [][] {
                                 new int[] {0,2,3,1},			// front
                                 new int[] {4,5,7,6},			// back face
                                 new int[] {0,1,5,4},			// bottom face 
                                 new int[] {2,6,7,3},			// top face	
                                 new int[] {0,4,6,2},			// left face
                                 new int[] {1,3,7,5},			// right face								
                                 new int[] {0,2,9,8},			// first wall		6
                                 new int[] {8,1,3,9},			//				7
                                 new int[] {4,8,9,6},			//				8	
                                 new int[] {8,9,7,5},			//	second wall		9
                                 new int[] {0,8,4},			//	stub left		10
                                 new int[] {8,5,1},			//	stub right		11
                                 new int[] {2,6,9},			//	stub left		12
                                 new int[] {9,3,7}			//	stub right		13
                             };

            // Rows 0–2 are unsplit and rows 3–5 split; within each group, a first segment adds
            // face 4, a middle one adds nothing and a last one adds face 5.
            int[][] chooser = 
                new int[][] {
                                new int[] {0,1,2,3,4},
                                new int[] {0,1,2,3},
                                new int[] {0,1,2,3,5},
                                new int[] {6,7,8,9,10,11,12,13,4},
                                new int[] {6,7,8,9,10,11,12,13},
                                new int[] {6,7,8,9,10,11,12,13,5}
                            };

            shape.nfaces = chooser[type].Length;
            shape.face = new Face[shape.nfaces];
			
            for (int j = 0; j < shape.nfaces; j++)
            {
                int index = chooser[type][j];
				
                // Box faces get reversed winding when the whole edge lies below the baseline, and
                // split faces when the edge rises from below to above it.
                if (index <= 5 && ((v1.y < zeroY) && (v2.y < zeroY)))
                    Array.Reverse(faces[index]);
				
                if (index > 5 && ((v1.y < zeroY) && (v2.y > zeroY)))
                    Array.Reverse(faces[index]);
				
                shape.face[j] = new Face(faces[index], fillColor, outlineColor);												
            }
            
            return shape;
        }
    }
}
