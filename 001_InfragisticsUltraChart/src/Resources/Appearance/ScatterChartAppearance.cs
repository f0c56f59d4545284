using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the Scatter chart: the X and Y columns, the symbols or characters and the joining lines.
	/// </summary>
	public class ScatterChartAppearance : ChartTypeAppearance
	{
		#region Members

		/// <summary>
		/// These initial values are repeated in ShouldSerialize; a changed default must be changed
		/// there too, or the PropertyGrid reports it as modified.
		/// </summary>
		private SymbolIcon icon = SymbolIcon.Random;
		private SymbolIconSize iconSize = SymbolIconSize.Auto;
		private char character = 'A';
		private Font characterFont = DefaultConstants.D_LabelFont;
		private ChartTextCollection chartText;
		/// <summary>
		/// The defaults 0 and 1 match the starting values of columnXVar and columnYVar, so the two
		/// agree until the scatter layer applies a data filter.
		/// </summary>
		private int columnX = 0;
		private int columnY = 1;
		private bool connectWithLines = false;
		private int groupByColumn = 0;
		private bool useGroupByColumn = false;
		private ScatterLineStyleAppearance lineAppearance;
		private NullHandling nullHandling = DefaultConstants.D_NullHandler;

		/// <summary>
		/// The data column of ColumnX once the data filter (swapped or hidden columns) is applied; set by the scatter layer.
		/// </summary>
		public int columnXVar = 0;

		/// <summary>
		/// The data column of ColumnY once the data filter (swapped or hidden columns) is applied; set by the scatter layer.
		/// </summary>
		public int columnYVar = 1;

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public ScatterChartAppearance() : this(null) {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public ScatterChartAppearance(IChartComponent component) : base(component)
		{
			// The collection is given this appearance as its owner.
			this.chartText = new ChartTextCollection(this);
			// The line appearance is never null, as SetComponent relies on: the constructor
			// creates it and the LineAppearance setter replaces null.
			this.lineAppearance = new ScatterLineStyleAppearance(component);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the symbol of the points (None draws Character instead).
		/// </summary>
		public SymbolIcon Icon
		{
			get { return this.icon; }
			set { this.icon = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the size of the symbols (Auto sizes them by the number of points).
		/// </summary>
		public SymbolIconSize IconSize
		{
			get { return this.iconSize; }
			set { this.iconSize = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the character drawn at the points when Icon is None.
		/// </summary>
		public char Character
		{
			get { return this.character; }
			set { this.character = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the font of Character.
		/// </summary>
		public Font CharacterFont
		{
			get { return this.characterFont; }
			set { this.characterFont = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets the texts shown on the points.
		/// </summary>
		public ChartTextCollection ChartText
		{
			get { return this.chartText; }
		}

		/// <summary>
		/// Gets or sets the data column of the X values.
		/// </summary>
		public int ColumnX
		{
			get { return this.columnX; }
			set { this.columnX = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the data column of the Y values.
		/// </summary>
		public int ColumnY
		{
			get { return this.columnY; }
			set { this.columnY = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the points of a series are joined by lines.
		/// </summary>
		public bool ConnectWithLines
		{
			get { return this.connectWithLines; }
			set { this.connectWithLines = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the data column whose values group the points into series.
		/// </summary>
		public int GroupByColumn
		{
			get { return this.groupByColumn; }
			set { this.groupByColumn = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the points are grouped into series by GroupByColumn.
		/// </summary>
		public bool UseGroupByColumn
		{
			get { return this.useGroupByColumn; }
			set { this.useGroupByColumn = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the appearance of the lines joining the points.
		/// </summary>
		public ScatterLineStyleAppearance LineAppearance
		{
			get { return this.lineAppearance; }
			// A null value gets a fresh line appearance, which is then bound to this component.
			set { this.lineAppearance = value ?? new ScatterLineStyleAppearance(this.component); this.lineAppearance.SetComponent(this.component); this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets how null values are plotted.
		/// </summary>
		public NullHandling NullHandling
		{
			get { return this.nullHandling; }
			set { this.nullHandling = value; this.UpdateAll(false, true); }
		}

		#endregion Properties

		/// <summary>
		/// Sets the managing component of the scatter appearance and of its line appearance.
		/// </summary>
		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			this.lineAppearance.SetComponent(component);
		}

		/// <summary>
		/// Returns true if at least one property has a non-default value (used by the PropertyGrid).
		/// </summary>
		public override bool ShouldSerialize()
		{
			// Each test compares a field with its initializer; e.g. setting only Character to 'B',
			// or adding one chart text, makes this true.
			return this.icon != SymbolIcon.Random || this.iconSize != SymbolIconSize.Auto || this.character != 'A' ||
				!this.characterFont.Equals(DefaultConstants.D_LabelFont) || this.columnX != 0 || this.columnY != 1 || this.connectWithLines ||
				this.groupByColumn != 0 || this.useGroupByColumn || this.nullHandling != DefaultConstants.D_NullHandler || this.chartText.Count > 0;
		}
	}
}
