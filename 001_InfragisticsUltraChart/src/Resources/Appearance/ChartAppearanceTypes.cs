namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Names the appearance objects that IChartComponent.GetChartAppearance returns.
	/// Several spellings of one appearance are aliases of the same value.
	/// </summary>
	public enum ChartAppearanceTypes
	{
		/// <summary>The DataAppearance of the chart.</summary>
		Data,
		/// <summary>Alias of Data.</summary>
		DATA = Data,
		/// <summary>Alias of Data.</summary>
		DataAppearance = Data,
		/// <summary>Alias of Data.</summary>
		Layer3DData = Data,
		/// <summary>The ColorAppearance of the chart.</summary>
		Color,
		/// <summary>The AxisAppearance of the X axis.</summary>
		AxisX,
		/// <summary>Alias of AxisX.</summary>
		X_Axis = AxisX,
		/// <summary>Alias of AxisX.</summary>
		Axis_X = AxisX,
		/// <summary>Alias of AxisX.</summary>
		Chart3DXAxis = AxisX,
		/// <summary>The AxisAppearance of the Y axis.</summary>
		AxisY,
		/// <summary>Alias of AxisY.</summary>
		Y_Axis = AxisY,
		/// <summary>Alias of AxisY.</summary>
		Axis_Y = AxisY,
		/// <summary>Alias of AxisY.</summary>
		Chart3DYAxis = AxisY,
		/// <summary>The AxisAppearance of the Z axis.</summary>
		AxisZ,
		/// <summary>Alias of AxisZ.</summary>
		Z_Axis = AxisZ,
		/// <summary>Alias of AxisZ.</summary>
		Chart3DZAxis = AxisZ,
		/// <summary>The AxisAppearance of the secondary Y axis.</summary>
		Y2_Axis,
		/// <summary>The LegendAppearance of the chart.</summary>
		Legend,
		/// <summary>The WinTooltipAppearance of the chart.</summary>
		Tooltip,
		/// <summary>Alias of Tooltip.</summary>
		TooltipAppearance = Tooltip,
		/// <summary>The StackAppearance of the chart.</summary>
		Stack,
		/// <summary>Alias of Stack.</summary>
		STACK = Stack,
		/// <summary>The BorderAppearance of the chart.</summary>
		CHART_BORDER,
		/// <summary>The ColumnChartAppearance.</summary>
		Column,
		/// <summary>The BarChartAppearance.</summary>
		BAR_CHART,
		/// <summary>The LineChartAppearance.</summary>
		Line,
		/// <summary>The AreaChartAppearance.</summary>
		Area,
		/// <summary>Alias of Area.</summary>
		Chart3DArea = Area,
		/// <summary>The PieChartAppearance.</summary>
		PieChart,
		/// <summary>Alias of PieChart.</summary>
		Layer3DPieChart = PieChart,
		/// <summary>The DoughnutChartAppearance.</summary>
		DoughnutChart,
		/// <summary>The RadarChartAppearance.</summary>
		Radar,
		/// <summary>The ScatterChartAppearance.</summary>
		Scatter,
		/// <summary>The BubbleChartAppearance.</summary>
		Bubble,
		/// <summary>The CandleChartAppearance.</summary>
		Candle,
		/// <summary>Alias of Candle.</summary>
		CandleStick = Candle,
		/// <summary>The HeatMapChartAppearance.</summary>
		Heatmap,
		/// <summary>The ColumnLineChartAppearance.</summary>
		ColumnLine,
		/// <summary>The ScatterLineAppearance.</summary>
		ScatterLine
	}
}
