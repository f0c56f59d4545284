using Infragistics.UltraChart.Data;
using System.Drawing;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.ColorModel
{
	/// <summary>
	/// This interfact supports basic colormodels
	/// These interfaces can be implemented with more featurefull ColorModels
	/// </summary>
	public interface IColorModel
	{
		/// <summary>
		/// To get Stroke/Line color for a given row, column and value
		/// </summary>
		Color getOutlineColor(int row,int column,double datavalue);

		/// <summary>
		/// To get Area Color for a given row,column and value
		/// </summary>
		Color getFillColor(int row,int column,double dataValue);

		/// <summary>
		/// To get Fill Pattern to be used for a given row, column and value
		/// </summary>
		int getFillPattern(int row,int column,double dataValue);

		/// <summary>
		/// To get the Alpha value for colormodel
		/// </summary>
		byte GetAlpha();

		/// <summary>
		/// Reset the ColorModel
		/// </summary>
		void ResetColorModel();

		/// <summary>
		/// SetData/GetData and SetPalette/GetPalette are get/set pairs written as methods rather
		/// than properties.
		/// </summary>
		void SetData(IChartData dataModel);

		IChartData GetData();

		void SetPalette(Color[] palette);

		/// <summary>
		/// This returns the whole palette, while getFillColor and its siblings take row, column and
		/// value rather than a palette index.
		/// </summary>
		Color[] GetPalette();

		/// <summary>
		/// Returns the corresponding Paint Element from the Data at row,column
		/// </summary>
		PaintElement GetPE(int row, int column, double dataValue);
	}
}
