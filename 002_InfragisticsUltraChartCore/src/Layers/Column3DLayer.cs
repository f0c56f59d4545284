using System;
using System.Drawing;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// 3D column chart: one box a data value, columns along x and rows in depth, values up.
	/// Stacked, the rows of each column are stacked in one box column.
	/// </summary>
	public class Column3DLayer : ChartLayer3D
	{
		/// <summary>
		/// True for bars: the values run along x and the columns up.
		/// </summary>
		protected bool horizontal = false;

		public Column3DLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Column);
		}

		public override string GetDataInvalidMessage()
		{
			return Stacked ? String.Format(SR.GetString("SR_30"), "Column") : SR.GetString("SR_12");
		}

		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();
			if (dataIsValid && Stacked && data.GetDataMin() < 0 && data.GetDataMax() > 0)
			{
				dataIsValid = false;
			}
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			Epoch epoch = Epoch.FaceWiseDrawing();
			Epoch epoch1 = Epoch.GetTypeOf(EpochType.FaceCullingOff);
			epoch.Path = epoch1.Path = Path;
			scene.Add(epoch);
			scene.Add(epoch1);

			int rows = data.GetRowCount();
			int cols = data.GetColumnCount();
			double min = Math.Min(0, data.GetDataMin());
			double max = Math.Max(0, data.GetDataMax());
			if (Stacked)
			{
				for (int col = 0; col < cols; col++)
				{
					double sum = 0;
					for (int row = 0; row < rows; row++)
					{
						sum += data.GetValue(row, col);
					}
					min = Math.Min(min, sum);
					max = Math.Max(max, sum);
				}
			}

			IAdvanceAxis slotAxis = InitAdvanceAxis(AxisNumber.X_Axis, cols, 0, (int)(horizontal ? volume.z : volume.x), 0);
			IAdvanceAxis depthAxis = InitAdvanceAxis(AxisNumber.Y_Axis, Stacked ? 1 : rows, 0, (int)volume.y, 0);
			IAdvanceAxis valueAxis = InitAdvanceAxis(AxisNumber.Z_Axis, max, min, (int)(horizontal ? volume.x : volume.z), 0);

			for (int col = 0; col < cols; col++)
			{
				float s0 = (float)slotAxis.Map(col + .15);
				float s1 = (float)slotAxis.Map(col + .85);
				double stackBase = 0;
				for (int row = 0; row < rows; row++)
				{
					double value = data.GetValue(row, col);
					int depth = Stacked ? 0 : row;
					float d0 = (float)depthAxis.Map(depth + .15);
					float d1 = (float)depthAxis.Map(depth + .85);
					float v0 = (float)valueAxis.Map(stackBase);
					float v1 = (float)valueAxis.Map(stackBase + value);
					if (Stacked)
					{
						stackBase += value;
					}

					IFGOFF box = horizontal ? GetBox(v0, s0, d0, v1, s1, d1) : GetBox(s0, v0, d0, s1, v1, d1);
					Color fill = colorModel.getFillColor(row, col, value);
					Color outline = colorModel.getOutlineColor(row, col, value);
					for (int f = 0; f < box.nfaces; f++)
					{
						box.face[f] = new Face(faces[f], fill, outline);
					}
					box.Row = row;
					box.Column = col;
					box.Value = value;
					box.Caps = PCaps.All;
					box.Chart = Core.ChartType;
					box.Path = Path;
					box.Layer = this;
					scene.Add(box);
				}
			}
		}

		/// <summary>
		/// Vertex k of a box is (x0 or x1, y0 or y1, z0 or z1) as bits 0, 1 and 2 of k are clear or set.
		/// </summary>
		private static readonly int[][] faces = new int[][]
		{
			new int[] { 0, 1, 3, 2 },	// front
			new int[] { 4, 6, 7, 5 },	// back
			new int[] { 0, 4, 5, 1 },	// bottom
			new int[] { 2, 3, 7, 6 },	// top
			new int[] { 0, 2, 6, 4 },	// left
			new int[] { 1, 5, 7, 3 }	// right
		};

		private static IFGOFF GetBox(float x0, float y0, float z0, float x1, float y1, float z1)
		{
			IFGOFF box = new IFGOFF();
			box.nverts = 8;
			box.nfaces = 6;
			box.nedges = 12;
			box.vert = new float[box.nverts * 3];
			for (int k = 0; k < 8; k++)
			{
				box.vert[k * 3] = (k & 1) == 0 ? x0 : x1;
				box.vert[k * 3 + 1] = (k & 2) == 0 ? y0 : y1;
				box.vert[k * 3 + 2] = (k & 4) == 0 ? z0 : z1;
			}
			box.face = new Face[box.nfaces];
			return box;
		}
	}
}
