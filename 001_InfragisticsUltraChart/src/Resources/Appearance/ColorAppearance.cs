using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the chart's colours: the colour model and its settings.
	/// </summary>
	public class ColorAppearance : ChartAppearance
	{
		#region Members

		private ColorModels modelStyle = ColorModels.Random;
		private Color colorBegin = Color.DarkGoldenrod;
		private Color colorEnd = Color.Navy;
		private byte alphaLevel = 255;
		private Color[] customPalette = null;
		private ColorScaling scaling = ColorScaling.None;
		private bool grayscale = false;

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public ColorAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ColorAppearance(IChartComponent component) : base(component) {}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the colour model.
		/// </summary>
		public ColorModels ModelStyle
		{
			get { return this.modelStyle; }
			set { this.modelStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the first colour of the range models.
		/// </summary>
		public Color ColorBegin
		{
			get { return this.colorBegin; }
			set { this.colorBegin = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the last colour of the range models.
		/// </summary>
		public Color ColorEnd
		{
			get { return this.colorEnd; }
			set { this.colorEnd = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the opacity (0-255) of the colours.
		/// </summary>
		public byte AlphaLevel
		{
			get { return this.alphaLevel; }
			set { this.alphaLevel = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colours of the custom models.
		/// </summary>
		public Color[] CustomPalette
		{
			get { return this.customPalette; }
			set { this.customPalette = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets how the colours are scaled by the data values.
		/// </summary>
		public ColorScaling Scaling
		{
			get { return this.scaling; }
			set { this.scaling = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the colours are turned to grays.
		/// </summary>
		public bool Grayscale
		{
			get { return this.grayscale; }
			set { this.grayscale = value; this.UpdateAll(false, true); }
		}

		#endregion Properties
	}
}
