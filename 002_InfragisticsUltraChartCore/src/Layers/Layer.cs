using System.Collections;
using System.Drawing;

using Infragistics.UltraChart.Core.ColorModel;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Base of every layer: the chart core and component it belongs to, its bounds, data, path and grid.
	/// </summary>
	public class Layer : ILayer
	{
		protected IChartComponent component;
		protected IChartData data;
		protected IColorModel colorModel;
		protected Rectangle outerBounds = Rectangle.Empty;
		protected bool dataIsValid = true;
		private ChartCore core;
		private bool visible = true;
		private string path = "";
		private string layerID = "";
		private Hashtable grid = new Hashtable();

		public Layer()
		{
		}

		public Layer(IChartComponent component, ChartCore core)
		{
			this.component = component;
			this.core = core;
		}

		/// <summary>
		/// The ChartCore this layer belongs to.
		/// </summary>
		public ChartCore Core
		{
			get { return core; }
		}

		/// <summary>
		/// The ChartCore this layer belongs to (same as Core).
		/// </summary>
		public ChartCore ChartCore
		{
			get { return core; }
			set { core = value; }
		}

		/// <summary>
		/// The chart component that holds the appearances.
		/// </summary>
		public IChartComponent ChartComponent
		{
			get { return component; }
			set { component = value; }
		}

		/// <summary>
		/// The colour model of the layer.
		/// </summary>
		public IColorModel ChartColorModel
		{
			get { return colorModel; }
			set { colorModel = value; }
		}

		/// <summary>
		/// The data of the layer.
		/// </summary>
		public IChartData ChartData
		{
			get { return data; }
			set { SetData(value); }
		}

		/// <summary>
		/// The bounds the layer is given.
		/// </summary>
		public Rectangle OuterBound
		{
			get { return outerBounds; }
			set { SetBounds(value); }
		}

		/// <summary>
		/// The path of the layer, set on its primitives.
		/// </summary>
		public string Path
		{
			get { return path; }
			set { path = value; }
		}

		/// <summary>
		/// The axes of the grid, keyed "X", "Y", "Z".
		/// </summary>
		public Hashtable Grid
		{
			get { return grid; }
			set { grid = value; }
		}

		/// <summary>
		/// Identifies the layer.
		/// </summary>
		public virtual string LayerID
		{
			get { return layerID; }
			set { layerID = value; }
		}

		/// <summary>
		/// Whether the layer is drawn.
		/// </summary>
		public bool Visible
		{
			get { return IsVisible(); }
			set { SetVisible(value); }
		}

		public virtual bool IsVisible()
		{
			return visible;
		}

		public void SetVisible(bool v)
		{
			visible = v;
		}

		public virtual void SetData(IChartData data)
		{
			this.data = data;
		}

		public virtual void SetBounds(Rectangle bounds)
		{
			outerBounds = bounds;
		}

		public void SetBounds(int x, int y, int w, int h)
		{
			SetBounds(new Rectangle(x, y, w, h));
		}

		/// <summary>
		/// The area left to the layers inside this one.
		/// </summary>
		public virtual Rectangle GetInnerBounds()
		{
			return outerBounds;
		}

		public virtual Rectangle GetOuterBounds()
		{
			return outerBounds;
		}

		/// <summary>
		/// Sets dataIsValid: whether the data can be drawn by this layer.
		/// </summary>
		protected virtual void ValidateDataForChart()
		{
			dataIsValid = data != null && data.GetRowCount() > 0 && data.GetColumnCount() > 0;
		}

		public virtual string GetDataInvalidMessage()
		{
			return string.Empty;
		}

		public virtual ChartAppearance GetAppearance()
		{
			return null;
		}

		/// <summary>
		/// Adds the primitives of the layer to the scene.
		/// </summary>
		public virtual void FillSceneGraph(SceneGraph scene)
		{
		}
	}
}
