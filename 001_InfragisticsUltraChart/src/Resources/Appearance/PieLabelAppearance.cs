using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the labels of a pie's slices.
	/// </summary>
	public class PieLabelAppearance : ChartAppearance
	{
		#region Members

		private PieLabelFormat format = PieLabelFormat.PercentValue;
		private string formatString = "<PERCENT_VALUE:#0.00>%";
		private Font font = DefaultConstants.D_LabelFont;
		private Color fontColor = Color.Black;
		private Color borderColor = Color.Black;
		private LineDrawStyle borderDrawStyle = LineDrawStyle.Solid;
		private int borderThickness = 0;
		private Color fillColor = Color.Transparent;
		private LineDrawStyle leaderDrawStyle = LineDrawStyle.Dot;
		private LineCapStyle leaderEndStyle = LineCapStyle.ArrowAnchor;
		private int leaderLineThickness = 1;
		private bool leaderLinesVisible = true;

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public PieLabelAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public PieLabelAppearance(IChartComponent component) : base(component) {}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the label format; a format other than None and Custom also sets FormatString.
		/// </summary>
		public PieLabelFormat Format
		{
			get { return this.format; }
			set
			{
				this.format = value;
				switch (value)
				{
					case PieLabelFormat.PercentValue:
						this.formatString = "<PERCENT_VALUE:#0.00>%";
						break;
					case PieLabelFormat.DataValue:
						this.formatString = "<DATA_VALUE:00.##>";
						break;
					case PieLabelFormat.ItemLabel:
						this.formatString = "<ITEM_LABEL>";
						break;
					case PieLabelFormat.Label_and_Percent:
						this.formatString = "<ITEM_LABEL> <PERCENT_VALUE:#0.00>%";
						break;
				}
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Gets or sets the format string of the labels.
		/// </summary>
		public string FormatString
		{
			get { return this.formatString; }
			set { this.formatString = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the font of the labels.
		/// </summary>
		public Font Font
		{
			get { return this.font; }
			set { this.font = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colour of the labels.
		/// </summary>
		public Color FontColor
		{
			get { return this.fontColor; }
			set { this.fontColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the colour of the label borders.
		/// </summary>
		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the draw style of the label borders.
		/// </summary>
		public LineDrawStyle BorderDrawStyle
		{
			get { return this.borderDrawStyle; }
			set { this.borderDrawStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the label borders in pixels (0 for none).
		/// </summary>
		public int BorderThickness
		{
			get { return this.borderThickness; }
			set { this.borderThickness = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the fill colour of the labels.
		/// </summary>
		public Color FillColor
		{
			get { return this.fillColor; }
			set { this.fillColor = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the draw style of the leader lines.
		/// </summary>
		public LineDrawStyle LeaderDrawStyle
		{
			get { return this.leaderDrawStyle; }
			set { this.leaderDrawStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the end cap of the leader lines.
		/// </summary>
		public LineCapStyle LeaderEndStyle
		{
			get { return this.leaderEndStyle; }
			set { this.leaderEndStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the leader lines in pixels.
		/// </summary>
		public int LeaderLineThickness
		{
			get { return this.leaderLineThickness; }
			set { this.leaderLineThickness = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether leader lines join the labels to their slices.
		/// </summary>
		public bool LeaderLinesVisible
		{
			get { return this.leaderLinesVisible; }
			set { this.leaderLinesVisible = value; this.UpdateAll(false, true); }
		}

		#endregion Properties
	}
}
