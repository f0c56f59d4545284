/*
 * Builds a 3D heatmap surface from a grid of data values. FillSceneGraph maps each data cell to a
 * point, with its column on X, its row in depth and its value as height, and gives it a color
 * blended between two color-model colors by where the value falls between the data min and max.
 * Depending on RenderQuality, the grid is either drawn as two-sided quads, one per data cell, or
 * first subdivided by split into a grid about twice as fine and then drawn as smaller quads tagged
 * with their source cell. Before the quads the scene gets a non-smoothed graphics context and a
 * face-culling-off epoch, and after them an anti-aliased context.
 */
using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	public class Heatmap3DLayer : ChartLayer3D
	{
		public Heatmap3DLayer( IChartComponent component, ChartCore core ) : base( component, core )
		{
		}


		/// <summary>
		/// Override in a derived class to return the proper appearance.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			return this.component.GetChartAppearance( ChartAppearanceTypes.Heatmap );
		}


		/// <summary>
		/// Override in a derived class to return the proper message if data isn't valid.
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			return SR.GetString( "SR_4" );
		}

		/// <summary>
		/// Collects the data values at the four corners of the cell whose right column is col, in
		/// the order (row, col), (row+1, col), (row, col-1), (row+1, col-1). row + 1 and col - 1
		/// must be valid data indices.
		/// </summary>
		private Object[] getAllFourPointValues( int row, int col )
		{
			Object[] vals = new Object[ 4 ];
			vals[ 0 ] = this.data.GetValue( row, col );
			vals[ 1 ] = this.data.GetValue( row + 1, col );
			vals[ 2 ] = this.data.GetValue( row, col - 1 );
			vals[ 3 ] = this.data.GetValue( row + 1, col - 1 );
			return vals;
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			HeatMapChartAppearance appearance = (HeatMapChartAppearance)GetAppearance( );
			NullHandling nullHandler = appearance.NullHandling;

			// First draw the graph outline
			GraphicsContext gc = new GraphicsContext( );
			gc.SetRenderingMode(System.Drawing.Drawing2D.SmoothingMode.None);
			Epoch epoch = Epoch.GetTypeOf(EpochType.FaceCullingOff);
			epoch.Path = gc.Path = this.Path;
			scene.Add( gc );
			scene.Add( epoch );

			//Calculate height of chart
			double dataMin = this.data.GetDataMin( );
			double dataMax = this.data.GetDataMax( );

			//graph data
			float value;
			int cols, rows, otherrows, othercols; 
			// cols holds the data row count and rows the data column count; both grids below are
			// indexed [data row, data column].
			cols = this.data.GetRowCount( );  //y axis
			rows = this.data.GetColumnCount( );  //x axis
        
			//set axes
			IAdvanceAxis xAxis = this.InitAdvanceAxis( AxisNumber.X_Axis, rows - 1, 0, (int)this.volume.x, 0 );
			IAdvanceAxis zAxis = this.InitAdvanceAxis( AxisNumber.Y_Axis, cols - 1, 0, (int)this.volume.y, 0 );
			IAdvanceAxis yAxis = this.InitAdvanceAxis( AxisNumber.Z_Axis, dataMax, dataMin, (int)this.volume.z, 0 );

			Color fromColor, toColor;

			// The gradient ends are the color model's first cell at value 0 and its last cell at
			// the data maximum; GetAltitudeColor blends between them.
			fromColor = this.colorModel.getFillColor(0, 0, 0);
			toColor = this.colorModel.getFillColor(cols - 1, rows - 1, this.data.GetDataMax());

			Vector3D[,] pointGrid  = new Vector3D[ cols, rows ];
			Color[,] colorGrid = new Color[ cols, rows ];
			float xVal, zVal;

			for( otherrows = 0; otherrows < cols; otherrows++ )
			{
				// otherrows is an index into the graph
				zVal = (float)zAxis.Map( otherrows );

				for( othercols = 0; othercols < rows; othercols++ ) 
				{
					value = (float)data.GetValue( otherrows, othercols );
					pointGrid[ otherrows, othercols ] = new Vector3D( (float)xAxis.Map( othercols ), (float)yAxis.Map( value ), zVal );
					// Each coordinate is shifted by 0.25 after mapping, moving the whole surface
					// by the same offset.
					pointGrid[ otherrows, othercols ].x += 0.25f;
					pointGrid[ otherrows, othercols ].y += 0.25f;
					pointGrid[ otherrows, othercols ].z += 0.25f;
					
					colorGrid[ otherrows, othercols ] = this.GetAltitudeColor(fromColor, toColor, value);
				}
			}

			int renderer = (int)appearance.RenderQuality;
			// RenderQuality is read as an integer minus one; zero or below draws the data grid
			// directly, anything larger subdivides it first.
			renderer--;
			if (renderer <= 0)
			{
				// render low quality
				this.printMultiplesTrueQuality( nullHandler, pointGrid, colorGrid, cols, rows, scene );
			}
			else
			{
				// render high quality
				int newcols = ((rows - 1) * 2) + 1;
				// A side of n points becomes 2n - 1, one midpoint per gap; for example, 3 data
				// columns give 5 grid columns.
				int newrows = ((cols - 1) * 2) + 1;

				Vector3D[,] newPointGrid  = new Vector3D[ newrows, newcols ];
				Color[,] newColorGrid = new Color[ newrows, newcols ];

				// split the existing vector grid
				split( newPointGrid, pointGrid, cols, rows, newColorGrid, colorGrid );

				// print the multiples
				printMultiples( nullHandler, newPointGrid, newColorGrid, newrows, newcols, scene );
			}

			// A second context switches the path back to anti-aliased drawing once the quads are
			// added.
			gc = new GraphicsContext( );
			gc.SetRenderingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
			gc.Path = this.Path;
			scene.Add( gc );
		}

		/// <summary>
		/// Moves along the straight RGB line from startColor to endColor. diff is the floored
		/// Euclidean distance between them, i is diff scaled by val's place between data min and
		/// max (0 when they are equal), and each channel advances i / diff of its difference in
		/// integer math. Example: black to (255, 0, 0) gives diff 255, and a value halfway gives i
		/// 127 and red 127. Alpha comes from the color model in both branches.
		/// </summary>
		protected Color GetAltitudeColor(Color startColor, Color endColor, double val)
		{
			//if the colors are the same, then there will no colored planes
			if (startColor.Equals(endColor))
			{
				return Color.FromArgb( this.colorModel.GetAlpha(), startColor);
			}

			int r = endColor.R - startColor.R;
			int g = endColor.G - startColor.G;
			int b = endColor.B - startColor.B;

			int diff = (int)Math.Floor( Math.Sqrt( r * r + g * g + b * b ) );

			double ratio = this.data.GetDataMax() == this.data.GetDataMin() ? 0 : (val - this.data.GetDataMin()) / (this.data.GetDataMax() - this.data.GetDataMin());
            int i = (int)(diff * ratio);

			// Min and Max keep values outside the data range within 0 to 255.
			int rv = Math.Min(Math.Max(startColor.R + i * r / diff,0 ), 255);
			int gv = Math.Min(Math.Max(startColor.G + i * g / diff,0 ), 255);
			int bv = Math.Min(Math.Max(startColor.B + i * b / diff,0 ), 255);

			Color pColor = Color.FromArgb(this.colorModel.GetAlpha(), rv, gv, bv); 
        
			return pColor;
		}


		/// <summary>
		/// This function takes two colors and finds the halfway color.
		/// </summary>
		protected Color ScaleColor(Color color1, Color color2)
		{
			// Time to find the red, green, & blue level out of 255
			Color difference = Color.FromArgb(
				color1.A, 
				(color1.R + color2.R) /  2, 
				(color1.G + color2.G) / 2, 
				(color1.B + color2.B) / 2) ;

			// Channels are averaged with integer division, so 255 and 0 give 127; the alpha is
			// color1's alone.
			return difference;
		}

		/// <summary>
		/// Fills newVec and newColorGrid, each (2r - 1) by (2c - 1) for an r by c source, in three
		/// passes whose order matters. First, even rows get source points at even columns and
		/// midpoints between them. Next, odd rows get the midpoint of the rows above and below at
		/// even columns. Last, odd rows at odd columns get the mean of four neighbors that the
		/// first two passes have already set. Colors follow the same averages through ScaleColor,
		/// and copied source colors take the color model's alpha.
		/// </summary>
		public void split( Vector3D[,] newVec, Vector3D[,] existingVector, int oldRowCount, 
			int oldColCount, Color [,] newColorGrid, Color[ , ] colorGrid )
		{

			float x = 0;
			float y = 0;
			float z = 0;
			int newcols = ( ( oldColCount - 1 ) * 2 ) + 1;
			int newrows = ( ( oldRowCount - 1 ) * 2 ) + 1;

			//split rows
			int oldrow = 0;
			int newrow = 0;
			int oldcol;
			int newcol = 0;

			for( newrow = 0; newrow < newrows; newrow += 2 )
			{
				// Each source row is walked right to left in steps of 2; for example, with 5 new
				// columns newcol is 4 (writing 4, 2 and 3) and then 2 (writing 2, 0 and 1). Shared
				// points are written twice with equal values.
				oldcol = oldColCount - 1;
				for( newcol = newcols - 1; newcol > 0; newcol -= 2 )
				{
					newVec[ newrow, newcol ] = 
						new Vector3D( existingVector[ oldrow, oldcol ].x, existingVector[ oldrow, oldcol ].y, 
							existingVector[ oldrow, oldcol ].z );
					newColorGrid[ newrow, newcol ] = Color.FromArgb( 
						this.colorModel.GetAlpha(), 
						colorGrid[ oldrow, oldcol ].R,
						colorGrid[ oldrow, oldcol ].G,
						colorGrid[ oldrow, oldcol ].B );


					newVec[ newrow, newcol - 2 ] = 
						new Vector3D( existingVector[ oldrow, oldcol - 1 ].x, existingVector[ oldrow, oldcol - 1 ].y, 
							existingVector[ oldrow, oldcol - 1 ].z );
					newColorGrid[ newrow, newcol - 2 ] = Color.FromArgb( 
						this.colorModel.GetAlpha(), 
						colorGrid[ oldrow, oldcol - 1 ].R,
						colorGrid[ oldrow, oldcol - 1 ].G ,
						colorGrid[ oldrow, oldcol - 1 ].B );

					x = ( newVec[ newrow, newcol ].x + newVec[ newrow, newcol - 2 ].x ) / 2;
					y = ( newVec[ newrow, newcol ].y + newVec[ newrow, newcol - 2 ].y ) / 2;
					z = ( newVec[ newrow, newcol ].z + newVec[ newrow, newcol - 2 ].z ) / 2;

					newVec[ newrow, newcol - 1 ] = new Vector3D( x, y, z );
					newColorGrid[ newrow, newcol - 1 ] = ScaleColor( newColorGrid[ newrow, newcol ], 
						newColorGrid[ newrow, newcol - 2 ] );
					oldcol--;
				}
				oldrow++;
			}

			oldrow = 0;
			// FIND MIDDLE VALUES
			Vector3D a, b;
			// These are even columns of odd rows, halfway between the even rows the first pass
			// filled.
			for( newrow = 1; newrow < newrows; newrow += 2 )
			{
				for( newcol = newcols - 1; newcol >= 0; newcol -= 2 )
				{
					a = newVec[ newrow - 1, newcol ];
					b = newVec[ newrow + 1, newcol ];
					x = ( a.x + b.x ) / 2;
					y = ( a.y + b.y ) / 2;
					z = ( a.z + b.z ) / 2;
					newVec[ newrow, newcol ] = new Vector3D( x, y, z );
					newColorGrid[ newrow, newcol ] = ScaleColor( newColorGrid[ newrow - 1, newcol ], 
						newColorGrid[ newrow + 1, newcol ] );						

				}
			}

			// newrows is odd, so this visits the same odd rows as the pass above. Here both
			// vertical neighbors come from the first pass and both horizontal neighbors from the
			// second.
			for( newrow = 1; newrow < newrows - 1; newrow += 2 )
			{
				//account for the middle ones
				for( newcol = newcols - 2; newcol > 0; newcol -= 2 )
				{
					//for high quality
					a = newVec[ newrow - 1, newcol ];
					b = newVec[ newrow + 1, newcol ];		
					Vector3D c = newVec[ newrow, newcol - 1 ];
					Vector3D d = newVec[ newrow, newcol + 1 ];
					x = ( a.x + b.x + c.x + d.x ) / 4;
					y = ( a.y + b.y + c.y + d.y ) / 4;
					z = ( a.z + b.z + c.z + d.z ) / 4;
					newVec[ newrow, newcol ] = new Vector3D( x, y, z );
					Color aColor = ScaleColor(newColorGrid[ newrow - 1, newcol ], newColorGrid[ newrow + 1, newcol ]); 
					Color bColor = ScaleColor(newColorGrid[ newrow, newcol- 1 ], newColorGrid[ newrow , newcol + 1]); 
					// The center color is the average of the vertical pair's average and the
					// horizontal pair's average.
					newColorGrid[ newrow, newcol] = ScaleColor(aColor, bColor);
                
				}
			}
		}
        
		/// <summary>
		/// Draws the subdivided grid. Each quad spans points (i, k), (i, k-1), (i+1, k-1) and (i+1,
		/// k) and is colored by colorGrid[i, k]. i / 2 and (k - 1) / 2 give the data cell, so four
		/// small quads share one cell; for example, k 3 and 4 both map to data column 1. The null
		/// check reads the cell's right column at realRow. Under DontPlot a null there skips the
		/// quad, while Zero or any other setting still draws it.
		/// </summary>
		private void printMultiples( NullHandling nullHandler, Vector3D[,] pointGrid, Color[ , ] colorGrid, int rowCount, 
			int colCount, SceneGraph scene )
		{
			int realRow = 0;
			int realCol = 0;
			Object val;
			for( int i = 0; i < rowCount - 1; i++ )
			{
				realRow = i / 2;
				for( int k = colCount - 1; k > 0; k-- )
				{
					val = this.data.GetObjectValue( realRow, (k + 1) / 2 );
					if (val == null)
					{
						switch (nullHandler)
						{
							case NullHandling.Zero:
								// use the default value of zero
								break;
							// continue inside the switch moves on to the next k of the enclosing
							// loop, so no quad is added.
							case NullHandling.DontPlot:
								// don't print anything
								continue;
							default:
								// use the default value of zero
								break;
						}
					}

					realCol = (k - 1) / 2;

					IFGOFF quad = new IFGOFF();
					quad.nverts = 4;
					quad.nfaces = 2;
					quad.nedges = 4;
					quad.vert = new float[ quad.nverts * 3 ];
					quad.face = new Face[ quad.nfaces ];

					quad.vert[ 6 ] = pointGrid[ i + 1, k - 1 ].x;
					quad.vert[ 7 ] = pointGrid[ i + 1, k - 1 ].y;
					quad.vert[ 8 ] = pointGrid[ i + 1, k - 1 ].z;
					quad.vert[ 3 ] = pointGrid[ i, k - 1 ].x;
					quad.vert[ 4 ] = pointGrid[ i, k - 1 ].y;
					quad.vert[ 5 ] = pointGrid[ i, k - 1 ].z;
					quad.vert[ 0 ] = pointGrid[ i, k ].x;
					quad.vert[ 1 ] = pointGrid[ i, k ].y;
					quad.vert[ 2 ] = pointGrid[ i, k ].z;
					quad.vert[ 9 ] = pointGrid[ i + 1, k ].x;
					quad.vert[ 10 ] = pointGrid[ i + 1, k ].y;
					quad.vert[ 11 ] = pointGrid[ i + 1, k ].z;
					// The two faces list the same four vertices in opposite orders, one for each
					// winding.
					quad.face[ 0 ] = new Face(new int[]{ 0, 1,2,3 }, colorGrid[ i, k ], Color.White );
					quad.face[ 1 ] = new Face(new int[]{ 3,2,1,0 }, colorGrid[ i, k ], Color.White );

					quad.Caps = PCaps.None;
					quad.Row = realRow;
					quad.Column = realCol;
					// Value holds the four corner values of the data cell, read with its right
					// column realCol + 1.
					quad.Value = getAllFourPointValues( realRow, realCol + 1 );
					quad.Path = this.Path;
					quad.Chart = Infragistics.UltraChart.Shared.Styles.ChartType.Heatmap3D;
					quad.Layer = this;

					scene.Add( quad );
				}
			}
		}


		/// <summary>
		/// Each quad joins two neighboring rows and two neighboring columns, so fewer than two of
		/// either marks the data invalid.
		/// </summary>
		protected override void ValidateDataForChart( )
		{
			if ( this.data.GetColumnCount( ) < 2 || this.data.GetRowCount( ) < 2 )
			{
				this.dataIsValid = false;
				return;
			}

			this.dataIsValid = true;
		}

		/// <summary>
		/// Uses the same quad layout as printMultiples on the unsplit grid. Each quad is one data
		/// cell, tagged with data row i and left column k - 1, and the null check is made at its
		/// right corner (i, k).
		/// </summary>
		private void printMultiplesTrueQuality( NullHandling nullHandler, Vector3D[,] pointGrid, Color [ , ] colorGrid, 
			int rowCount, int colCount, SceneGraph scene )
		{
			Object val = null;
			for( int i = 0; i < rowCount - 1; i++ )
			{
				for( int k = colCount - 1; k > 0; k-- )
				{
					val = this.data.GetObjectValue( i, k );
					if (val == null)
					{
						switch (nullHandler)
						{
							case NullHandling.Zero:
								// use the default value of zero
								break;
							case NullHandling.DontPlot:
								// don't print anything
								continue;
							default:
								// use the default value of zero
								break;
						}
					}

					IFGOFF quad = new IFGOFF();
					quad.nverts = 4;
					quad.nfaces = 2;
					quad.nedges = 4;
					quad.vert = new float[ quad.nverts * 3 ];
					quad.face = new Face[ quad.nfaces ];

					quad.vert[ 6 ] = pointGrid[ i + 1, k - 1 ].x;
					quad.vert[ 7 ] = pointGrid[ i + 1, k - 1 ].y;
					quad.vert[ 8 ] = pointGrid[ i + 1, k - 1 ].z;
					quad.vert[ 3 ] = pointGrid[ i, k - 1 ].x;
					quad.vert[ 4 ] = pointGrid[ i, k - 1 ].y;
					quad.vert[ 5 ] = pointGrid[ i, k - 1 ].z;
					quad.vert[ 0 ] = pointGrid[ i, k ].x;
					quad.vert[ 1 ] = pointGrid[ i, k ].y;
					quad.vert[ 2 ] = pointGrid[ i, k ].z;
					quad.vert[ 9 ] = pointGrid[ i + 1, k ].x;
					quad.vert[ 10 ] = pointGrid[ i + 1, k ].y;
					quad.vert[ 11 ] = pointGrid[ i + 1, k ].z;
					quad.face[ 0 ] = new Face(new int[]{ 0, 1,2,3 }, colorGrid[ i, k ], Color.White );
					quad.face[ 1 ] = new Face(new int[]{ 3,2,1,0 }, colorGrid[ i, k ], Color.White );

					quad.Caps = PCaps.None;
					quad.Row = i;
					quad.Column = k - 1;
					quad.Chart = Infragistics.UltraChart.Shared.Styles.ChartType.Heatmap3D;
					quad.Value = getAllFourPointValues( i, k );
					quad.Path = this.Path;
					quad.Layer = this;

					scene.Add( quad );
				}
			}
		}
	} // Class: HeatMap3DLayer
} // Namespace
