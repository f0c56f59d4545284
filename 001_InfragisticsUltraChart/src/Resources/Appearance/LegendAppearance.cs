using System.Drawing;
using System.Drawing.Printing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the chart's legend.
	/// </summary>
	public class LegendAppearance : ChartAppearance
	{
		#region Members

		private bool visible = false;
		private LegendLocation location = LegendLocation.Right;
		private ChartTypeData dataAssociation = ChartTypeData.ColumnData;
		private byte alphaLevel = 255;
		private Color backgroundColor = Color.FloralWhite;
		private Color borderColor = Color.Navy;
		private LineDrawStyle borderStyle = LineDrawStyle.Solid;
		private int borderThickness = 1;
		private Font font = DefaultConstants.D_LabelFont;
		private Color fontColor = Color.Black;
		private string formatString = "<ITEM_LABEL>";
		private Margins margins = new Margins(5, 5, 5, 5);

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public LegendAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public LegendAppearance(IChartComponent component) : base(component) {}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets whether the legend is shown.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the side of the chart where the legend is shown.
		/// </summary>
		public LegendLocation Location
		{
			get { return this.location; }
			set { this.location = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets which data set a composite chart's legend shows.
		/// </summary>
		public ChartTypeData DataAssociation
		{
			get { return this.dataAssociation; }
			set { this.dataAssociation = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the opacity (0-255) of the legend's background.
		/// </summary>
		public byte AlphaLevel
		{
			get { return this.alphaLevel; }
			set { this.alphaLevel = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the background colour.
		/// </summary>
		public Color BackgroundColor
		{
			get { return this.backgroundColor; }
			set { this.backgroundColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the border colour.
		/// </summary>
		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the draw style of the border.
		/// </summary>
		public LineDrawStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the border in pixels (0 for none).
		/// </summary>
		public int BorderThickness
		{
			get { return this.borderThickness; }
			set { this.borderThickness = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the font of the legend's labels.
		/// </summary>
		public Font Font
		{
			get { return this.font; }
			set { this.font = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colour of the legend's labels.
		/// </summary>
		public Color FontColor
		{
			get { return this.fontColor; }
			set { this.fontColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the format string of the legend's labels.
		/// </summary>
		public string FormatString
		{
			get { return this.formatString; }
			set { this.formatString = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the space in pixels around the legend box.
		/// </summary>
		public Margins Margins
		{
			get { return this.margins; }
			set { this.margins = value ?? new Margins(5, 5, 5, 5); this.UpdateAll(false, true); }
		}

		#endregion Properties
	}
}
