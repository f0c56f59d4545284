using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// The chart control: holds the appearances, lets ChartCore fill its scene graph from them and
	/// the data, draws the scene with the GDI+ renderer and raises the chart's mouse events.
	/// </summary>
	public class UltraChart : Control, IChartComponent
	{
		#region Private Members

		/// <summary>
		/// Keyed by ChartAppearanceTypes; aliases have the same value, so e.g. X_Axis and
		/// Chart3DXAxis find the object stored under AxisX.
		/// </summary>
		private Hashtable appearances = new Hashtable();
		private ChartCore core;
		private GDIPlusRenderer renderer = new GDIPlusRenderer();
		private GDIPlusRenderer adornmentRenderer = new GDIPlusRenderer();
		private GDIPlusRenderer tooltipRenderer = new GDIPlusRenderer();
		private TooltipLayer tooltipLayer;
		private Point tooltipLocation;
		private bool showAdornment;
		private bool showTooltip;
		private string[] userLayerIndex;
		private bool dataValid = true;
		private string dataValidityMessage;
		private ChartDataEventArgs itemOver;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// A column chart that shows the "data bind not called" message until DataBind is called.
		/// </summary>
		public UltraChart()
		{
			// All painting happens in OnPaint into a double buffer; ResizeRedraw repaints the
			// whole control on every resize.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);

			// ChartCore reads the appearances while it is built.
			this.Add(new DataAppearance(this), ChartAppearanceTypes.Data);
			this.Add(new ColorAppearance(this), ChartAppearanceTypes.Color);
			// Y2 has its own key, while the aliases of X, Y and Z map onto AxisX, AxisY and AxisZ.
			this.Add(new AxisAppearance(this, AxisNumber.X_Axis), ChartAppearanceTypes.AxisX);
			this.Add(new AxisAppearance(this, AxisNumber.Y_Axis), ChartAppearanceTypes.AxisY);
			this.Add(new AxisAppearance(this, AxisNumber.Z_Axis), ChartAppearanceTypes.AxisZ);
			this.Add(new AxisAppearance(this, AxisNumber.Y2_Axis), ChartAppearanceTypes.Y2_Axis);
			this.Add(new LegendAppearance(this), ChartAppearanceTypes.Legend);
			this.Add(new WinTooltipAppearance(this), ChartAppearanceTypes.Tooltip);
			this.Add(new StackAppearance(this), ChartAppearanceTypes.Stack);
			this.Add(new BorderAppearance(this), ChartAppearanceTypes.CHART_BORDER);
			this.Add(new ColumnChartAppearance(this), ChartAppearanceTypes.Column);
			this.Add(new BarChartAppearance(this), ChartAppearanceTypes.BAR_CHART);
			this.Add(new LineChartAppearance(this), ChartAppearanceTypes.Line);
			this.Add(new AreaChartAppearance(this), ChartAppearanceTypes.Area);
			this.Add(new PieChartAppearance(this), ChartAppearanceTypes.PieChart);
			this.Add(new DoughnutChartAppearance(this), ChartAppearanceTypes.DoughnutChart);
			this.Add(new RadarChartAppearance(this), ChartAppearanceTypes.Radar);
			this.Add(new ScatterChartAppearance(this), ChartAppearanceTypes.Scatter);
			this.Add(new BubbleChartAppearance(this), ChartAppearanceTypes.Bubble);
			this.Add(new CandleChartAppearance(this), ChartAppearanceTypes.Candle);
			this.Add(new HeatMapChartAppearance(this), ChartAppearanceTypes.Heatmap);
			this.Add(new ColumnLineChartAppearance(this), ChartAppearanceTypes.ColumnLine);
			this.Add(new ScatterLineAppearance(this), ChartAppearanceTypes.ScatterLine);

			// The core must exist before the tooltip layer, which is built on it.
			this.core = new ChartCore(this);
			this.tooltipLayer = new TooltipLayer(this, this.core);
			this.core.SetSize(this.Width, this.Height);
			// Assigning BackColor raises OnBackColorChanged when the colour differs, which uses
			// the core, so this must come after the core is created.
			this.BackColor = this.core.GetBorderLayer().GetBackgroundColor();
		}

		private void Add(ChartAppearance appearance, ChartAppearanceTypes type)
		{
			// The indexer replaces an earlier entry of the same key, where Hashtable.Add would
			// throw.
			this.appearances[type] = appearance;
		}

		#endregion Constructor

		#region Events

		/// <summary>
		/// Raised when a data item is clicked.
		/// </summary>
		public event ChartDataClickedEventHandler ChartDataClicked;

		/// <summary>
		/// Raised when the mouse moves onto a data item.
		/// </summary>
		public event DataItemOverEventHandler DataItemOver;

		/// <summary>
		/// Raised when the mouse moves off a data item.
		/// </summary>
		public event DataItemOutEventHandler DataItemOut;

		/// <summary>
		/// Raised when a data item is double-clicked to drill into it.
		/// </summary>
		public event DrillDownEventHandler DrillDown;

		/// <summary>
		/// Raised when the chart's background colour changes.
		/// </summary>
		public new event BackColorChangedEventHandler BackColorChanged;

		/// <summary>
		/// Raised when the chart's background image changes.
		/// </summary>
		public event ChartBackgroundImageChangedEventHandler ChartBackgroundImageChanged;

		#endregion Events

		#region Properties

		/// <summary>
		/// The engine that fills the scene graph; its LayerHash holds the user layers.
		/// </summary>
		public ChartCore ChartCore
		{
			get { return this.core; }
		}

		/// <summary>
		/// The renderer that draws the scene graph.
		/// </summary>
		public GDIPlusRenderer Renderer
		{
			get { return this.renderer; }
		}

		/// <summary>
		/// Gets or sets the chart type.
		/// </summary>
		public ChartType ChartType
		{
			get { return this.core.ChartType; }
			set
			{
				this.core.ChartType = value;
				this.Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Gets or sets the data source: a DataTable, DataView, DataSet, array or list.
		/// </summary>
		public object DataSource
		{
			get { return this.Data.DataSource; }
			set { this.Data.DataSource = value; }
		}

		/// <summary>
		/// Gets or sets the table of a DataSet data source.
		/// </summary>
		public string DataMember
		{
			get { return this.Data.DataMember; }
			set { this.Data.DataMember = value; }
		}

		/// <summary>
		/// Gets or sets the keys of the user layers of ChartCore.LayerHash to draw, in order.
		/// </summary>
		public string[] UserLayerIndex
		{
			get { return this.userLayerIndex; }
			set
			{
				this.userLayerIndex = value;
				this.Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// False when the chart type could not show the data at the last drawing.
		/// </summary>
		public bool IsDataValid
		{
			get { return this.dataValid; }
		}

		/// <summary>
		/// Why the data could not be shown; null when it was valid.
		/// </summary>
		public string DataValidityMessage
		{
			get { return this.dataValidityMessage; }
		}

		/// <summary>
		/// Data source and how it is read.
		/// </summary>
		public DataAppearance Data
		{
			// The cast throws if another type is stored under the key; only the constructor,
			// through Add, fills the table.
			get { return (DataAppearance)this.appearances[ChartAppearanceTypes.Data]; }
		}

		/// <summary>
		/// Colour model.
		/// </summary>
		public ColorAppearance ColorModel
		{
			get { return (ColorAppearance)this.appearances[ChartAppearanceTypes.Color]; }
		}

		/// <summary>
		/// X axis.
		/// </summary>
		public AxisAppearance AxisX
		{
			get { return (AxisAppearance)this.appearances[ChartAppearanceTypes.AxisX]; }
		}

		/// <summary>
		/// Y axis.
		/// </summary>
		public AxisAppearance AxisY
		{
			get { return (AxisAppearance)this.appearances[ChartAppearanceTypes.AxisY]; }
		}

		/// <summary>
		/// Z axis.
		/// </summary>
		public AxisAppearance AxisZ
		{
			get { return (AxisAppearance)this.appearances[ChartAppearanceTypes.AxisZ]; }
		}

		/// <summary>
		/// Secondary Y axis.
		/// </summary>
		public AxisAppearance AxisY2
		{
			get { return (AxisAppearance)this.appearances[ChartAppearanceTypes.Y2_Axis]; }
		}

		/// <summary>
		/// Legend.
		/// </summary>
		public LegendAppearance Legend
		{
			get { return (LegendAppearance)this.appearances[ChartAppearanceTypes.Legend]; }
		}

		/// <summary>
		/// Tooltips and highlighting.
		/// </summary>
		public WinTooltipAppearance Tooltips
		{
			get { return (WinTooltipAppearance)this.appearances[ChartAppearanceTypes.Tooltip]; }
		}

		/// <summary>
		/// Stacking of the stacked chart types.
		/// </summary>
		public StackAppearance Stack
		{
			get { return (StackAppearance)this.appearances[ChartAppearanceTypes.Stack]; }
		}

		/// <summary>
		/// Border of the chart.
		/// </summary>
		public BorderAppearance Border
		{
			get { return (BorderAppearance)this.appearances[ChartAppearanceTypes.CHART_BORDER]; }
		}

		/// <summary>
		/// Column chart.
		/// </summary>
		public ColumnChartAppearance Column
		{
			get { return (ColumnChartAppearance)this.appearances[ChartAppearanceTypes.Column]; }
		}

		/// <summary>
		/// Bar chart.
		/// </summary>
		public BarChartAppearance Bar
		{
			get { return (BarChartAppearance)this.appearances[ChartAppearanceTypes.BAR_CHART]; }
		}

		/// <summary>
		/// Line chart.
		/// </summary>
		public LineChartAppearance Line
		{
			get { return (LineChartAppearance)this.appearances[ChartAppearanceTypes.Line]; }
		}

		/// <summary>
		/// Area chart.
		/// </summary>
		public AreaChartAppearance Area
		{
			get { return (AreaChartAppearance)this.appearances[ChartAppearanceTypes.Area]; }
		}

		/// <summary>
		/// Pie chart.
		/// </summary>
		public PieChartAppearance PieChart
		{
			get { return (PieChartAppearance)this.appearances[ChartAppearanceTypes.PieChart]; }
		}

		/// <summary>
		/// Doughnut chart.
		/// </summary>
		public DoughnutChartAppearance DoughnutChart
		{
			get { return (DoughnutChartAppearance)this.appearances[ChartAppearanceTypes.DoughnutChart]; }
		}

		/// <summary>
		/// Radar chart.
		/// </summary>
		public RadarChartAppearance Radar
		{
			get { return (RadarChartAppearance)this.appearances[ChartAppearanceTypes.Radar]; }
		}

		/// <summary>
		/// Scatter chart.
		/// </summary>
		public ScatterChartAppearance Scatter
		{
			get { return (ScatterChartAppearance)this.appearances[ChartAppearanceTypes.Scatter]; }
		}

		/// <summary>
		/// Bubble chart.
		/// </summary>
		public BubbleChartAppearance Bubble
		{
			get { return (BubbleChartAppearance)this.appearances[ChartAppearanceTypes.Bubble]; }
		}

		/// <summary>
		/// Candle chart.
		/// </summary>
		public CandleChartAppearance Candle
		{
			get { return (CandleChartAppearance)this.appearances[ChartAppearanceTypes.Candle]; }
		}

		/// <summary>
		/// Heat map charts.
		/// </summary>
		public HeatMapChartAppearance HeatMap
		{
			get { return (HeatMapChartAppearance)this.appearances[ChartAppearanceTypes.Heatmap]; }
		}

		/// <summary>
		/// Column-line composite chart.
		/// </summary>
		public ColumnLineChartAppearance ColumnLine
		{
			get { return (ColumnLineChartAppearance)this.appearances[ChartAppearanceTypes.ColumnLine]; }
		}

		/// <summary>
		/// Scatter-line composite chart.
		/// </summary>
		public ScatterLineAppearance ScatterLine
		{
			get { return (ScatterLineAppearance)this.appearances[ChartAppearanceTypes.ScatterLine]; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Binds the chart to DataSource (and DataMember) and redraws it.
		/// </summary>
		public void DataBind()
		{
			// DataBindCalled is set first so the next drawing stops showing the "data bind not
			// called" message, and Dirty makes the data be read again.
			this.Data.SetDataBindCalled(true);
			this.Data.SetDirty(true);
			this.Invalidate(CacheLevel.LayerLevelCache);
		}

		#endregion Methods

		#region IChartComponent

		/// <summary>
		/// The appearance of the given type.
		/// </summary>
		public ChartAppearance GetChartAppearance(ChartAppearanceTypes type)
		{
			return (ChartAppearance)this.appearances[type];
		}

		/// <summary>
		/// Whether the chart is being designed: it then shows demo data.
		/// </summary>
		public bool IsDesignMode()
		{
			return this.DesignMode;
		}

		/// <summary>
		/// Keeps what ChartCore reports about the data.
		/// </summary>
		public void DataValidity(bool valid, string message)
		{
			this.dataValid = valid;
			// The message is kept only for invalid data, so DataValidityMessage is null whenever
			// IsDataValid is true.
			this.dataValidityMessage = valid ? null : message;
		}

		/// <summary>
		/// Marks the chart to be built again and repaints it.
		/// </summary>
		public void Invalidate(CacheLevel level)
		{
			// The core is null until the constructor reaches its creation, so calls made before
			// that only repaint.
			if (this.core != null)
			{
				this.core.Dirty = true;
				// The highlight and tooltip belong to the old scene, so they are hidden until the
				// mouse hits an item again.
				this.showAdornment = false;
				this.showTooltip = false;
			}
			this.Invalidate();
		}

		#endregion IChartComponent

		#region Drawing

		/// <summary>
		/// Builds the scene if it changed and draws it into the renderer's image.
		/// </summary>
		public Image RenderChart()
		{
			// The scene is built on the first paint, when there is no image yet, and after every
			// invalidation.
			if (this.core.Dirty || this.renderer.Image == null)
			{
				// Hands the data, colour model, grid and bounds on to the user layers, and marks the core dirty.
				this.core.Invalidate();
				// Validity is reset before DrawChart so that only this drawing's DataValidity call
				// decides it.
				this.dataValid = true;
				this.dataValidityMessage = null;
				this.core.DrawChart();
				// Only a 3D chart passes its bounds; a 2D chart passes Rectangle.Empty.
				this.renderer.Bounds3D = this.core.Is3D ? this.core.GetChartLayer().GetOuterBounds() : Rectangle.Empty;
				this.renderer.RenderChart(this.core.SceneGraph, this.Width, this.Height);
			}
			return this.renderer.Image;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (this.core != null)
			{
				this.core.SetSize(this.Width, this.Height);
				this.Invalidate(CacheLevel.ImageLevelCache);
			}
		}

		/// <summary>
		/// Not erasing the background avoids flicker; OnPaint clears with BackColor itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// OnPaint draws the whole chart over the back colour.
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(this.BackColor);
			// Drawn in order chart, highlight, tooltip, so the tooltip is always on top.
			e.Graphics.DrawImage(this.RenderChart(), 0, 0);
			if (this.showAdornment)
			{
				e.Graphics.DrawImage(this.adornmentRenderer.Image, 0, 0);
			}
			if (this.showTooltip)
			{
				e.Graphics.DrawImage(this.tooltipRenderer.Image, this.tooltipLocation);
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// Draws the adornment layer's scene (highlight) and the tooltip of the item it holds.
		/// </summary>
		private void UpdateAdornment(Point mouse)
		{
			AdornmentLayer adornment = this.core.GetAdornmentLayer();
			SceneGraph scene = adornment.GetAdornmentSceneGraph();
			// Cleared first so the previous highlight does not stay in the scene.
			scene.Clear();
			Primitive p = adornment.highlightPrimitive;
			// a 3D item is highlighted as the outline that the renderer drew it in (the projection is the renderer's)
			PointF[] hull = p != null && this.core.Is3D ? this.renderer.GetHull(p) : null;
			// In 3D a highlight needs the drawn outline; with no hull the item gets no highlight,
			// though a tooltip can still show.
			this.showAdornment = p != null && (!this.core.Is3D || hull != null);
			this.showTooltip = false;
			if (p != null)
			{
				if (this.showAdornment)
				{
					adornment.FillSceneGraph(this.Tooltips, scene, hull != null ? Outline(hull) : p);
					this.adornmentRenderer.RenderChart(scene, this.Width, this.Height);
				}

				SceneGraph tooltip = new SceneGraph();
				// PointOnMouseOver only highlights the item under the mouse.
				if (this.Tooltips.Display == TooltipDisplay.MouseMove || this.Tooltips.Display == TooltipDisplay.MouseClick)
				{
					this.tooltipLayer.FillSceneGraph(tooltip, p);
				}
				// The tooltip scene stays empty when Display is neither MouseMove nor MouseClick.
				if (tooltip.Count > 0)
				{
					Rectangle bounds = this.tooltipLayer.GetOuterBounds();
					this.tooltipRenderer.RenderChart(tooltip, bounds.Width, bounds.Height);
					// Placed above the cursor and kept inside the left, right and top edges; e.g.
					// mouse (390, 50), control width 400, tooltip 100x80 gives X = min(390, 300) =
					// 300 and Y = max(0, 50 - 80) = 0.
					this.tooltipLocation = new Point(Math.Max(0, Math.Min(mouse.X, this.Width - bounds.Width)), Math.Max(0, mouse.Y - bounds.Height));
					this.showTooltip = true;
				}
			}
			this.Invalidate();
		}

		/// <summary>
		/// A polygon through the points of a drawn outline.
		/// </summary>
		private static Polygon Outline(PointF[] hull)
		{
			DataPoint[] points = new DataPoint[hull.Length];
			for (int i = 0; i < hull.Length; i++)
			{
				// Point.Round takes each vertex to the nearest whole pixel.
				points[i] = new DataPoint(Point.Round(hull[i]));
			}
			return new Polygon(points);
		}

		/// <summary>
		/// Releases the images that the three renderers hold.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// All three renderers hold an image once they have drawn; one that never drew has
				// none.
				foreach (GDIPlusRenderer r in new GDIPlusRenderer[] { this.renderer, this.adornmentRenderer, this.tooltipRenderer })
				{
					if (r.Image != null)
					{
						r.Image.Dispose();
					}
				}
			}
			base.Dispose(disposing);
		}

		#endregion Drawing

		#region Mouse

		/// <summary>
		/// The row, column, value and labels of the data item at a point; null if none.
		/// 3D items, which the scene graph cannot hit-test, are found by the renderer.
		/// </summary>
		public ChartDataEventArgs GetChartInfoAtPoint(Point point)
		{
			// The scene graph is tried first; the renderer is asked only in 3D.
			Primitive p = this.core.GetChartPrimitiveFromPoint(point);
			if (p == null && this.core.Is3D)
			{
				p = this.renderer.PrimitiveAtPoint(point);
			}
			// A primitive with no layer is not a data item.
			if (p == null || p.Layer == null)
			{
				return null;
			}
			return this.core.GetChartInfoFromPrimitive(p);
		}

		/// <summary>
		/// The scene graph cannot hit-test 3D items: the adornment layer is given the item that the renderer finds.
		/// True when that item changed.
		/// </summary>
		private bool Adorn3D(Point point, bool click)
		{
			TooltipDisplay display = this.Tooltips.Display;
			// MouseMove adorns on moves and clicks, MouseClick only on clicks, any other display
			// except Never only on moves.
			if (!this.core.Is3D || display == TooltipDisplay.Never || (display == TooltipDisplay.MouseClick) != click && display != TooltipDisplay.MouseMove)
			{
				return false;
			}
			AdornmentLayer adornment = this.core.GetAdornmentLayer();
			Primitive hit = this.renderer.PrimitiveAtPoint(point);
			// Reference equality: the same item again, or no item again, needs no redraw.
			if (object.ReferenceEquals(hit, adornment.highlightPrimitive))
			{
				return false;
			}
			adornment.highlightPrimitive = hit;
			adornment.mousePoint = point;
			return true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// The 2D adornment layer is asked first; Adorn3D runs only when it reports no change.
			if (this.core.GetAdornmentLayer().OnMouseMove(e.X, e.Y) || this.Adorn3D(e.Location, false))
			{
				this.UpdateAdornment(e.Location);
			}
			ChartDataEventArgs over = this.GetChartInfoAtPoint(e.Location);
			// Items are compared by row and column, so a new args object for the same item raises
			// no event.
			if (!SameItem(over, this.itemOver))
			{
				// DataItemOut for the old item is always raised before DataItemOver for the new
				// one.
				this.OnItemOut();
				this.itemOver = over;
				if (over != null && this.DataItemOver != null)
				{
					this.DataItemOver(this, over);
				}
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.OnItemOut();
		}

		private void OnItemOut()
		{
			ChartDataEventArgs over = this.itemOver;
			// itemOver is cleared before the event, so a second call raises no second DataItemOut
			// for the same item.
			this.itemOver = null;
			if (over != null && this.DataItemOut != null)
			{
				this.DataItemOut(this, over);
			}
		}

		private static bool SameItem(ChartDataEventArgs a, ChartDataEventArgs b)
		{
			// Two nulls count as the same item; one null and one item do not.
			if (a == null || b == null)
			{
				return a == b;
			}
			return a.DataRow == b.DataRow && a.DataColumn == b.DataColumn;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (this.core.GetAdornmentLayer().OnMouseClick(e.X, e.Y) || this.Adorn3D(e.Location, true))
			{
				this.UpdateAdornment(e.Location);
			}
			ChartDataEventArgs clicked = this.GetChartInfoAtPoint(e.Location);
			if (clicked != null && this.ChartDataClicked != null)
			{
				this.ChartDataClicked(this, clicked);
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			// The drill layer answers first; the item at the point is used only when it returns
			// null.
			ChartDataEventArgs drilled = this.core.GetDrillLayer().DrillDown(e.X, e.Y) ?? this.GetChartInfoAtPoint(e.Location);
			if (drilled != null && this.DrillDown != null)
			{
				this.DrillDown(this, drilled);
			}
		}

		#endregion Mouse

		#region Background

		protected override void OnBackColorChanged(EventArgs e)
		{
			// base raises Control.BackColorChanged; the chart's own BackColorChanged event below
			// hides it and is raised as well.
			base.OnBackColorChanged(e);
			// The border layer keeps the background colour the scene is drawn with.
			this.core.GetBorderLayer().SetBackgroundColor(this.BackColor);
			this.Invalidate(CacheLevel.ImageLevelCache);
			if (this.BackColorChanged != null)
			{
				this.BackColorChanged(this, new ChartBackColorChangedEventArgs(this.BackColor));
			}
		}

		protected override void OnBackgroundImageChanged(EventArgs e)
		{
			base.OnBackgroundImageChanged(e);
			this.core.GetBorderLayer().SetBackgroundImage(this.BackgroundImage);
			this.Invalidate(CacheLevel.ImageLevelCache);
			if (this.ChartBackgroundImageChanged != null)
			{
				this.ChartBackgroundImageChanged(this, new ChartBackgroundImageChangedEventArgs(this.BackgroundImage));
			}
		}

		#endregion Background
	}
}
