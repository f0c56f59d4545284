using System.Drawing;

using Infragistics.UltraChart.Core.ColorModel;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Base of the layers that draw data: colour model, inner bounds, stacking and data validation.
	/// </summary>
	public class ChartLayer : Layer
	{
		protected Rectangle innerBounds = Rectangle.Empty;
		private bool stacked = false;

		public ChartLayer()
		{
		}

		public ChartLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// Whether the series are stacked.
		/// </summary>
		public bool Stacked
		{
			get { return stacked; }
			set { stacked = value; }
		}

		public void SetColorModel(IColorModel cm)
		{
			colorModel = cm;
		}

		public IChartData GetData()
		{
			return data;
		}

		public override void SetData(IChartData data)
		{
			base.SetData(data);
			SetupDataFilter();
		}

		/// <summary>
		/// Prepares the data filter for this layer; derived layers include the columns they need.
		/// </summary>
		public virtual void SetupDataFilter()
		{
		}

		public override void SetBounds(Rectangle bounds)
		{
			outerBounds = bounds;
			CalculateInnerBounds();
		}

		protected virtual void CalculateInnerBounds()
		{
			innerBounds = outerBounds;
		}

		public override Rectangle GetInnerBounds()
		{
			return innerBounds;
		}

		/// <summary>
		/// Validates the data and tells whether this layer can draw it.
		/// </summary>
		public bool IsDataValidForChart()
		{
			dataIsValid = false;
			if (data != null)
			{
				ValidateDataForChart();
			}
			return dataIsValid;
		}
	}
}
