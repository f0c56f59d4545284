using System.Collections;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Base of the layers that hold a chart's axes: it creates them for the chart type, keeps them in Grid
	/// under "X", "Y", "Z", "X2", "Y2" for the chart layers, gives them their data and draws them.
	/// </summary>
	public abstract class GridLayer : Layer
	{
		/// <summary>
		/// Whether the data is aligned on zero (DataAppearance.ZeroAligned).
		/// </summary>
		public bool zeroAlign;

		/// <summary>
		/// Whether the labels of the horizontal / vertical axes make room for a scroll bar (web scrolling).
		/// </summary>
		public bool mOffsetLabelsX;
		public bool mOffsetLabelsY;

		protected ChartType chartType;
		private IChartData[] optionalData;

		/// <summary>
		/// The Grid keys in drawing order.
		/// </summary>
		protected ArrayList keys = new ArrayList();

		protected GridLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// Creates the axes the chart layers of this chart type read.
		/// </summary>
		public void SetChartType(ChartType t)
		{
			chartType = t;
			Grid.Clear();
			keys.Clear();
			CreateAxes();
			SetAxesData();
			SetBounds(outerBounds);
		}

		protected abstract void CreateAxes();

		/// <summary>
		/// Puts an axis in Grid under key; axes are drawn in the order they are added.
		/// </summary>
		protected void AddAxis(string key, Layer axis)
		{
			Grid[key] = axis;
			keys.Add(key);
		}

		public override void SetData(IChartData data)
		{
			base.SetData(data);
			SetAxesData();
		}

		/// <summary>
		/// The data sets of a composite chart: [0] for the X and Y axes, [1] for X2 and Y2 (null: the chart data).
		/// </summary>
		public void SetOptionalData(IChartData[] d)
		{
			optionalData = d;
			SetAxesData();
		}

		/// <summary>
		/// The data an axis shows.
		/// </summary>
		protected IChartData GetAxisData(string key)
		{
			int set = key.EndsWith("2") ? 1 : 0;
			if (optionalData != null && optionalData.Length > set && optionalData[set] != null)
			{
				return optionalData[set];
			}
			return data;
		}

		private void SetAxesData()
		{
			foreach (string key in keys)
			{
				((Layer)Grid[key]).SetData(GetAxisData(key));
			}
		}

		/// <summary>
		/// Sets scrolling, scaling and range of an axis from its appearance.
		/// </summary>
		protected static void ConfigureRange(IAdvanceAxis axis, AxisAppearance app)
		{
			axis.Scale = app.ScrollScale.Scale;
			axis.Scroll = app.ScrollScale.Scroll;
			axis.RangeType = app.RangeType;
			axis.RangeMin = app.RangeMin;
			axis.RangeMax = app.RangeMax;
			axis.RulerType = app.NumericAxisType;
			axis.LogBase = app.LogBase;
		}

		/// <summary>
		/// Sets the minimum and maximum of an axis, or the custom range of its appearance.
		/// </summary>
		protected static void SetRange(IAdvanceAxis axis, double min, double max)
		{
			if (axis.RangeType == AxisRangeType.Custom)
			{
				min = axis.RangeMin;
				max = axis.RangeMax;
			}
			if (!(max > min))
			{
				max = min + 1;
			}
			axis.Minimum = min;
			axis.Maximum = max;
		}

		/// <summary>
		/// Places an axis and sets it up from its appearance; every axis is placed before any is drawn,
		/// since an axis reads the others while it draws.
		/// </summary>
		protected abstract void PlaceAxis(string key, Layer axis);

		/// <summary>
		/// Sets the range of an axis and draws it.
		/// </summary>
		protected abstract void DrawAxis(string key, Layer axis, SceneGraph scene);

		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			SetAxesData();
			foreach (string key in keys)
			{
				Layer axis = (Layer)Grid[key];
				axis.Path = Path + "." + key;
				PlaceAxis(key, axis);
			}
			foreach (string key in keys)
			{
				DrawAxis(key, (Layer)Grid[key], scene);
			}
		}
	}
}
