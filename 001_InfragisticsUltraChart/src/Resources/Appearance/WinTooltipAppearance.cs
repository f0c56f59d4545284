using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the tooltips of a Windows Forms chart and of the highlighting of the data item under the mouse.
	/// </summary>
	public class WinTooltipAppearance : ChartAppearance
	{
		#region Members

		private TooltipDisplay display = TooltipDisplay.MouseMove;
		private string formatString = "<DATA_VALUE:00.##>";
		private Font font = DefaultConstants.D_LabelFont;
		private Color fontColor = Color.Black;
		private Color backColor = Color.LightYellow;
		private Color borderColor = Color.Black;
		private LineDrawStyle borderStyle = LineDrawStyle.Solid;
		private int borderThickness = 1;
		private byte alphaLevel = 255;
		private PaintElement pe = null;
		private bool highlightDataPoint = true;
		private Color highlightFillColor = Color.DarkOrange;
		private Color highlightOutlineColor = Color.Black;

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public WinTooltipAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public WinTooltipAppearance(IChartComponent component) : base(component) {}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets when the tooltips are shown.
		/// </summary>
		public TooltipDisplay Display
		{
			get { return this.display; }
			set { this.display = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the format string of the tooltips.
		/// </summary>
		public string FormatString
		{
			get { return this.formatString; }
			set { this.formatString = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the font of the tooltips.
		/// </summary>
		public Font Font
		{
			get { return this.font; }
			set { this.font = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the text colour of the tooltips.
		/// </summary>
		public Color FontColor
		{
			get { return this.fontColor; }
			set { this.fontColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the background colour of the tooltips.
		/// </summary>
		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the border colour of the tooltips.
		/// </summary>
		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the draw style of the tooltip borders.
		/// </summary>
		public LineDrawStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the tooltip borders in pixels (0 for none).
		/// </summary>
		public int BorderThickness
		{
			get { return this.borderThickness; }
			set { this.borderThickness = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the opacity (0-255) of the tooltip outline.
		/// </summary>
		public byte AlphaLevel
		{
			get { return this.alphaLevel; }
			set { this.alphaLevel = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets a paint element for the tooltip box (null for the colours above).
		/// </summary>
		public PaintElement PE
		{
			get { return this.pe; }
			set { this.pe = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the data item under the mouse is highlighted.
		/// </summary>
		public bool HighlightDataPoint
		{
			get { return this.highlightDataPoint; }
			set { this.highlightDataPoint = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the fill colour of the highlighted data item.
		/// </summary>
		public Color HighlightFillColor
		{
			get { return this.highlightFillColor; }
			set { this.highlightFillColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the outline colour of the highlighted data item.
		/// </summary>
		public Color HighlightOutlineColor
		{
			get { return this.highlightOutlineColor; }
			set { this.highlightOutlineColor = value; this.UpdateAll(false, true); }
		}

		#endregion Properties
	}
}
