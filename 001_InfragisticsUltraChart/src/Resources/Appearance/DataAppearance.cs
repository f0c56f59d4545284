using Infragistics.UltraChart.Data;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The appearance of the chart's data: its source and how the chart reads it.
	/// </summary>
	public class DataAppearance : ChartAppearance
	{
		#region Members

		private object dataSource = null;
		private string dataMember = string.Empty;
		private bool swapRowsAndColumns = false;
		private int rowLabelsColumn = -1;
		private bool useRowLabelsColumn = false;
		private bool zeroAligned = false;
		private double minValue = double.MinValue;
		private double maxValue = double.MaxValue;
		private bool useMinMax = false;
		private bool dataBindCalled = false;

		/// <summary>
		/// The currency manager of the data source, if the host binds through one.
		/// </summary>
		public System.Windows.Forms.CurrencyManager cm = null;

		/// <summary>
		/// The name of the relation to follow in the data source, if any.
		/// </summary>
		public string relationName = null;

		#endregion Members

		#region Constructor

		/// <summary>
		/// A constructor
		/// </summary>
		public DataAppearance() {}

		/// <summary>
		/// A constructor accepting a component object.
		/// </summary>
		/// <param name="component">An instance of a management component</param>
		public DataAppearance(IChartComponent component) : base(component) {}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the data source (a DataTable, DataView, array or list).
		/// </summary>
		public object DataSource
		{
			get { return this.dataSource; }
			set { this.dataSource = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the member of the data source to chart.
		/// </summary>
		public string DataMember
		{
			get { return this.dataMember; }
			set { this.dataMember = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether rows and columns of the data are swapped.
		/// </summary>
		public bool SwapRowsAndColumns
		{
			get { return this.swapRowsAndColumns; }
			set { this.swapRowsAndColumns = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the column that holds the row labels (-1 for none).
		/// </summary>
		public int RowLabelsColumn
		{
			get { return this.rowLabelsColumn; }
			set { this.rowLabelsColumn = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the row labels are taken from RowLabelsColumn.
		/// </summary>
		public bool UseRowLabelsColumn
		{
			get { return this.useRowLabelsColumn; }
			set { this.useRowLabelsColumn = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether the value axis is aligned on zero.
		/// </summary>
		public bool ZeroAligned
		{
			get { return this.zeroAligned; }
			set { this.zeroAligned = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the lowest value shown when UseMinMax is set.
		/// </summary>
		public double MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets the highest value shown when UseMinMax is set.
		/// </summary>
		public double MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = value; this.UpdateAll(false, true); }
		}

		/// <summary>
		/// Gets or sets whether only values between MinValue and MaxValue are shown.
		/// </summary>
		public bool UseMinMax
		{
			get { return this.useMinMax; }
			set { this.useMinMax = value; this.UpdateAll(false, true); }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Called by the chart once it has built the data set from DataSource; the appearance keeps nothing of it
		/// (DataBind, not the data set, marks the data as bound).
		/// </summary>
		public void InitializeAppearance(IChartData data)
		{
		}

		/// <summary>
		/// Records whether DataBind has been called.
		/// </summary>
		public void SetDataBindCalled(bool called)
		{
			this.dataBindCalled = called;
		}

		/// <summary>
		/// Returns true if DataBind has been called.
		/// </summary>
		public bool GetDataBindCalled()
		{
			return this.dataBindCalled;
		}

		/// <summary>
		/// Returns the row labels that replace the data's own; null, since the appearance keeps the data's labels.
		/// </summary>
		public string[] GetRowLabels()
		{
			return null;
		}

		/// <summary>
		/// Returns the column labels that replace the data's own; null, since the appearance keeps the data's labels.
		/// </summary>
		public string[] GetColumnLabels()
		{
			return null;
		}

		/// <summary>
		/// Returns true if at least one property has a non-default value (used by the PropertyGrid).
		/// </summary>
		public override bool ShouldSerialize()
		{
			return this.dataSource != null || !string.IsNullOrEmpty(this.dataMember) || this.swapRowsAndColumns ||
				this.rowLabelsColumn != -1 || this.useRowLabelsColumn || this.zeroAligned || this.useMinMax ||
				this.minValue != double.MinValue || this.maxValue != double.MaxValue;
		}

		#endregion Methods
	}
}
