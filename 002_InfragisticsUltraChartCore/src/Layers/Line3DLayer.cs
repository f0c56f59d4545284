/*
 * Draws a 3D line chart as one ribbon per data row. Each pair of neighboring columns becomes a
 * solid segment whose two ends sit at the two values' heights and whose depth spans from the row's
 * position to the next row's. FillSceneGraph sets up the X, Y and Z grid axes from the data's
 * shape and range, bridges missing values according to the line appearance's null handling, and
 * clamps segments that reach past the depth window. DrawTopHorzPlain then builds each segment as
 * an eight-vertex, six-face box.
 */
using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;

namespace Infragistics.UltraChart.Core.Layers
{
	public class Line3DLayer : ChartLayer3D
	{

		/// <summary>
		/// This is overwritten from the appearance at the start of each FillSceneGraph. Zero makes
		/// DBNull cells read through GetValue like any other cell.
		/// </summary>
		private NullHandling nullHandler = NullHandling.Zero;

		public Line3DLayer( IChartComponent component, ChartCore core ) : base ( component, core )
		{
		}

		/// <summary>
		/// Override in a derived class to return the proper appearance.
		/// </summary>
		public override ChartAppearance GetAppearance( )
		{
			return this.component.GetChartAppearance( ChartAppearanceTypes.Line );
		}


		/// <summary>
		/// Override in a derived class to return the proper message if data isn't valid.
		/// </summary>
		public override string GetDataInvalidMessage( )
		{
			return SR.GetString( "SR_5" );
		}
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			// the ribbons' faces are drawn together, farthest first
			Epoch epoch = Epoch.FaceWiseDrawing();
			epoch.Path = Path;
			scene.Add(epoch);

			LineChartAppearance appearance = (LineChartAppearance)GetAppearance( );
			this.nullHandler = appearance.NullHandling;

			double dataMin = this.data.GetDataMin();
			double dataMax = this.data.GetDataMax();

			int rows = this.data.GetRowCount();
			int cols = this.data.GetColumnCount();

			// With more than one column the loop draws columns - 1 segments, one per neighboring
			// pair. A single column still gets one segment, and DrawTopHorzPlain is then given 2
			// as the column count.
			int colFactorización = 0;
			if ( this.data.GetColumnCount() > 1)
				colFactorización += 1;

			//Create vector3d grid for each coordinate
			IAdvanceAxis xAxis = (IAdvanceAxis) this.Grid[ "X" ];
			// Locals are named for the Vector3D coordinate they fill: zAxis (grid "Y") places rows
			// in depth, and yAxis (grid "Z") places values in height.
			IAdvanceAxis zAxis = (IAdvanceAxis) this.Grid[ "Y" ];
			IAdvanceAxis yAxis = (IAdvanceAxis) this.Grid[ "Z" ];
        
			xAxis.MapMinimum = 0;
			xAxis.MapMaximum = this.volume.x;

			zAxis.MapMinimum = 0;
			zAxis.MapMaximum = this.volume.y;

			yAxis.MapMinimum = 0;
			yAxis.MapMaximum = this.volume.z;

			xAxis.Minimum = 0;
			xAxis.Maximum = this.data.GetColumnCount() - 1;

			zAxis.Minimum = 0;
			// The row maximum is the row count rather than count - 1, so row r spans r to r + 1
			// and the last row still has depth.
			zAxis.Maximum = this.data.GetRowCount();

			yAxis.Maximum = this.data.GetDataMax( );
			yAxis.Minimum = this.data.GetDataMin( );
            

			Vector3D minWindow = new Vector3D();
			Vector3D maxWindow = new Vector3D();

			// Window bounds are mapped and rounded the same way as the segment points, so the
			// comparisons below use the same units.
			minWindow.x = (float)Math.Round(xAxis.Map(xAxis.WindowMinimum));
			minWindow.z = (float)Math.Round(zAxis.Map(zAxis.WindowMinimum));
			minWindow.y = (float)Math.Round(yAxis.Map(yAxis.WindowMinimum));

			maxWindow.x = (float)Math.Round(xAxis.Map(xAxis.WindowMaximum));
			maxWindow.z = (float)Math.Round(zAxis.Map(zAxis.WindowMaximum));
			maxWindow.y = (float)Math.Round(yAxis.Map(yAxis.WindowMaximum));

			float val = 0;
			Object valStart = null;

			for (int row = 0; row < rows; row++)
			{
				// Each ribbon takes one fill color keyed by its row; only the outline color
				// changes per segment.
				Color color = this.colorModel.getFillColor(row,0,0);
				
				valStart = this.data.GetObjectValue( row,0 );
				// A present first value, or any value under Zero handling, is used as is;
				// otherwise the series starts at half of the second column's value.
				if (valStart != DBNull.Value || (valStart == DBNull.Value && this.nullHandler == NullHandling.Zero))
				{
					val = (float)this.data.GetValue(row,0);
				}
				else
				{
					val = (float)this.data.GetValue(row,1) / 2;
				}				

				for (int col = 0; col < cols - colFactorización; col++)
				{
					float start = (float)val;

					// A missing next value is bridged as the mean of the current value and the one
					// after it, or as half the current value on the last segment. Example: 4,
					// DBNull, 8 under DontPlot gives segments 4 to 6 and 6 to 8.
					valStart = this.data.GetObjectValue(row,col + 1);
					if (valStart != DBNull.Value || (valStart == DBNull.Value && this.nullHandler == NullHandling.Zero))
					{
						val = (float)this.data.GetValue(row,col+1);
					}
					else
					{
						if (this.data.GetColumnCount()-2 == col)
						{
							val = start / 2;
						}
						else
						{
							val = (start + (float)this.data.GetValue(row,col+2)) / 2;
						}
					}

					Vector3D p1 = new Vector3D();
					Vector3D p2 = new Vector3D();

					// p1 is the segment's start corner and p2 its far corner: x spans the two
					// columns, y the two values, and z the row's depth band.
					p1.x = (float)Math.Round( xAxis.Map(col) );
					p1.z = (float)Math.Round( zAxis.Map(row) );
					p1.y = (float)Math.Round( yAxis.Map(start) );

					p2.x = (float)Math.Round( xAxis.Map(col+1) );
					p2.z = (float)Math.Round( zAxis.Map(row+1) );
					p2.y = (float)Math.Round( yAxis.Map(val) );

					Color borderColor = this.colorModel.getOutlineColor(row,col,start);
					
					// Only depth selects the direct path. A segment past the depth window has its
					// corners clamped to the window on all three axes and is dropped if its depth
					// collapses to zero.
					if (p1.z >= minWindow.z && p2.z <= maxWindow.z)
					{
						this.DrawTopHorzPlain( dataMin, dataMax, rows, 
							cols == 1 ? 2 : cols, start, val, 
							row, col, 0.6f, scene, color, borderColor,p1,p2 );
					}
					else
					{
						p1.x = p1.x < minWindow.x ? minWindow.x : p1.x;
						p1.z = p1.z < minWindow.z ? minWindow.z : p1.z;
						p1.y = p1.y < minWindow.y ? minWindow.y : p1.y;
						p2.x = p2.x > maxWindow.x ? maxWindow.x : p2.x;
						p2.z = p2.z > maxWindow.z ? maxWindow.z : p2.z;
						p2.y = p2.y > maxWindow.y ? maxWindow.y : p2.y;

						if (p1.z != p2.z)
						{
							this.DrawTopHorzPlain( dataMin, dataMax, rows, 
								cols == 1 ? 2 : cols, start, val, 
								row, col, 0.6f, scene, color, borderColor,p1,p2 );
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds one flat quad from data coordinates through Axis.dataToDoubleLinear. x comes from
		/// the column over 0 to columnCount - 1 onto volume.x, height from the value over dataMin
		/// to dataMax onto volume.y, and depth from row to row + gap over 0 to rowCount onto
		/// volume.z. The face order 0, 1, 3, 2 walks around its edge.
		/// </summary>
		private void DrawTopHorzPlain1( double dataMin, double dataMax, int rowCount, int columnCount, float
			val, float valnext, int row, int column, float gap, SceneGraph scene, Color fillColor, Color outlineColor )
		{
			IFGOFF o = new IFGOFF();
			o.nverts = 4;
			o.nfaces = 1;
			o.nedges = 4;
			o.vert = new float[ o.nverts*3 ];
			o.face = new Face[ o.nfaces ];

			o.vert[ 3] = (float)Axis.dataToDoubleLinear( 0, columnCount - 1, 0, this.volume.x, column );
			o.vert[ 4] = (float)Axis.dataToDoubleLinear( dataMin, dataMax, 0, this.volume.y, val );
			o.vert[ 5] = (float)Axis.dataToDoubleLinear( 0, rowCount, 0, this.volume.z, row + gap );

			o.vert[ 0] = (float)Axis.dataToDoubleLinear( 0, columnCount - 1, 0, this.volume.x, column );
			o.vert[ 1] = (float)Axis.dataToDoubleLinear( dataMin, dataMax, 0, this.volume.y, val );
			o.vert[ 2] = (float)Axis.dataToDoubleLinear( 0, rowCount, 0, this.volume.z, row );

			o.vert[ 6] = (float)Axis.dataToDoubleLinear( 0, columnCount - 1, 0, this.volume.x, column + 1 );
			o.vert[ 7] = (float)Axis.dataToDoubleLinear( dataMin, dataMax, 0, this.volume.y, valnext );
			o.vert[ 8] = (float)Axis.dataToDoubleLinear( 0, rowCount, 0, this.volume.z, row );

			o.vert[ 9] = (float)Axis.dataToDoubleLinear( 0, columnCount - 1, 0, this.volume.x, column + 1 );
			o.vert[ 10] = (float)Axis.dataToDoubleLinear( dataMin, dataMax, 0, this.volume.y, valnext );
			o.vert[ 11] = (float)Axis.dataToDoubleLinear( 0, rowCount, 0, this.volume.z, row + gap );

			int [] temp = new int[]{ 0, 1, 3, 2};
			o.face[0] = new Face(temp, fillColor, outlineColor );

			o.Column = column;
			o.Row = row;
			o.Value = val;
			o.Caps = PCaps.None;
			o.Path = Path;
			o.Chart = Infragistics.UltraChart.Shared.Styles.ChartType.Line3D;
			o.Layer = this;

			scene.Add( o );
		}

		/// <summary>
		/// Builds a box from p1 and p2. Vertices 0 to 3 are (p1.x, p1.y) at depths p2.z and p1.z,
		/// then (p2.x, p2.y) at depths p1.z and p2.z. Vertices 4 to 7 repeat them raised by 5 on y,
		/// which gives the ribbon its thickness, while the slope follows the value change across
		/// the segment.
		/// </summary>
		private void DrawTopHorzPlain( double dataMin, double dataMax, 
			int rowCount, int columnCount, float val, float valnext, int row, int column,
			float gap, SceneGraph scene, Color fillColor, Color outlineColor, Vector3D p1, Vector3D p2)
		{
			IFGOFF o = new IFGOFF();
			o.nverts = 8;
			o.nfaces = 6;
			o.face = new Face[ o.nfaces ];
			float[] corners = new float[] { p1.x, p1.y, p2.z, p1.x, p1.y, p1.z, p2.x, p2.y, p1.z, p2.x, p2.y, p2.z};
			o.vert = new float[ 24 ];
			Array.Copy( corners, o.vert, 12 );
			for (int i = 0 ; i < 12; ++i)
			{
				o.vert[12 + i] = o.vert[i];

				// Indices 1, 4, 7 and 10 are the y components of the four copied corners.
				switch( i )
				{
					case 1:
					case 4:
					case 7:
					case 10:
						o.vert[12 + i] = o.vert[i] + 5;
						break;
				}
			}

			// Top and sides and on one side back
			o.face[0] = new Face(new int[]{ 0, 1,2,3}, fillColor, outlineColor );
			o.face[1] = new Face(new int[]{ 7,6,5,4 }, fillColor, outlineColor );
			// End faces 4 (at p2.x) and 5 (at p1.x) get a transparent outline unless column is 0
			// or columnCount - 1, so joints between segments show no edge line.
			if( column != 0 && column != columnCount - 1 )
			{
				o.face[4] = new Face(new int[]{ 2,6,7,3}, fillColor, Color.Transparent );
				o.face[5] = new Face(new int[]{ 4,5,1,0}, fillColor, Color.Transparent );
			}
			else
			{
				o.face[4] = new Face(new int[]{ 2,6,7,3}, fillColor, outlineColor );
				o.face[5] = new Face(new int[]{ 4,5,1,0}, fillColor, outlineColor );
			}
			// Faces 2 and 3 are the long sides at depths p1.z and p2.z.
			o.face[2] = new Face(new int[]{ 5,6,2,1 }, fillColor, outlineColor );
			o.face[3] = new Face(new int[]{ 3,7,4,0 }, fillColor, outlineColor );

			o.Column = column;
			o.Row = row;
			o.Value = val;
			o.Caps = PCaps.None;
			o.Path = Path;
			o.Chart = Infragistics.UltraChart.Shared.Styles.ChartType.Line3D;
			o.Layer = this;

			scene.Add( o );
		}
	} // End: Class Line3DLayer
} // End: Namespace
