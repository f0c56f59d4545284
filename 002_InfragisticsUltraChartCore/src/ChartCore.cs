namespace Infragistics.UltraChart.Core
{
	using System;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Core.Layers;
	using Infragistics.UltraChart.Core.ColorModel;
	using Infragistics.UltraChart.Core.Primitives;
	using System.Collections;
	using Infragistics.UltraChart.Shared.Events;
	using System.Drawing.Drawing2D;
	using System.Drawing;


	/// <summary>
	/// This is the most important class in DataVisualization library. <BR /> 
	/// The internal is chartcore. 
	/// The consumer of this library must \operator\ with this class
	/// This class aggregates all the layer objects.
	/// This class has the public interface which acts as the abstraction between the data visualization library
	/// and the view/presenter which is hosting this to display charts.
	/// </summary>
	public class ChartCore 
	{
		private ChartType chartType;
		private SceneGraph sceneGraph;
		private int componentWidth;
		private int componentHeight;
		internal IChartComponent component;

		private Hashtable labelHash;
		/// <summary>
		/// This holds a hash object for the key{string} local reference to the environment hash and the actual environment hash assigned to it.
		/// Hence a partial override of the environment is possible.
		/// </summary>
		public Hashtable LabelHash
		{
			get
			{
				return labelHash;
			}
			set
			{
				labelHash = value;
				if(labelHash!=null)
				{
					foreach(Object h in labelHash.Keys)
					{
						// Environment is static, so these entries are shared by every ChartCore in
						// the process. Keys not present in the hash keep their earlier values,
						// which allows a partial override. A null hash leaves Environment
						// untouched.
						Environment[h]=labelHash[h];						
					}
				}
			}
		}
		private BorderLayer borderLayer;
		private TitleLayer titleLayer;
		private DrillLayer drillLayer;
		private GridLayer gridLayer;
		private ChartLayer chartLayer;
		private AdornmentLayer adornLayer;
		private IColorModel colorModel;
		private LegendLayer legendLayer;
		private SkinLayer skinLayer;
		private ThreeDGridLayer threeDGridLayer;

		/// <summary>
		/// Holds the enlarged size used by the last DrawChartWeb scroll pass.
		/// </summary>
		public int newWidth;
		public int newHeight;
		public Rectangle GridLayerBounds;
		public Rectangle ScrollGridLayerBounds;
		public Rectangle TitleLayerBounds;
		
		private bool dirty = true;
		private bool defaultNotRequired = false;
		private IChartData data=null;
		private Hashtable layerHashTable = new Hashtable();

		/// <summary>
		/// A public field, so the host can replace the message shown when DataBind was not called.
		/// </summary>
		public string DataBindNotCalledMessage = SR.GetString("SR_18");

		/// <summary>
		/// This constructor is instantiated by the view/presenter which is hosting this DataVisualization library.
		/// </summary>
		public ChartCore(IChartComponent component)
		{
			this.component = component;
			
			// Clearing the static table drops entries set by any other ChartCore, including those
			// copied in through LabelHash.
			Environment.Clear();		
			Environment[DefaultConstants.ENV_TODAY_DATE]=DateTime.Today;			
			Environment[DefaultConstants.ENV_TODAY_DATETIME]=DateTime.Now;
			Environment["CORE_VERSION"]="3.00.5000.24";
			String version_type = "";
			version_type+="RELEASE ";
			version_type+="GAC_ABLE ";
			Environment["CORE_VERSION_TYPE"]=version_type;

			sceneGraph = new SceneGraph();

			// The color model and all layers must exist before ChartType is assigned, since the
			// setter passes data, bounds and paths to them.
			colorModel = new RandomColorModel();
			borderLayer = new BorderLayer(this.component,this);			
			titleLayer  = new TitleLayer(this.component,this);
			adornLayer	= new AdornmentLayer(this.component,this);
			gridLayer	= new TwoDGridLayer(this.component,this);
			threeDGridLayer	= new ThreeDGridLayer(this.component,this);			
			drillLayer	= new DrillLayer(this.component,this);
			skinLayer		= new SkinLayer(this.component,this);

			// Assigning through the property builds the chart and legend layers, which the
			// following calls depend on.
			ChartType			= ChartType.Column;
			gridLayer.SetChartType(ChartType.Column);
			CreateDemoData();

			SetDataIntoLayers(ref this.data);

			// These are static strings, overwritten by every new ChartCore.
			DataConstString.DataExcpText                    = SR.GetString("SR_26");
			DataConstString.DemoColLabel                    = SR.GetString("SR_24");
			DataConstString.DemoRowLabel                    = SR.GetString("SR_25");
		}

		/// <summary>
		/// This property sets the chart type.
		/// </summary>
		public ChartType ChartType
		{
			get
			{
				return chartType;
			}
			set
			{
				// The previous type is read before the field is overwritten. Axis format strings
				// are rewritten only when the type actually changes, so assigning the same type
				// again keeps the user's formats.
				ChartType prevChartType = this.chartType;
				chartType = value;
				bool isDataWithLabelsRequired=false;
				bool gridVisibility = true; 
				AxisAppearance prevAppZ = ((AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisZ));
				AxisAppearance prevAppX = ((AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisX));
				AxisAppearance prevAppY = ((AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisY));

				// Both arrays are cleared so that only combined types fill slot 0 below. The null
				// checks in DrawChart and DrawChartWeb rely on every other type leaving the slots
				// null.
				for(int i=0;i<multipleLayers.Length;i++)
				{	
					multipleLayers[i] = null;
				}
				for(int j=0;j<multipleData.Length;j++)
				{
					multipleData[j] = null;
				}  
				switch(chartType)
				{ 
					case ChartType.Area:
						chartLayer=new AreaLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);
						isDataWithLabelsRequired=true;
						this.Is3D = false;
						break;
					case ChartType.BarChart:
						chartLayer=new BarLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);
						this.Is3D = false;
						break;
					case ChartType.Column:
						chartLayer=new ColumnLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);						
						this.Is3D = false;
						break;
					case ChartType.HeatMap:
						chartLayer=new HeatMapLayer(component,this);
						legendLayer = new IconLegendLayer(component,this);
						this.Is3D = false;
						break;
					case ChartType.Line:
						chartLayer=new LineLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						this.Is3D = false;
						break;
					case ChartType.Pie:
						chartLayer=new PieLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						gridVisibility = false;
						this.Is3D = false;
						break;
					case ChartType.Doughnut:
						chartLayer=new DoughnutLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						gridVisibility = false;
						this.Is3D = false;
						break;
					case ChartType.Spline:
						chartLayer=new SplineLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						gridVisibility = true;
						this.Is3D = false;
						break;
					case ChartType.SplineArea:
						chartLayer=new SplineAreaLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						gridVisibility = true;
						this.Is3D = false;
						break;
					case ChartType.RadarChart:
						chartLayer=new RadarLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						gridVisibility = false;
						this.Is3D = false;
						break;
					case ChartType.BubbleChart:
						chartLayer=new BubbleLayer(component,this);
						legendLayer = new IconLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						this.Is3D = false;
						break;
					case ChartType.ScatterChart:
						chartLayer=new ScatterLayer(component,this);
						legendLayer = new IconLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						this.Is3D = false;
						break;
					case ChartType.Heatmap3D:
						chartLayer=new Heatmap3DLayer(component,this);
						legendLayer = new IconLegendLayer(component,this);	
						this.Is3D = true;
						gridVisibility = true;
						if(prevChartType!=ChartType.Heatmap3D)
						{
							prevAppZ.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppX.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppY.Labels.ItemFormatString="<DATA_VALUE:00.00>";
						}
						break;
					case ChartType.BarChart3D:
						chartLayer=new Bar3DLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						this.Is3D = true;
						gridVisibility = true;
						// For horizontal 3D bars, X carries the values and Y and Z carry item
						// labels, the reverse of the other 3D types.
						if(prevChartType!=ChartType.BarChart3D)
						{	
							prevAppX.Labels.ItemFormatString="<DATA_VALUE:00.00>";
							prevAppZ.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppY.Labels.ItemFormatString="<ITEM_LABEL>";
						}
						break;
					case ChartType.LineChart3D:
						chartLayer=new Line3DLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						this.Is3D = true;
						gridVisibility = true;
						if(prevChartType!=ChartType.LineChart3D)
						{	
							prevAppZ.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppX.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppY.Labels.ItemFormatString="<DATA_VALUE:00.00>";
						}
						break;
					case ChartType.Column3D:
						chartLayer=new Column3DLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						this.Is3D = true;
						gridVisibility = true;
						if(prevChartType!=ChartType.Column3D)
						{	
							prevAppZ.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppX.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppY.Labels.ItemFormatString="<DATA_VALUE:00.00>";
						}
						break;
					case ChartType.Pie3D:
						chartLayer=new Pie3DLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						this.Is3D = true;
						gridVisibility = false;
						break;
					case ChartType.AreaChart3D:
						chartLayer=new Area3DLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						this.Is3D = true;
						gridVisibility = true;
						if(prevChartType!=ChartType.AreaChart3D)
						{	
							prevAppZ.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppX.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppY.Labels.ItemFormatString="<DATA_VALUE:00.00>";
						}
						break;
					case ChartType.Candle1:
						chartLayer	= new CandleLayer(component,this);
						legendLayer = new CandleLegendLayer(component,this);	
						this.Is3D = false;
						break;
					case ChartType.StackBar:
						chartLayer	= new BarLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						chartLayer.Stacked	= true;
						this.Is3D = false;
						break;
					case ChartType.StackColumn:
						chartLayer	= new ColumnLayer(component,this);
						chartLayer.Stacked	= true;
						legendLayer = new DiscreteColorLegendLayer(component,this);
						this.Is3D = false;
						break;
					case ChartType.StackBar3D:
						chartLayer	= new Bar3DLayer(component,this);
						chartLayer.Stacked	= true;
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						this.Is3D = true;
						gridVisibility = true;
						if(prevChartType!=ChartType.StackBar3D)
						{	
							prevAppX.Labels.ItemFormatString="<DATA_VALUE:00.00>";							
							prevAppZ.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppY.Labels.ItemFormatString="<ITEM_LABEL>";
						}
						break;
					case ChartType.StackColumn3D:
						chartLayer	= new Column3DLayer(component,this);
						chartLayer.Stacked	= true;
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						isDataWithLabelsRequired=true;
						this.Is3D = true;
						gridVisibility = true;
						if(prevChartType!=ChartType.StackColumn3D)
						{	
							prevAppZ.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppX.Labels.ItemFormatString="<ITEM_LABEL>";
							prevAppY.Labels.ItemFormatString="<DATA_VALUE:00.00>";
						}
						break;
					case ChartType.ColumnLineChart :
						chartLayer = new ColumnLayer(component,this);
						multipleLayers[0] = new LineLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component,this);	
						this.Is3D = false;
						break;
					case ChartType.ScatterLineChart :
						chartLayer = new ScatterLayer(component,this);
						multipleLayers[0] = new LineLayer(component,this);
						legendLayer = new IconLegendLayer(component,this);	
						this.Is3D = false;
						break;
					// This branch builds no legend layer, so the legend from the previous type, or
					// none on first use, is kept.
					default : 
						chartLayer = new ColumnLayer(component,this);
						this.Is3D = false;
						break;
				}
				// For 2D types the axis formats are reset after the switch. X shows values for
				// bar, scatter, bubble and scatter-line charts, and Y shows item labels for bar
				// and heat map charts. Switching Column to BarChart, for example, gives X
				// "<DATA_VALUE:00.##>" and Y "<ITEM_LABEL>".
				if(!Is3D && prevChartType!=chartType)
				{
					// 2D value axes label values, set axes label items
					bool barX = chartType==ChartType.BarChart || chartType==ChartType.StackBar;
					prevAppX.Labels.ItemFormatString = barX || chartType==ChartType.ScatterChart || chartType==ChartType.BubbleChart || chartType==ChartType.ScatterLineChart ? "<DATA_VALUE:00.##>" : "<ITEM_LABEL>";
					prevAppY.Labels.ItemFormatString = barX || chartType==ChartType.HeatMap ? "<ITEM_LABEL>" : "<DATA_VALUE:00.##>";
				}
				// Only a SimpleColorModel carries the row coloring flag. Types that need labelled
				// data are colored by row.
				if(this.colorModel is SimpleColorModel)
					((SimpleColorModel)this.colorModel).SetColorByRow(isDataWithLabelsRequired);
				// The new type needs demo data of its own shape, so it is rebuilt before being
				// pushed into the new layers. CreateDemoData returns early when a source is bound
				// outside design mode, so real data is not replaced.
				CreateDemoData();
				this.SetDataIntoLayers(ref this.data);
				// Only the grid matching Is3D receives the type and visibility. The other grid
				// keeps its former state.
				if(Is3D)
				{
					this.threeDGridLayer.SetChartType(chartType);			
					this.threeDGridLayer.SetVisible(gridVisibility);
				}
				else
				{
					this.gridLayer.SetChartType(chartType);			
					this.gridLayer.SetVisible(gridVisibility);
				}
				this.chartLayer.SetColorModel(this.colorModel);
				if(this.layerHashTable!=null)
				{
					foreach(Object key in this.layerHashTable.Keys)
					{
						((ILayer)this.layerHashTable[key]).ChartColorModel = this.colorModel;
					}
				}
				if(this.ChartType == ChartType.ColumnLineChart ||
					this.ChartType == ChartType.ScatterLineChart)
				{
					if(this.multipleLayers[0] !=null)
					{
						this.multipleLayers[0].SetColorModel(this.colorModel);
					}
				}
				this.legendLayer.SetColorModel(this.colorModel);
				this.legendLayer.SetChart(this.chartLayer);
				// The new chart and legend layers need bounds, so all layers are resized. Paths
				// are set last because the chart and adornment paths are derived from the grid
				// path chosen by Is3D.
				SetSize(componentWidth,componentHeight);
				SetPathInLayers();
			}
		}
		
		/// <summary>
		/// This method returns the data object containing the data which the chart is using for plotting. Provides a hook to the client.
		/// </summary>
		public IChartData GetCurrentDataRef(){
			// Returns the live data object, which SetupDataModel or a type change may replace.
			return this.data;
		}
		/// <summary>
		/// multipleData slot 0 holds the column or scatter data and slot 1 the line data.
		/// multipleLayers slot 0 holds the line layer of a combined chart.
		/// </summary>
		IChartData[] multipleData = new IChartData[3];
		ChartLayer[] multipleLayers = new ChartLayer[3];		

		/// <summary>
		/// This method returns the data object containing the data which the chart is using for plotting.
		/// </summary>
		/// <returns>
		/// This method returns the data object containing the data which the chart is using for plotting.
		/// </returns>
		public IChartData[] GetCurrentMultipleDataRef()
		{
			// Returns the live array, so later SetupDataModel runs are visible to the caller.
			return this.multipleData;
		}

		public bool Is3D = false;
		public SceneGraph SceneGraph
		{
			get { return sceneGraph; }
		}

		// These are here for the web controls for scrolling to work
		public SceneGraph BaseScene = new SceneGraph();
		public SceneGraph ScrollScene = new SceneGraph();
		/// <summary>
		/// Compared against the Scrolls values cast to int.
		/// </summary>
		public int ScrollType = 0;

		public bool Dirty
		{
			get
			{
				return this.dirty;
			}
			set
			{
				this.dirty = value;
			}
		}
		/// <summary>
		/// This function helps set the data of the Scatter-Line chart in the legend based on the data association property
		/// </summary>		
		private void SetDataIntoLegendForScatterLine(ChartTypeData chartTypeData)
		{
			// The replacement legend is given the title layer's inner bounds, the same rectangle
			// ResizeAllLayers gives the legend, because a new layer starts without bounds. For
			// LineData with no line data set, the legend is left unchanged.
			Rectangle outerBound = this.titleLayer.GetInnerBounds();					
			if(chartTypeData == ChartTypeData.ScatterData || chartTypeData == ChartTypeData.ColumnData)
			{  
				this.legendLayer = new IconLegendLayer(this.component,this);
				this.legendLayer.SetBounds(outerBound);								
				this.legendLayer.SetColorModel(this.colorModel);
				this.legendLayer.SetChart(this.chartLayer);
				this.legendLayer.SetData(this.multipleData[0]!=null ? this.multipleData[0] : this.data);
			}
			else if(this.multipleData!=null && this.multipleData[1]!=null && chartTypeData == ChartTypeData.LineData)
			{
				this.legendLayer = new DiscreteColorLegendLayer(this.component,this);
				this.legendLayer.SetBounds(outerBound);								
				this.legendLayer.SetColorModel(this.colorModel);
				this.legendLayer.SetChart(this.multipleLayers[0]);
				this.legendLayer.SetData(this.multipleData[1]);
			}
			else if(chartTypeData == ChartTypeData.BothDataSets)
			{
				if(this.multipleData!=null && this.multipleData[0]!=null && this.multipleData[1]!=null)
				{
					//show both the ColumnData and LineData by using IconLegendLayer
					this.legendLayer = new IconLegendLayer(this.component,this);					
					this.legendLayer.SetChart(this.chartLayer);
					this.legendLayer.SetData(this.multipleData[0]);
				}
				else if(this.multipleData!=null && this.multipleData[0]!=null)
				{
					//show only scatter data
					this.legendLayer = new DiscreteColorLegendLayer(this.component,this);
					this.legendLayer.SetChart(this.multipleLayers[0]);
					this.legendLayer.SetData(this.data);				
				}
				else
				{
					//show only line data
					this.legendLayer = new IconLegendLayer(this.component,this);
					this.legendLayer.SetChart(this.chartLayer);
					this.legendLayer.SetData(this.data);
				}		
				this.legendLayer.SetBounds(outerBound);													
				this.legendLayer.SetColorModel(this.colorModel);					
			}			
		}

		/// <summary>
		/// This function helps set the data of the Column-Line chart in the legend based on the data association property
		/// </summary>
		/// <param name="chartTypeData"></param>
		private void SetDataIntoLegendForColumnLine(ChartTypeData chartTypeData)
		{				
			// When the selected data set is absent, the legend falls back to the main chart layer
			// and the main data.
			if(this.multipleData!=null && this.multipleData[0]!=null 					
				&& (ChartTypeData.ColumnData == chartTypeData))
			{
				this.legendLayer.SetChart(this.chartLayer);
				this.legendLayer.SetData(this.multipleData[0]);
			}
			else if(this.multipleData!=null && this.multipleData[1]!=null 
				&& (ChartTypeData.LineData == chartTypeData))
			{
				this.legendLayer.SetChart(this.multipleLayers[0]);
				this.legendLayer.SetData(this.multipleData[1]);
			}
			else
			{
				this.legendLayer.SetChart(this.chartLayer);
				this.legendLayer.SetData(this.data);
			}
		}

		/// <summary>
		/// This function sets the data into the legend for both the Column-Line chart and the Scatter-Line chart
		/// </summary>
		/// <param name="chartTypeData">This is the parameter based on which the legend behaviour is decided</param>
		private void setDataIntoLegendForMultipleCharts(ChartTypeData chartTypeData)
		{
			if(this.ChartType == ChartType.ScatterLineChart)
			{
				this.SetDataIntoLegendForScatterLine(chartTypeData);
			}
			else
			{
				this.SetDataIntoLegendForColumnLine(chartTypeData);
			}
		}

		/// <summary>
		/// This method is used to set the the filtered data which is associated with the DataPropery of the ChartCore class, and which contains the
		/// input callers data.
		/// The callers data might be
		/// a) array 
		/// b) dataview
		/// c) reorderable list
		/// etc
		/// The data set over here is the wrapper of the callers data in a uniform manner by the use of the different ADAPTERS.
		/// This is to make the chart the caller's data in a uniform manner.
		/// Then the filtering is applied to this data by the ChartDataFilter class. 
		/// </summary>
		protected void SetDataIntoLayers(ref IChartData data)
		{
			//set data into the scatter layer
			if(ChartType.ColumnLineChart != ChartType && ChartType.ScatterLineChart != ChartType )
			{
				this.chartLayer.SetData(data);
			}
			if(this.layerHashTable!=null)
			{
				foreach(Object key in this.layerHashTable.Keys)
				{
					((ILayer)this.layerHashTable[key]).ChartData = data;
				}	
			}
			ChartTypeData chartTypeData = ((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation;
			if(ChartType.ColumnLineChart == ChartType || ChartType.ScatterLineChart == ChartType)
			{			
				this.setDataIntoLegendForMultipleCharts(chartTypeData);				
			}
			else
			{
				//set data into the legendlayer
				this.legendLayer.SetData(data);				
			}			
			this.colorModel.SetData(data);	
			//set data into the gridlayer
			this.gridLayer.SetData( data );
			// Combined charts also hand the grid both of their data sets. Every other type passes
			// null instead.
			if(ChartType.ColumnLineChart == ChartType || ChartType.ScatterLineChart == ChartType)
			{
				this.gridLayer.SetOptionalData(multipleData);
			}
			else
			{
				this.gridLayer.SetOptionalData(null);
			}
			//set data into the 3d grid layer
			this.threeDGridLayer.SetData( data );
			
			// Adornments belong to the previous data, so they are cleared whenever data is
			// replaced.
			adornLayer.Clear();
		}

		/// <summary>
		/// This method returns the ref. of the ChartLayer object.
		/// </summary>
		public ChartLayer GetChartLayer()
		{
			return this.chartLayer;
		}
		/// <summary>
		/// This method returns the ref. of the TitleLayer object.
		/// </summary>
		public TitleLayer GetTitleLayer()
		{
			return this.titleLayer;
		}
		/// <summary>
		/// This method returns the ref. of the DrillLayer object.
		/// </summary>
		public DrillLayer GetDrillLayer()
		{
			return this.drillLayer;
		}
		/// <summary>
		/// This method returns the ref. of the BorderLayer object.
		/// </summary>
		public BorderLayer GetBorderLayer()
		{
			return this.borderLayer;
		}
		/// <summary>
		/// This method returns the ref. of the GridLayer object.
		/// </summary>
		public ILayer GetGridLayer()
		{
			if(this.Is3D) 
			{ return this.threeDGridLayer; }
			else
			{ return this.gridLayer; }
		
		}
		public ThreeDGridLayer GetGrid3DLayer()
		{
			return this.threeDGridLayer;
		}
		/// <summary>
		/// This method returns the ref. of the legendLayer object. 
		/// If the legend must be shown then use  <seealso cref ="GetLegendLayer().SetVisible(true);">...</seealso>
		/// </summary>
		public LegendLayer GetLegendLayer()
		{
			return this.legendLayer;
		}
		/// <summary>
		/// This method returns the ref. of the adornmentLayer object. 
		/// </summary>
		public AdornmentLayer GetAdornmentLayer()
		{
			return this.adornLayer;
		}
		/// <summary>
		/// This method returns the ref. of the IColorModel object.
		/// </summary>
		public IColorModel GetIColorModel()
		{
			return colorModel;
		}
		/// <summary>
		/// This sets the chart size. 
		/// Note that the actual size which in the user's control must be  (size_of_chart)- ( stroke+shadow). This is still to be implemented here since
		/// we have not yet implemented the stoke feature for the chartwindow 
		/// </summary>
		public void SetSize(int width,int height)
		{
			componentWidth = width;
			componentHeight = height;
			ResizeAllLayers();
		}

		/// <summary>
		/// This method helps to set a unique string id to each layer object so that a deeper level object
		/// can update the particular primitive by finding the association mapping in the scenegraph.
		/// </summary>
		private void SetPathInLayers()
		{
			// The dotted paths mirror the layer nesting. The adornment path repeats ".Chart",
			// giving "Border.Title.Grid.Chart.Chart.Adorn" in 2D. The drill layer starts its own
			// root.
			this.borderLayer.Path	= "Border";
			this.titleLayer.Path	= "Border.Title";
			this.legendLayer.Path	= "Border.Title.Legend";
			this.drillLayer.Path	= "Drill";
			if(this.Is3D)
			{
				this.threeDGridLayer.Path	= "Border.Title.Grid3D";
				this.chartLayer.Path = this.threeDGridLayer.Path + ".Chart";
				this.adornLayer.Path	= this.chartLayer.Path + ".Chart.Adorn";
			}
			else
			{
				this.gridLayer.Path			= "Border.Title.Grid";
				this.chartLayer.Path		= this.gridLayer.Path + ".Chart";
				this.adornLayer.Path		= this.chartLayer.Path + ".Chart.Adorn";
			}			

			
		}

		/// <summary>
		/// This method computes the (width and x) and (height and y) required for each layer. 
		/// This method creates the layers within it by connecting the container-client or parent-child path chain.
		/// </summary>
		public void ResizeAllLayers()
		{
			// Each layer takes the previous layer's inner bounds, so the order border, title,
			// legend, grid, chart defines the nesting. A hidden legend or grid takes no space.
			borderLayer.SetBounds(0, 0, componentWidth, componentHeight);
			Rectangle innerBound	= borderLayer.GetInnerBounds();
				
			titleLayer.SetBounds( innerBound );
			innerBound		= titleLayer.GetInnerBounds();

			if(this.legendLayer.IsVisible())
			{
				legendLayer.SetBounds( innerBound );
				innerBound		= legendLayer.GetInnerBounds();
			}

			if(Is3D)
			{
				if(this.threeDGridLayer.IsVisible())
				{
					threeDGridLayer.SetBounds( innerBound );
					innerBound		= threeDGridLayer.GetInnerBounds();
				}
			}
			else
			{
				if(this.gridLayer.IsVisible())
				{
					gridLayer.SetBounds( innerBound );
					innerBound		= gridLayer.GetInnerBounds();

					// In 2D, legend data is re-assigned on every resize after the grid bounds are
					// set. Combined charts re-select their legend source by DataAssociation.
					ChartTypeData chartTypeData = ((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation;
					if(ChartType.ColumnLineChart == ChartType || ChartType.ScatterLineChart == ChartType)
					{			
						this.setDataIntoLegendForMultipleCharts(chartTypeData);				
					}	
					else
					{
						this.legendLayer.SetData(data);
					}
					
				}
			}
			// The chart, the user layers, the drill layer, the line layer and the adornments all
			// share the final inner rectangle, so their drawing and hit regions line up.
			chartLayer.SetBounds( innerBound );
			if(this.layerHashTable!=null)
			{
				foreach(Object key in this.layerHashTable.Keys)
				{
					((ILayer)this.layerHashTable[key]).OuterBound = innerBound;
				}
			}
			this.drillLayer.SetBounds( innerBound );
			if(this.ChartType == ChartType.ColumnLineChart ||
				this.ChartType == ChartType.ScatterLineChart)
			{
				// For combined charts slot 0 must hold the line layer here. The ChartType setter
				// creates it.
				this.multipleLayers[0].SetBounds(innerBound);
			}
			adornLayer.SetBounds( innerBound );
		}
		/// <summary>
		/// This method creates the data to be shown as a default demo data or sample data. This data is a random data.
		/// </summary>
		protected void CreateDemoData()
		{
			DataAppearance dataApp = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			// Outside design mode with a bound source, demo data is left alone and data keeps
			// whatever SetupDataModel built. In design mode, demo data is always rebuilt.
			if(dataApp.DataSource!=null && !component.IsDesignMode())
			{
				return;
			}
			// Random with a fixed seed yields the same sequence on each call, so the demo chart
			// comes out the same on every rebuild.
			Random rand = new Random(DefaultConstants.D_RandomSeed);//system_seed

			IChartData tempData;
			ChartDemoData tempData1 =null;
			ChartDemoData tempData2 =null;

			switch(chartType)
			{
				case ChartType.StackColumn:
				case ChartType.StackColumn3D:
				case ChartType.StackBar:
				case ChartType.StackBar3D:
					// Random.Next treats its upper bound as exclusive, so this argument falls in
					// 100..499.
					tempData = new ChartDemoData( 3, 4, 1, rand.Next(100,500), false ); //new stack test charts
					break; 
				case ChartType.Area:
				case ChartType.Line:
					tempData = new ChartDemoData( 3, 4, 1, rand.Next(100,500), false );
					break; 
				case ChartType.BarChart:
				case ChartType.Column:
					tempData = new ChartDemoData( 3, 4, 1, rand.Next(100,500), false);
					break; 
				case ChartType.ColumnLineChart:
				case ChartType.ScatterLineChart:
					tempData = new ChartDemoData( 3, 4, 1, rand.Next(100,500), false);
					tempData1 = new ChartDemoData( 3, 4, 1, rand.Next(100,500), false);
					tempData2 = new ChartDemoData( 3, 4, 1, rand.Next(100,500), false);
					break;
				case ChartType.RadarChart:
					tempData = new ChartDemoData( 3, 5, 1, rand.Next(100,500), false); 
					break;
				case ChartType.HeatMap:
				case ChartType.BarChart3D:
				case ChartType.Column3D:
				case ChartType.AreaChart3D:
				case ChartType.LineChart3D:
				case ChartType.Heatmap3D:
				{
					try
					{	int numRows = rand.Next(5,7);
						int numCols = rand.Next(5,7);	
						double[,] newData = new double[numRows,numCols];
						for (int i = 0; i < numRows; i ++)
						{
							for (int j = 0; j < numCols; j++)						
							{						
								newData[i,j] = Math.Abs( 50*(Math.Sin((double)i*2*Math.PI/Math.Max(numRows,numCols))*Math.Cos((double)j*2*Math.PI/Math.Max(numRows,numCols)))) + .01 ;										
							}
						}					
						tempData = new ArrayToChartAdapter(newData);
					}
					catch			
					{
						// If building the array adapter throws, a plain demo set is used instead.
						tempData = new ChartDemoData( 6, 6, rand.Next(1,99),rand.Next(100,500), false );
					}
				}
					break;
				case ChartType.Pie:
				case ChartType.Pie3D:
					// Pie demo data uses fixed arguments and does not draw on the random sequence.
					tempData = new ChartDemoData( 5, 8, 100,500, false ); 
					break;
				case ChartType.BubbleChart:
					tempData = new ChartDemoData( rand.Next(5,30),5,1,100, false ); 
					break;
				case ChartType.ScatterChart:
					{ 
						// Builds 50 points of three columns. Column 0 is 1..4, column 1 is
						// i+1..i+4, and column 2 is |col0·50·sin(2π·col1/40)| + 0.01. For example,
						// col0 = 2 and col1 = 10 give 2·50·1 + 0.01 = 100.01.
						double[,] newData = new double[50,3];
						for(int i=0;i<50;i++)
						{							
							newData[i,0]	=	rand.Next(1,5);
							newData[i,1]	=	rand.Next(i+1, i+5);
							newData[i,2]	=	Math.Abs( newData[i,0]*50*(Math.Sin(newData[i,1]*2*Math.PI/40))) + .01 ;
						}
						tempData = new ArrayToChartAdapter(newData);
					}
					break;
				case ChartType.Candle1:
					tempData = new CandleChartDemoData();
					break;
				default:
					tempData = new ChartDemoData( rand.Next(3,8), rand.Next(3,15), rand.Next(1,90),rand.Next(100,500), false );
					break;
			}
			// The main data is always wrapped in a ChartDataFilter. SetupDataModel and
			// GetChartInfoFromPrimitive cast it back to ChartDataFilter, so anything assigned to
			// data must keep this type.
			this.data = new ChartDataFilter( tempData );
			if(tempData1!=null)
			{
				this.multipleData[0]		= 	new ChartDataFilter( tempData1
						);
			}
			if(tempData2!=null)
			{
				this.multipleData[1]		= 	new ChartDataFilter( tempData2 );			
			}
		}

		/// <summary>
		/// This method makes a call the the above CreateDemoData() and after that calls the set method indirectly by calling the SetDataIntoLayer().
		/// </summary>
		public void ResetDemoData()
		{
			CreateDemoData();
			this.SetDataIntoLayers(ref this.data);
		}

		/// <summary>
		/// This metod draws the chart from the scenegraph.
		/// This method must be called by the UltraChart/Winchart/Webchart
		/// </summary>
		public  void DrawChart()
		{									
			// Drawing happens once per Dirty. Invalidate, or setting Dirty, is needed before the
			// next draw does any work.
			if(!dirty) return;
			dirty = false;		
			SetupDataModel();			
			
			// Outside design mode, a chart whose data was never bound draws only the message in
			// the grid's inner bounds. Combined charts are exempt here and use the
			// defaultNotRequired check below instead.
			if(!((DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data)).GetDataBindCalled() && !this.component.IsDesignMode() && ChartType!=ChartType.ColumnLineChart && ChartType != ChartType.ScatterLineChart)
			{//data is not available so return without drawing anything.
				sceneGraph.Clear();
				this.DrawInvalidChartImage(this.gridLayer.GetInnerBounds(),DataBindNotCalledMessage);
				return;				
			}						
			if(ChartType == ChartType.ColumnLineChart || ChartType == ChartType.ScatterLineChart)
			{
				if(defaultNotRequired && !((DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data)).GetDataBindCalled() && !this.component.IsDesignMode())
				{
					sceneGraph.Clear();
					this.DrawInvalidChartImage(this.gridLayer.GetInnerBounds(),DataBindNotCalledMessage);
					return;				
				}
			}
			// The chart layer needs the grid before it fills the scene. The extra layers always
			// get the 2D grid, since combined charts are 2D types.
			if(Is3D)
			{
				chartLayer.Grid = threeDGridLayer.Grid;
			}
			else
			{
				chartLayer.Grid = this.gridLayer.Grid;
			}
			for(int i=0;i<multipleLayers.Length;i++)
			{	
				if(multipleLayers[i]!=null)
				{
					multipleLayers[i].Grid = this.gridLayer.Grid;
				}
			}
			sceneGraph.Clear();		
			
			// The first context sets high-quality smoothing for the whole scene, and the second
			// starts drawing unclipped.
			GraphicsContext gc = new GraphicsContext();
			gc.SetRenderingMode(SmoothingMode.HighQuality);
			sceneGraph.Add(gc);//This should go in as the first context
			gc = new GraphicsContext();
			gc.ResetClip();
			sceneGraph.Add(gc);

			borderLayer.FillSceneGraph(sceneGraph);
			SetupColorModel(sceneGraph); // its wireframe epoch after the border, whose background stays filled
			titleLayer.FillSceneGraph(sceneGraph);
			// used for when title is docked on the top and scroll is enabled
			TitleLayerBounds = titleLayer.GetInnerBounds();

			drillLayer.FillSceneGraph(sceneGraph);
			gc= new GraphicsContext();
			// Clipping to the title's inner bounds keeps the grid, chart and legend from drawing
			// over the title.
			gc.SetClipBounds(titleLayer.GetInnerBounds());
			sceneGraph.Add(gc);
			GridLayerBounds = gridLayer.GetInnerBounds();

			if(this.chartLayer.IsDataValidForChart())
			{
				sceneGraph.Add(Epoch.ObjectWiseDrawing());
				sceneGraph.Add(Epoch.GetTypeOf(EpochType.FaceCullingOn));

				Epoch shadow = Epoch.DrawShadow();
				sceneGraph.Add(shadow);

				if(Is3D)
				{
					gc = new GraphicsContext();
					if(threeDGridLayer.IsVisible())
					threeDGridLayer.FillSceneGraph(sceneGraph);
					chartLayer.FillSceneGraph(sceneGraph);
					gc= new GraphicsContext();
					gc.ResetClip();
					sceneGraph.Add(gc);
				}
				else
				{
					if(this.gridLayer.IsVisible())
						gridLayer.FillSceneGraph(sceneGraph);
					// Pie, doughnut and radar charts are not clipped to the grid, since they hide
					// it. The clip for the others is the grid's inner bounds widened by 2 px on
					// the left and right and 3 px on the top and bottom. For example, 100×80 at
					// (10,10) becomes 104×86 at (8,7).
					if(ChartType!=ChartType.Pie && ChartType!=ChartType.Doughnut && ChartType!=ChartType.RadarChart)
					{
						gc= new GraphicsContext();
						gc.SetClipBounds(Rectangle.Inflate(this.gridLayer.GetInnerBounds(),2,3));
						// ITWJ19066 - Add clipping for formatting purposes.
						
						sceneGraph.Add(gc);
					}
					string[] layerNames = new string[0];
					if(component.UserLayerIndex!=null)
					{
						layerNames = component.UserLayerIndex;
					}
					// User layers are drawn after the chart layer, in UserLayerIndex order. Names
					// not found in the layer hash are skipped, and the keys are cast to string, so
					// they must be strings.
					chartLayer.FillSceneGraph(sceneGraph);
					// Fill scene graph with user defined layers
					for(int i=0;i<layerNames.Length;i++)
					{
						foreach(Object key in this.layerHashTable.Keys)
						{
							if(((string)key).Equals(layerNames[i]))
							{
								((ILayer)this.layerHashTable[key]).FillSceneGraph(sceneGraph);
							}
						}
					}
					if(this.ChartType == ChartType.ColumnLineChart ||
						this.ChartType == ChartType.ScatterLineChart)
					{
						// The line layer is drawn after the columns or scatter points, so it lies
						// on top of them.
						multipleLayers[0].FillSceneGraph(sceneGraph);
					}
				}
				if(this.legendLayer.IsVisible())
				{
					// The legend is clipped to its outer bounds, and the clip is reset afterwards
					// so later layers are unaffected.
					gc= new GraphicsContext();
					gc.SetClipBounds(this.legendLayer.GetOuterBounds());
					sceneGraph.Add(gc);
					legendLayer.FillSceneGraph(sceneGraph);
					gc= new GraphicsContext();
					gc.ResetClip();
					sceneGraph.Add(gc);
				}
				if(!Is3D)
				{
					skinLayer.FillSceneGraph(sceneGraph);
				}
			}
			else
			{
				// With invalid data, the component is told first and then only the message is
				// drawn, inside the title's inner bounds.
				this.component.DataValidity(false,chartLayer.GetDataInvalidMessage());
				this.DrawInvalidChartImage(this.titleLayer.GetInnerBounds(),
					chartLayer.GetDataInvalidMessage());
			}
		}

		/// <summary>
		/// This metod draws the chart from the scenegraph.
		/// This method must be called by the UltraChartWeb/Webchart
		/// Developed for submitting an html based control.
		/// </summary>
		public  void DrawChartWeb()
		{									
			if (!dirty) 
				return;
			
			dirty = false;

			SetupDataModel();						

			if(!((DataAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Data)).GetDataBindCalled() && !component.IsDesignMode() && ChartType!=ChartType.ColumnLineChart && ChartType!=ChartType.ScatterLineChart)
			{//data is not available so return without drawing anything.
				sceneGraph.Clear();
				this.DrawInvalidChartImage(this.gridLayer.GetInnerBounds(),DataBindNotCalledMessage);
				return;
			}			
			if(ChartType == ChartType.ColumnLineChart || ChartType == ChartType.ScatterLineChart)
			{
				if(defaultNotRequired && !((DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data)).GetDataBindCalled() && !this.component.IsDesignMode())
				{
					sceneGraph.Clear();
					this.DrawInvalidChartImage(this.gridLayer.GetInnerBounds(),DataBindNotCalledMessage);
					return;				
				}
			}
			if(Is3D)
			{
				this.chartLayer.Grid = this.threeDGridLayer.Grid;               
			}
			else
			{
				this.chartLayer.Grid = this.gridLayer.Grid;
			}
			for(int i=0;i<multipleLayers.Length;i++)
			{	
				if(multipleLayers[i]!=null)
				{
					multipleLayers[i].Grid = this.gridLayer.Grid;
				}
			}
			// BaseScene holds the fixed parts at control size. ScrollScene holds the plot drawn at
			// the enlarged scroll size.
			this.BaseScene.Clear();
			this.ScrollScene.Clear();
			
			GraphicsContext gc = new GraphicsContext();
			gc.SetRenderingMode(SmoothingMode.HighQuality);
			this.BaseScene.Add(gc);//This should go in as the first context
			gc = new GraphicsContext();
			gc.ResetClip();
			this.BaseScene.Add(gc);

			this.borderLayer.FillSceneGraph(this.BaseScene);
			SetupColorModel(this.BaseScene);
			this.titleLayer.FillSceneGraph(this.BaseScene);
		
			if(this.chartLayer.IsDataValidForChart())
			{
				this.BaseScene.Add(Epoch.ObjectWiseDrawing());
				this.BaseScene.Add(Epoch.GetTypeOf(EpochType.FaceCullingOn));

				Epoch shadow = Epoch.DrawShadow();
				this.BaseScene.Add(shadow);

				if(this.gridLayer.IsVisible())
					this.gridLayer.FillSceneGraph(this.BaseScene);
					
				if(this.legendLayer.IsVisible())
				{
					gc= new GraphicsContext();
					gc.SetClipBounds(this.legendLayer.GetOuterBounds());
					this.BaseScene.Add(gc);
					this.legendLayer.FillSceneGraph(this.BaseScene);
					gc= new GraphicsContext();
					gc.ResetClip();
					this.BaseScene.Add(gc);
				}
				if(!Is3D)
				{
					this.skinLayer.FillSceneGraph(this.BaseScene);
				}

				// Bounds are recorded before the size is enlarged, so they describe the control as
				// shown.
				this.TitleLayerBounds = this.titleLayer.GetInnerBounds();
				this.GridLayerBounds = this.gridLayer.GetInnerBounds();

				// Label offsets are on only during the scroll pass and are turned off again at the
				// end.
				this.gridLayer.mOffsetLabelsX = false;
				this.gridLayer.mOffsetLabelsY = false;

				// The control size is kept so it can be restored after the scroll pass.
				int width = this.componentWidth, height = this.componentHeight;
				this.newWidth = this.componentWidth;
				this.newHeight = this.componentHeight;

				// Each scrolled direction is doubled, so 400×300 with Horizontal becomes 800×300.
				// Any other ScrollType keeps the control size.
				switch(this.ScrollType)
				{
					case (int) Scrolls.Horizontal:
						this.newWidth *=2;
						gridLayer.mOffsetLabelsX = true;
						break;
					case (int) Scrolls.Vertical:
						this.newHeight *= 2;
						gridLayer.mOffsetLabelsY = true;
						break;
					case (int) Scrolls.Both:
						this.gridLayer.mOffsetLabelsX = true;						
						gridLayer.mOffsetLabelsY = true;
						this.newWidth *=2;
						this.newHeight *= 2;
						break;
				}

				this.SetSize(newWidth,newHeight);
				this.ResizeAllLayers();
				this.ScrollGridLayerBounds = this.gridLayer.GetInnerBounds();
				SetupColorModel(this.ScrollScene); // the scrolled plot's own wireframe epoch
				if(this.gridLayer.IsVisible())
					this.gridLayer.FillSceneGraph(this.ScrollScene);

				string[] layerNames = new string[0];
				if(component.UserLayerIndex!=null)
				{
					layerNames = component.UserLayerIndex;

				}
				// Unlike DrawChart, the chart layer is drawn into the scroll scene only when
				// UserLayerIndex is null. When a list is given, only the listed user layers are
				// drawn.
				if (component.UserLayerIndex == null)
				{
					chartLayer.FillSceneGraph(this.ScrollScene);
				}
				for(int i=0;i<layerNames.Length;i++)
				{
					foreach(Object key in this.layerHashTable.Keys)
					{
						if(((string)key).Equals(layerNames[i]))
						{
							((ILayer)this.layerHashTable[key]).FillSceneGraph(this.ScrollScene);
						}
					}
				}
				if(this.ChartType == ChartType.ColumnLineChart ||
					this.ChartType == ChartType.ScatterLineChart)
				{
					this.multipleLayers[0].FillSceneGraph(this.ScrollScene);
				}
				if(!Is3D)
				{
					this.skinLayer.FillSceneGraph(this.ScrollScene);
				}
				// back to the control's size (and unscrolled labels) for the next DrawChart
				this.gridLayer.mOffsetLabelsX = this.gridLayer.mOffsetLabelsY = false;
				this.SetSize(width, height);
	
			}
		}

		/// <summary>
		/// This method is used to set up data for the line chart in case both the column and line charts' Data source is to be set
		/// </summary>
		private void setupDataModelLine()
		{
			DataAppearance lineDataApp;
			if(this.ChartType == ChartType.ColumnLineChart)
			{
				lineDataApp = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).LineData;
			}
			else
			{
				lineDataApp = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).LineData;
			}
			if(!component.IsDesignMode())
			{
				if(lineDataApp.DataSource!=null)
				{
					// Outside design mode a bound source replaces the line data with a freshly
					// filtered copy. An unbound source marks DataBindCalled false.
					IChartData lData = ChartDataAdapter.CreateAdapter(lineDataApp.DataSource,lineDataApp.DataMember,lineDataApp.cm,lineDataApp.relationName);
					ChartDataFilter lChartData = new ChartDataFilter(lData);
					DataAppearance lineDataApp1;
					if(ChartType.ColumnLineChart == this.ChartType)
					{
						lineDataApp1 = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).LineData;
					}
					else
					{
						lineDataApp1 = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).LineData;
					}
					lChartData.SetSwapRowsAndColumns(lineDataApp1.SwapRowsAndColumns);
					lChartData.SetUseRowLabels(lineDataApp.UseRowLabelsColumn);
					lChartData.SetRowLabelsColumn(lineDataApp.RowLabelsColumn);				
					multipleData[1] = lChartData;
					lineDataApp.InitializeAppearance(multipleData[1]);
				}
				else
				{
					lineDataApp.SetDataBindCalled(false);
				}
			}
			// Alignment and swap are re-applied on every call, so appearance changes reach a
			// filter built earlier.
			if(multipleData[1]!=null)
			{
			((ChartDataFilter)multipleData[1]).SetZeroAlignment(lineDataApp.ZeroAligned);
			((ChartDataFilter)multipleData[1]).SetSwapRowsAndColumns(lineDataApp.SwapRowsAndColumns);
			}
			// gridLayer.zeroAlign is a single setting shared by the column, scatter, line and main
			// data paths, and the last call wins. When both sources of a combined chart are bound,
			// setupDataModelLine runs after the column or scatter setup, so the line data's
			// ZeroAligned decides.
			this.gridLayer.zeroAlign = lineDataApp.ZeroAligned;										
			if(multipleData[1]!=null && multipleData[1] is ChartDataFilter)
			{
				((ChartDataFilter)multipleData[1]).SetRowLabels(lineDataApp.GetRowLabels());
				((ChartDataFilter)multipleData[1]).SetColumnLabels(lineDataApp.GetColumnLabels());				
			}
			// Clearing the dirty flag stops the same appearance from being treated as changed on
			// the next draw.
			lineDataApp.SetDirty(false);
			this.multipleLayers[0].SetData(multipleData[1]);
		}

		/// <summary>
		/// This method is used to set up data for the column chart in case both the column and line charts' Data source is to be set
		/// </summary>
		private void setupDataModelColumn()
		{
			DataAppearance columnDataApp = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).ColumnData;
			if(!this.component.IsDesignMode())
			{
				if(columnDataApp.DataSource!=null)
				{
					IChartData cData = ChartDataAdapter.CreateAdapter(columnDataApp.DataSource,columnDataApp.DataMember,columnDataApp.cm,columnDataApp.relationName);
												
					ChartDataFilter cChartData = new ChartDataFilter(cData);
					DataAppearance columnDataApp1 = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).ColumnData;								
					cChartData.SetSwapRowsAndColumns(columnDataApp1.SwapRowsAndColumns);
					cChartData.SetUseRowLabels(columnDataApp.UseRowLabelsColumn);
					cChartData.SetRowLabelsColumn(columnDataApp.RowLabelsColumn);
					multipleData[0] = cChartData;
					columnDataApp.InitializeAppearance(multipleData[0]);
				}
				else
				{
					columnDataApp.SetDataBindCalled(false);
				}	
			}
			if(multipleData[0]!=null)
			{
				((ChartDataFilter)multipleData[0]).SetZeroAlignment(columnDataApp.ZeroAligned);
				((ChartDataFilter)multipleData[0]).SetSwapRowsAndColumns(columnDataApp.SwapRowsAndColumns);
			}
			this.gridLayer.zeroAlign = columnDataApp.ZeroAligned;										
			if(multipleData[0]!=null && multipleData[0] is ChartDataFilter)
			{
				((ChartDataFilter)multipleData[0]).SetRowLabels(columnDataApp.GetRowLabels());
				((ChartDataFilter)multipleData[0]).SetColumnLabels(columnDataApp.GetColumnLabels());
			}
			columnDataApp.SetDirty(false);
			this.chartLayer.SetData(multipleData[0]);

		}

		/// <summary>
		/// This method is used to set up data for the scatter chart in case both the column and line charts' Data source is to be set
		/// </summary>
		private void setupDataModelScatter()
		{
			DataAppearance scatterDataApp = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).ScatterData;
			if(!this.component.IsDesignMode())
			{
				if(scatterDataApp.DataSource!=null)
				{
					IChartData sData = ChartDataAdapter.CreateAdapter(scatterDataApp.DataSource,scatterDataApp.DataMember,scatterDataApp.cm,scatterDataApp.relationName);
												
					ChartDataFilter sChartData = new ChartDataFilter(sData);
					DataAppearance scatterDataApp1 =((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).ScatterData;
					sChartData.SetSwapRowsAndColumns(scatterDataApp1.SwapRowsAndColumns);
					sChartData.SetUseRowLabels(scatterDataApp.UseRowLabelsColumn);
					sChartData.SetRowLabelsColumn(scatterDataApp.RowLabelsColumn);
					multipleData[0] = sChartData;
					scatterDataApp.InitializeAppearance(multipleData[0]);
				}
				else
				{
					scatterDataApp.SetDataBindCalled(false);
				}		
			}
			if(multipleData[0]!=null)
			{
				((ChartDataFilter)multipleData[0]).SetZeroAlignment(scatterDataApp.ZeroAligned);
				((ChartDataFilter)multipleData[0]).SetSwapRowsAndColumns(scatterDataApp.SwapRowsAndColumns);
			}
			this.gridLayer.zeroAlign = scatterDataApp.ZeroAligned;										
			if(multipleData[0]!=null && multipleData[0] is ChartDataFilter)
			{
				((ChartDataFilter)multipleData[0]).SetRowLabels(scatterDataApp.GetRowLabels());
				((ChartDataFilter)multipleData[0]).SetColumnLabels(scatterDataApp.GetColumnLabels());				
			}			
			scatterDataApp.SetDirty(false);
			this.chartLayer.SetData(multipleData[0]);
		}

		/// <summary>
		/// This method is used to setup the data for the ColumnLine chart
		/// This method uses two helper methods to do the job
		/// 1. setupDataModelColumn()
		/// 2. setupDataModelForLine()
		/// </summary>
		/// <param name="dataAppColumn"></param>
		/// <param name="dataAppLine"></param>
		/// <returns></returns>
		private bool setupDataModelForColumnLine(ref DataAppearance dataAppColumn,ref DataAppearance dataAppLine)
		{						
			dataAppColumn = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).ColumnData;
			dataAppLine = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).LineData;					
			if(dataAppColumn!=null && dataAppColumn.DataSource!=null)
			{
				this.setupDataModelColumn();
			}
			if(dataAppLine!=null && dataAppLine.DataSource!=null)
			{
				this.setupDataModelLine();
			}
																							
			// Both sources are bound here. The legend shows the line data (slot 1) when
			// DataAssociation is LineData, and otherwise the column data (slot 0). Returning true
			// makes SetupDataModel skip the main-data path, and defaultNotRequired false turns off
			// the "DataBind not called" message in DrawChart.
			if(dataAppLine!=null && dataAppColumn!=null && dataAppColumn.DataSource!=null && dataAppLine.DataSource!=null)
			{
				int indexForDataToLegend = 0;
				if(((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation == ChartTypeData.LineData)
				{
					indexForDataToLegend++;
				}
				this.legendLayer.SetChart(indexForDataToLegend == 0 ? this.chartLayer : this.multipleLayers[0]);
				this.legendLayer.SetData(this.multipleData[indexForDataToLegend]);				
				defaultNotRequired=false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// This method is used to setup the data for the ScatterLine chart
		/// This method uses two helper methods to do the job
		/// 1. setupDataModelScatter()
		/// 2. setupDataModelLine()
		/// </summary>
		/// <param name="dataAppScatter"></param>
		/// <param name="dataAppLine"></param>
		/// <returns></returns>
		private bool setupDataModelForScatterLine(ref DataAppearance dataAppScatter,ref DataAppearance dataAppLine)
		{						
			dataAppScatter = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).ScatterData;
			dataAppLine = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).LineData;					
			if(dataAppScatter!=null && dataAppScatter.DataSource!=null)
			{
				this.setupDataModelScatter();
			}
			if(dataAppLine!=null && dataAppLine.DataSource!=null)
			{
				this.setupDataModelLine();
			}
																							
			if(dataAppLine!=null && dataAppScatter!=null && dataAppScatter.DataSource!=null && dataAppLine.DataSource!=null)
			{
				int indexForDataToLegend = 0;
				if(((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation == ChartTypeData.LineData)
				{
					indexForDataToLegend++;
				}
				this.setDataIntoLegendForMultipleCharts(((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation);		
				defaultNotRequired=false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// This method picks up the data and filters. The filters here are for the default _DemoData_ only. 
		/// Later on, the actual chart Data will be filtered.
		/// </summary>

		private void SetupDataModel()
		{//IWE17751				
			// defaultNotRequired stays true unless a combined chart finds both of its own sources
			// bound. The multiple data sets are cleared on every draw so a set from a source that
			// has since been removed does not linger.
			defaultNotRequired=true;
			for(int i=0;i<multipleData.Length;i++)
			{	
				multipleData[i] = null;
			}  
			DataAppearance dataApp = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			DataAppearance dataAppColumn=null;
			DataAppearance dataAppLine=null;
			DataAppearance dataAppScatter=null;
			
			if(this.ChartType == ChartType.ColumnLineChart ||
				this.ChartType == ChartType.ScatterLineChart)
			{					
				if(this.ChartType == ChartType.ColumnLineChart)
				{
					if(this.setupDataModelForColumnLine(ref dataAppColumn, ref dataAppLine))
						return;
				}
				else
				{
					if(setupDataModelForScatterLine(ref dataAppScatter, ref dataAppLine))
						return;
				}							
			}
			// Single-series data is rebuilt only when the data appearance is dirty. Combined
			// charts always pass, because their layers must be re-fed from the main data on every
			// draw.
			if((dataApp).IsDirty()||this.ChartType == ChartType.ColumnLineChart||this.ChartType == ChartType.ScatterLineChart)
			{
				if(!component.IsDesignMode())
				{
					if(dataApp.DataSource!=null)
					{
						IChartData origdata = ChartDataAdapter.CreateAdapter(dataApp.DataSource,dataApp.DataMember, dataApp.cm, dataApp.relationName);
						ChartDataFilter filter = new ChartDataFilter(origdata);
						DataAppearance dataApp1 = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
						filter.SetSwapRowsAndColumns(dataApp1.SwapRowsAndColumns);
						// The row-label column is applied only when its index lies in [0, column
						// count). With 5 columns, for example, a value of -1 or 5 leaves the
						// filter's default row labels in place.
						if( dataApp.RowLabelsColumn > -1 && dataApp.RowLabelsColumn<origdata.GetColumnCount() )
						{
							filter.SetUseRowLabels(dataApp.UseRowLabelsColumn);
							filter.SetRowLabelsColumn(dataApp.RowLabelsColumn);
						}
						
						data = filter;
						dataApp.InitializeAppearance(data);
					}
					else
					{
						dataApp.SetDataBindCalled(false);
					}
				}
				if(data!=null)
				{
					((ChartDataFilter)data).SetZeroAlignment(dataApp.ZeroAligned);
					((ChartDataFilter)data).SetSwapRowsAndColumns(dataApp.SwapRowsAndColumns);
				}
				this.gridLayer.zeroAlign = dataApp.ZeroAligned;
				
				if(data!=null && data is ChartDataFilter)
				{
					((ChartDataFilter)data).SetRowLabels(dataApp.GetRowLabels());
					((ChartDataFilter)data).SetColumnLabels(dataApp.GetColumnLabels());				
				}

				dataApp.SetDirty(false);

				if(this.ChartType == ChartType.ColumnLineChart||this.ChartType == ChartType.ScatterLineChart)
				{
					if(this.ChartType == ChartType.ColumnLineChart)
					{
						// Each layer of a combined chart that has no source of its own falls back
						// to the main data.
						this.SetDataIntoMultipleLayersIfRequiredForColumnLine(ref dataAppColumn, ref dataAppLine);
					}				
					if(this.ChartType == ChartType.ScatterLineChart)
					{
						this.SetDataIntoMultipleLayersIfRequiredForScatterLine(ref dataAppScatter, ref dataAppLine);
					}
				}
				this.SetDataIntoLayers(ref data);
			}
		}

		/// <summary>
		/// This alogorothm is used to carry out the data visualization in the case of the column and line chart
		///   if Column and Line are not shown by the association as per the legend setting. 
		/// </summary>
		/// <param name="dataAppColumn">Object of type DataAppearance to hold a reference to the data appearance of the column chart</param>
		/// <param name="dataAppLine">Object of type DataAppearance to hold a reference to the data appearance of the line chart</param>
		private void SetDataIntoMultipleLayersIfRequiredForColumnLine(ref DataAppearance dataAppColumn,ref DataAppearance dataAppLine)
		{		
			if(dataAppColumn!=null && dataAppColumn.DataSource==null)
			{
				this.chartLayer.SetData(data);
			}
			if(dataAppLine!=null && dataAppLine.DataSource==null)
			{
				this.multipleLayers[0].SetData(data);
			}		
		}

		/// <summary>
		/// This algorothm is used to carry out the data visualization in the case of the scatter and line chart
		///  if Scatter and Line are not shown by the association as per the legend setting. 
		/// </summary>
		/// <param name="dataAppScatter">Object of type DataAppearance to hold a reference to the data appearance of the scatter chart</param>
		/// <param name="dataAppLine">Object of type DataAppearance to hold a reference to the data appearance of the line chart</param>
		private void SetDataIntoMultipleLayersIfRequiredForScatterLine(ref DataAppearance dataAppScatter,ref DataAppearance dataAppLine)
		{		
			if(dataAppScatter.DataSource==null)
			{
				this.chartLayer.SetData(data);
			}
			if(dataAppLine.DataSource==null)
			{
				this.multipleLayers[0].SetData(data);
			}		
		}

		/// <summary>
		/// This method sets up the color model. This could be from
		/// 1. Database
		/// 2. XML
		/// 3. Constructor
		/// 4. Default
		/// </summary>
		/// <param name="scene">The scene that gets the wireframe epoch</param>
		private void SetupColorModel(SceneGraph scene)
		{			
			ColorAppearance colorApp = (ColorAppearance)component.GetChartAppearance(ChartAppearanceTypes.Color);
			if(colorApp.IsDirty())
			{

				IColorModel cm = null;
				switch(colorApp.ModelStyle)
				{
					case ColorModels.LinearRange :
						cm = new LinearColorModel( colorApp.ColorBegin, colorApp.ColorEnd,colorApp.AlphaLevel);
						break;
					case ColorModels.RandomRange :
					// Random ignores ColorBegin and ColorEnd, while RandomRange uses them.
					case ColorModels.Random :
						if(colorApp.ModelStyle== ColorModels.Random)
							cm = new RandomColorModel( colorApp.AlphaLevel );
						else
							cm = new RandomColorModel( colorApp.ColorBegin, colorApp.ColorEnd, colorApp.AlphaLevel );
						break;
					case ColorModels.SimpleColors:
						cm = new SimpleColorModel(true);
						break;
					case ColorModels.CustomLinear:
						cm = new CustomColorModel(colorApp.CustomPalette,false, colorApp.AlphaLevel);
						break;
					case ColorModels.CustomRandom:
						cm = new CustomColorModel(colorApp.CustomPalette,true, colorApp.AlphaLevel);
						break;
				}
				// A ModelStyle not handled by the switch leaves cm null, so the current model is
				// kept. The dirty flag is still cleared.
				if(cm!=null)
				{
					((SimpleColorModel)cm).SetColorByRow( ((SimpleColorModel)this.GetIColorModel()).GetColorByRow() );					
					((SimpleColorModel)cm).SetColorScaling( colorApp.Scaling );					
					((SimpleColorModel)cm).SetGrayscale(colorApp.Grayscale);
					// Every holder of the old model is switched to the new one: the chart layer,
					// the user layers, the line layer of a combined chart, and the legend. A layer
					// skipped here would keep drawing with the old colors.
					colorModel=cm;
					colorModel.SetData(data);
					chartLayer.SetColorModel(colorModel);
					if(this.layerHashTable!=null)
					{
						foreach(Object key in this.layerHashTable.Keys)
						{
							((ILayer)this.layerHashTable[key]).ChartColorModel = this.colorModel;
						}
					}
					if(this.ChartType == ChartType.ColumnLineChart ||
						this.ChartType == ChartType.ScatterLineChart)
					{
						this.multipleLayers[0].SetColorModel(this.colorModel);
					}
					legendLayer.SetColorModel(colorModel);					
				}
				colorApp.SetDirty(false);
			}
			// each new scene needs its wireframe epoch, not only the first after a change
			if(colorApp.ModelStyle == ColorModels.SimpleColors)
			{
				scene.Add(Epoch.GetTypeOf(EpochType.WireframeOn));
			}
			else
			{
				scene.Add(Epoch.GetTypeOf(EpochType.WireframeOff));
			}
		}		

		/// <summary>
		/// This method draws the chart from the scenegraph in the case when the data is invalid.
		/// This method must be called by the UltraChart/Winchart/ComponentWebControl
		/// </summary>
		protected void DrawInvalidChartImage(Rectangle bounds,string message)
		{							
			// The message is drawn in red with wrapping and a best-fit font. It is always added to
			// sceneGraph.
			LabelStyle le = new LabelStyle();
			le.Font=DefaultConstants.D_ChartErrorFont;
			le.FontSizeBestFit = true;
			le.FontColor = Color.Red;
			le.WrapText = true;

			Text tc = new Text( bounds,message ,le);			
			sceneGraph.Add(tc);
		}
		
		/// <summary>
		/// This method returns the Filtered and basic data set required for testing the row and column values in case of the column or line charts
		/// </summary>
		/// <param name="prim">This is the primitive from its Layer ID we find out which type of chart it belongs to</param>
		public IChartData getProperDataForMultipleChart(Primitive prim)
		{
			ILayer layer = prim.Layer;
			if(layer != null)
			{
				// Primitives from layers with ID "00" or "06" resolve against slot 0. Any other
				// layer, or a primitive without a layer, resolves against slot 1. The result is
				// null when that slot is empty.
				if(layer.LayerID == "00" ||
					layer.LayerID == "06")
				{
					if(this.multipleData !=null && this.multipleData[0] !=null)
					{
						return this.multipleData[0];
					}
					else
					{
						return null;
					}
				}
			}
			if(this.multipleData !=null && this.multipleData[1] !=null)
			{
				return this.multipleData[1];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// This method returns the Filtered and basic data set required for testing the row and column values in case of the column or line charts
		/// </summary>
		/// <param name="axisNumber">This is the axis number from its enumeration value we find out which type of chart it belongs to</param>
		public IChartData getProperDataForMultipleChart(AxisNumber axisNumber)
		{
			// The X axis maps to slot 0, and every other axis maps to slot 1.
			if(axisNumber == AxisNumber.X_Axis)
			{
				if(this.multipleData !=null && this.multipleData[0] !=null)
				{
					return this.multipleData[0];
				}
				else
				{
					return null;
				}							
			}			
			else
			{
				if(this.multipleData !=null && this.multipleData[1] !=null)
				{
					return this.multipleData[1];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// This method getes the prmitive chartinfo. This includes
		/// 1 Row number.
		/// 2 Column number.
		/// 3 The value at the location
		/// 4 The row label at the location
		/// 5 The column label at the location.
		/// 6 Layer Id.
		/// This interface is used by the client developer to resolve the underlying data from the visible objects.
		/// </summary>
		public ChartDataEventArgs GetChartInfoFromPrimitive(Primitive prim)
		{
			if(prim == null) return null;

			if(prim.Row==-1 || prim.Column==-1 || prim is Polyline || prim is Polygon)
				return null; // a series line or area is no single data item; its DataPoints are

			IChartData data1 = null;
			int row = prim.Row;
			int column = prim.Column;
			// prim.Layer must be set for any primitive that reaches this line.
			String layerId = prim.Layer.LayerID;

			if(this.data!=null)
			{
				// This cast relies on data always being a ChartDataFilter.
				ChartDataFilter chartDataFilter = (ChartDataFilter)this.data;
				if(this.ChartType == ChartType.ColumnLineChart || this.ChartType == ChartType.ScatterLineChart)
				{
					IChartData tempData = this.getProperDataForMultipleChart(prim);
					if(tempData !=null)
					{
						chartDataFilter = (ChartDataFilter)tempData;
					}
				}
				// The row and column in the event args are mapped back to the filter's real
				// numbers. The value and labels below are still read with the primitive's own
				// indices from the filtered data.
				row = chartDataFilter.GetRealRowNumber( row );
				column = chartDataFilter.GetRealColumnNumber( column );
				data1 = this.data;
				if(this.ChartType == ChartType.ColumnLineChart || this.ChartType == ChartType.ScatterLineChart)
				{
					IChartData tempData = this.getProperDataForMultipleChart(prim);
					if(tempData !=null)
					{
						data1 = tempData;
					}
				}
			}
			double dvalue = 0;
			Object rowLabel = "";
			Object columnLabel = "";
			if(chartLayer is PieLayer || chartLayer is Pie3DLayer)
			{
				// For pie charts, a row index equal to the row count is the extra "Others" slice
				// past the last real row. Its value comes from the layer, not from the data.
				if(prim.Row==data1.GetRowCount())
				{
					PieLayer pie;
					Pie3DLayer pie3 ;
					if(chartLayer is PieLayer)
					{
						pie=(PieLayer)chartLayer;
						dvalue = ((PieLayer)chartLayer).GetOthersValue();
						rowLabel = "Others";
						columnLabel = data1.GetColumnLabel(prim.Column);
					}
					else if(chartLayer is Pie3DLayer)
					{
						pie3 =(Pie3DLayer)chartLayer;
						dvalue = ((Pie3DLayer)chartLayer).GetOthersValue();
						rowLabel = "Others";
						columnLabel = data1.GetColumnLabel(prim.Column);
					}
				}
				else
				{
					dvalue = data1.GetValue(prim.Row, prim.Column);
					rowLabel = data1.GetRowLabel(prim.Row);
					columnLabel = data1.GetColumnLabel(prim.Column);
				}
			}			
			else
			{
				dvalue = data1.GetValue(prim.Row, prim.Column);
				rowLabel = data1.GetRowLabel(prim.Row);
				columnLabel = data1.GetColumnLabel(prim.Column);
			}
			return new ChartDataEventArgs(row,column,dvalue,layerId,rowLabel,columnLabel);
		}
		/// <summary>
		/// This method returns the Hashtable containing all layers
		/// </summary>
		public Hashtable LayerHash
		{
			get
			{
				return this.layerHashTable;
			}
			set
			{
				this.layerHashTable = value;
			}
		}
		/// <summary>
		/// This method illicits a partial/composite/complete redraw of the control. 
		/// This method fixes issue no. ITWJ19066 
		/// </summary>
		public void Invalidate()
		{
			// Need to make sure this gets called when html is redrawn.
			foreach(Object key in this.layerHashTable.Keys)
			{
				((ILayer)this.layerHashTable[key]).ChartData = data;
				((ILayer)this.layerHashTable[key]).ChartColorModel = colorModel;
				((ILayer)this.layerHashTable[key]).Grid = gridLayer.Grid;
			}
			this.Dirty = true; 
			// Resizing also re-assigns the legend data in 2D.
			ResizeAllLayers();
		}

		/// <summary>
		/// This method returns the primitive given point.
		/// </summary>
		public Primitive GetChartPrimitiveFromPoint(Point point)
		{
			return sceneGraph.GetPrimitiveFromPoint(point);
		}

		/// <summary>
		/// This method returns the primitive given row, column.
		/// </summary>
		public Primitive GetChartPrimitiveFromRowColumn(int row,int column)
		{
			return sceneGraph.GetPrimitiveFromRowColumn(row,column);
		}
		System.Drawing.Bitmap skinImage = null;
		/// <summary>
		/// This method retrieves the skin for the chart.
		/// Currently only client side scrolling in the chart's drawn region(including the border)
		/// is the skin allowed. 
		/// </summary>
		public System.Drawing.Bitmap SkinImage
		{
			get { return skinImage; }
			set 
			{   
				if(value == null)
				{
					// ScrollBar.sbskin is static, so the skin is shared by every chart in the
					// process.
					ScrollBar.sbskin = null;
				}
				else
				{
					ScrollBar.sbskin = new ScrollBarSkin(value);
					ScrollBar.sbskin.MakeTransparent(Color.White);
				}
				skinImage = value;
			}
		}

		/// <summary>
		/// This hash table is specifically for storing the global/local static environment variables 
		/// It is implemented as a static object hence it does not need to be fired together with the
		/// chart object on the webserver boundary.
		/// </summary>
		public static Hashtable Environment = new Hashtable();
	}
}
