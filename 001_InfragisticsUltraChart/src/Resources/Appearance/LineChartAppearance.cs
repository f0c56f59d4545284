using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Line chart types.
	/// </summary>
	public class LineChartAppearance : ChartTypeAppearance
	{
		#region Members

		private const int DefaultThickness = 2;

		private ChartTextCollection chartText;
		private LineCapStyle startStyle = LineCapStyle.NoAnchor;
		private LineCapStyle endStyle = LineCapStyle.NoAnchor;
		private LineDrawStyle drawStyle = LineDrawStyle.Solid;
		private bool highLightLines = false;
		private bool midPointAnchors = true;
		private NullHandling nullHandling = DefaultConstants.D_NullHandler;
		private int thickness = DefaultThickness;

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public LineChartAppearance() : this(null) {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public LineChartAppearance(IChartComponent component) : base(component)
		{
			this.chartText = new ChartTextCollection(this);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets the texts shown on the data points.
		/// </summary>
		public ChartTextCollection ChartText
		{
			get { return this.chartText; }
		}

		/// <summary>
		/// Gets or sets the start cap of the lines.
		/// </summary>
		public LineCapStyle StartStyle
		{
			get { return this.startStyle; }
			set { this.startStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the end cap of the lines.
		/// </summary>
		public LineCapStyle EndStyle
		{
			get { return this.endStyle; }
			set { this.endStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the draw style of the lines.
		/// </summary>
		public LineDrawStyle DrawStyle
		{
			get { return this.drawStyle; }
			set { this.drawStyle = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether a line is highlighted under the mouse.
		/// </summary>
		public bool HighLightLines
		{
			get { return this.highLightLines; }
			set { this.highLightLines = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether anchors are drawn at the data points.
		/// </summary>
		public bool MidPointAnchors
		{
			get { return this.midPointAnchors; }
			set { this.midPointAnchors = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets how null values are plotted.
		/// </summary>
		public NullHandling NullHandling
		{
			get { return this.nullHandling; }
			set { this.nullHandling = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the thickness of the lines in pixels.
		/// </summary>
		public int Thickness
		{
			get { return this.thickness; }
			set { this.thickness = value; this.UpdateAll(false, true); }
		}

		#endregion Properties

		#region Reset

		/// <summary>
		/// Resets DrawStyle.
		/// </summary>
		public void ResetDrawStyle() { this.DrawStyle = LineDrawStyle.Solid; }

		/// <summary>
		/// Resets EndStyle.
		/// </summary>
		public void ResetEndStyle() { this.EndStyle = LineCapStyle.NoAnchor; }

		/// <summary>
		/// Resets MidPointAnchors.
		/// </summary>
		public void ResetMidPointAnchors() { this.MidPointAnchors = true; }

		/// <summary>
		/// Resets NullHandling.
		/// </summary>
		public void ResetNullHandling() { this.NullHandling = DefaultConstants.D_NullHandler; }

		/// <summary>
		/// Resets StartStyle.
		/// </summary>
		public void ResetStartStyle() { this.StartStyle = LineCapStyle.NoAnchor; }

		/// <summary>
		/// Resets Thickness.
		/// </summary>
		public void ResetThickness() { this.Thickness = DefaultThickness; }

		/// <summary>
		/// Returns true if at least one property has a non-default value (used by the PropertyGrid).
		/// </summary>
		public override bool ShouldSerialize()
		{
			return this.startStyle != LineCapStyle.NoAnchor || this.endStyle != LineCapStyle.NoAnchor ||
				this.drawStyle != LineDrawStyle.Solid || this.highLightLines || !this.midPointAnchors ||
				this.nullHandling != DefaultConstants.D_NullHandler || this.thickness != DefaultThickness || this.chartText.Count > 0;
		}

		#endregion Reset
	}
}
