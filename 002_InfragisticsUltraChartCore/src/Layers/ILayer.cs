using System.Drawing;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.ColorModel;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The members take implicit numbers from 0, so MouseHover is 0 and Scroll is 3; inserting a
	/// member shifts later values.
	/// </summary>
	public enum EventType1
	{
		MouseHover, 
		MouseOut,
		ItemSelected,
		Scroll
	}

	/// <summary>
	/// NumericData is 0, ItemRowLabeling 1 and ItemColumnLabeling 2 by position.
	/// </summary>
	public enum LinearAxisType
	{
		NumericData,
		ItemRowLabeling,
		ItemColumnLabeling
	}

	/// <summary>
	/// The values run from GroupBySeries at 0 to GroupByCategory at 3, again by position.
	/// </summary>
	public enum SetLabelAxisType
	{
		GroupBySeries,
		ContinuousData,
		DateData,
		GroupByCategory
	}


	/// <summary>
	/// The following Interface declares the basic contract for every ChartLayer
	/// </summary>
	public interface ILayer
	{
		/// <summary>
		/// Fill the SceneGraph with the Layer
		/// </summary>
		void FillSceneGraph(SceneGraph scene);

		/// <summary>
		/// Reference to ColorModel
		/// </summary>
		IColorModel ChartColorModel
		{
			get;set;
		}

		/// <summary>
		/// Reference to ChartData
		/// </summary>
		IChartData ChartData
		{
			get;set;
		}

		/// <summary>
		/// Reference to the ChartCore
		/// </summary>
		ChartCore ChartCore
		{
			get;set;
		}

		/// <summary>
		/// Reference to ChartComponent (this will allow to access the appearance infomation for the Chart)
		/// </summary>
		Infragistics.UltraChart.Resources.IChartComponent ChartComponent
		{
			get;set;
		}

		/// <summary>
		/// The Set Bound rectangle
		/// </summary>
		Rectangle OuterBound
		{
			// OuterBound is settable, but the inner area is only exposed through GetInnerBounds,
			// which has no setter.
			get;set;
		}

		/// <summary>
		/// The Layer Specific area of operation for a given set bound
		/// </summary>
		Rectangle GetInnerBounds();

		/// <summary>
		/// GetDataInvalidMessage -- Get the Data Invalid Message based on Layer.
		/// </summary>
		/// <returns>string -- The Data Invalid Message.</returns>
		string GetDataInvalidMessage();

		/// <summary>
		/// LayerID uniquely identifies every layer.
		/// It will be an string combination of First character of
		/// LayerType and index of the LayerID, e.g. SA4 -- 4th set AreaChart
		/// </summary>
		string LayerID
		{
			get;set;
		}

		/// <summary>
		/// Visible Flag : enables to switch visibility of individual chart layer
		/// </summary>
		bool Visible
		{
			get;set;
		}

		/// <summary>
		/// Grid is a non-generic Hashtable, so keys and values are object and need casting when
		/// read.
		/// </summary>
		System.Collections.Hashtable Grid
		{
			get;set;
		}
	}
}
