/*
 * Builds a bubble chart scene. Each data row with X, Y and Z values becomes an ellipse: its centre
 * comes from the X and Y axes, and its radius is scaled from the Z column between a minimum and a
 * maximum. FillSceneGraph does not add bubbles directly. AddToSceneGraph hands each one to
 * AddSortedBubble, which stores the shape in sortedBubbles and a RadiusKey in sortedKeys, and
 * queues that row's chart text entries on the key. ProcessDeferredPrimitives then sorts the keys,
 * larger radius first, and adds each bubble to the scene followed by its labels. Chart text
 * entries are drawn from labelQueue row by row, so the queue is rebuilt and its first entry
 * fetched before the row loop starts.
 */
using System;
using System.Drawing;
using System.Collections;

using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core.Layers
{
	public class BubbleLayer : XYChartLayer
	{
		#region Private Data

		/// <summary>
		/// Sentinel returned when no usable chart text remains. Its Row is int.MinValue, which no
		/// row index reaches, so every loop of the form while (nextChartText.Row == row) stops on
		/// it.
		/// </summary>
		private ChartTextAppearance unmatchableChartTextAppearance;
		/// <summary>
		/// Chart text entries still waiting to be placed. The queue is rebuilt sorted on each
		/// FillSceneGraph call and read through GetNextChartText.
		/// </summary>
		private Queue labelQueue;

		/// <summary>
		/// Parallel lists filled during FillSceneGraph: sortedBubbles holds the shapes in row
		/// order, and sortedKeys holds one RadiusKey per shape, whose BubbleID is that shape's
		/// index in sortedBubbles.
		/// </summary>
		private ArrayList sortedKeys	= null;
		private ArrayList sortedBubbles	= null;

		/// <summary>
		/// With DontPlot, a row whose X, Y or Z object value is null gets no bubble, and its chart
		/// text is skipped.
		/// </summary>
		protected NullHandling nullHandler					= NullHandling.DontPlot;
		#endregion

		#region Constructors

		public BubbleLayer(IChartComponent component, ChartCore core)
			: base(component, core)
		{
			// Built once per layer and reused whenever the label queue runs dry or reaches an
			// invisible entry.
			unmatchableChartTextAppearance = new ChartTextAppearance(component,
				int.MinValue,
				0,
				false,
				DefaultConstants.D_ChartTextFont,
				Color.Black,
				string.Empty,
				StringAlignment.Center,
				StringAlignment.Center,
				0);
			labelQueue = new Queue();
		}
		#endregion

		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Bubble);
		}

		public override void SetupDataFilter()
		{
			base.SetupDataFilter();
		}

		#region checkDataForPlot() override

		/// <summary>
		/// Data counts as valid only when there is at least one row and at least three numeric
		/// columns; the scan stops at the third numeric column found. The columns found need not be
		/// the ones that ColumnX, ColumnY and ColumnZ name.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			int numericColumns = 0;
			this.dataIsValid = false;
			if (this.data.GetRowCount() > 0)
			{
				int columnCount = this.data.GetColumnCount();
				for (int i = 0; i < columnCount; i++)
				{
					if (this.data.IsColumnNumeric(i))
					{
						numericColumns++;
						if (numericColumns == 3)
						{
							this.dataIsValid = true;
							return;
						}
					}
				}
			}
		}

		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_9");
		}
		#endregion

		/// <summary>
		/// Draws one bubble a row at (ColumnX, ColumnY) with a radius scaled by ColumnZ, the largest first.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			BubbleChartAppearance appearance = (BubbleChartAppearance)GetAppearance();
			IAdvanceAxis xAxis = (IAdvanceAxis)Grid["X"];
			IAdvanceAxis yAxis = (IAdvanceAxis)Grid["Y"];
			// Maps axis values onto the layer's pixel bounds. The Y axis runs from Bottom to Top,
			// so larger values land higher on screen.
			xAxis.MapMinimum = outerBounds.Left;
			xAxis.MapMaximum = outerBounds.Right;
			yAxis.MapMinimum = outerBounds.Bottom;
			yAxis.MapMaximum = outerBounds.Top;

			int xColumn = appearance.ColumnX, yColumn = appearance.ColumnY, zColumn = appearance.ColumnZ;
			// The appearance's column numbers are passed through the filter's
			// GetFilteredColumnNumber when the data is a filter.
			if (data is IChartDataFilter)
			{
				IChartDataFilter filter = (IChartDataFilter)data;
				xColumn = filter.GetFilteredColumnNumber(xColumn);
				yColumn = filter.GetFilteredColumnNumber(yColumn);
				zColumn = filter.GetFilteredColumnNumber(zColumn);
			}
			// Demo data, or any column reported as -1, falls back to columns 0, 1 and 2 for X, Y
			// and Z.
			if (data is ChartDemoData || xColumn == -1 || yColumn == -1 || zColumn == -1)
			{
				xColumn = 0;
				yColumn = 1;
				zColumn = 2;
			}

			double zMin = data.GetDataMinColumn(zColumn);
			double zMax = data.GetDataMaxColumn(zColumn);
			// Radii come from the smaller side of the bounds. For a 400 by 300 area, maxRadius is
			// 30 and minRadius is 6. A tiny area still gives at least 2 and 1.
			int maxRadius = Math.Max(Math.Min(outerBounds.Width, outerBounds.Height) / 10, 2);
			int minRadius = Math.Max(maxRadius / 5, 1);
			int rowCount = data.GetRowCount();
			// The row loop compares each row against nextChartText, so the first entry must be
			// fetched before the loop starts.
			labelQueue = GetSortedChartTextQueue(appearance.ChartText);
			ChartTextAppearance nextChartText = GetNextChartText(labelQueue);
			// Descending order makes RadiusKey put larger radii first.
			InitSortedBubbles(rowCount, ChartSortType.SortDescending);

			for (int row = 0; row < rowCount; row++)
			{
				if (nullHandler == NullHandling.DontPlot && (data.GetObjectValue(row, xColumn) == null
					|| data.GetObjectValue(row, yColumn) == null || data.GetObjectValue(row, zColumn) == null))
				{
					// Labels for a skipped row are still dequeued, so that later rows can reach
					// and match their own labels.
					while (nextChartText.Row == row)
					{
						nextChartText = GetNextChartText(labelQueue);
					}
					continue;
				}
				double x = data.GetValue(row, xColumn), y = data.GetValue(row, yColumn), z = data.GetValue(row, zColumn);
				// Z is scaled linearly between the column's minimum and maximum. For example, zMin
				// 10, zMax 50 and z 30 give ratio 0.5 and radius 6 + (int)(0.5 * 24) = 18 in the
				// area above. When every Z is equal the ratio is 1, so every bubble gets
				// maxRadius.
				double ratio = zMax > zMin ? (z - zMin) / (zMax - zMin) : 1;
				int radius = minRadius + (int)(ratio * (maxRadius - minRadius));
				Point center = new Point((int)xAxis.Map(x), (int)yAxis.Map(y));

				Ellipse bubble = new Ellipse(center, radius);
				bubble.fillColor = colorModel.getFillColor(row, zColumn, z);
				bubble.drawColor = colorModel.getOutlineColor(row, zColumn, z);
				bubble.Row = row;
				bubble.Column = zColumn;
				// Holds x, y and z in that order; DrawBubbleSpecificToolTips reads them by index.
				bubble.Value = new object[] { x, y, z };
				bubble.Caps = PCaps.All;
				bubble.Chart = ChartType.BubbleChart;
				bubble.Layer = this;
				bubble.Path = Path;
				// The bubble centre is also the point where this row's labels are drawn.
				AddToSceneGraph(scene, bubble, radius, center, ref nextChartText, ChartSortType.SortDescending);
			}
			// Bubbles reach the scene only here, after every row has been read.
			ProcessDeferredPrimitives(scene);
		}

		#region Sorted List helpers

		/// <summary>
		/// Resets the two lists for a new pass. With NotSorted both become null, and
		/// AddToSceneGraph then adds shapes straight to the scene instead.
		/// </summary>
		private void InitSortedBubbles(int rowCount, ChartSortType direction)
		{
			if (sortedBubbles != null)
			{
				sortedBubbles.Clear();
				sortedKeys.Clear();
			}

			if (direction != ChartSortType.NotSorted)
			{
				sortedBubbles = new ArrayList(rowCount);
				sortedKeys	  = new ArrayList(rowCount);
			}
			else
			{
				sortedBubbles = null;
				sortedKeys	  = null;
			}
		}

		/// <summary>
		/// The key's BubbleID is the index just assigned in sortedBubbles, which links the sorted
		/// key back to its shape.
		/// </summary>
		private void AddSortedBubble(PrimitiveShape bubble, double radius, ref ChartTextAppearance nextChartText, Point textDrawPoint, ChartSortType direction)
		{
			// add the bubble to its list
			sortedBubbles.Add(bubble);

			// add a key for sorting
			RadiusKey key = new RadiusKey(radius, sortedBubbles.Count - 1, direction);

			// Each matching chart text is queued as a pair, the appearance and then the draw
			// point; ProcessDeferredPrimitives reads them back two at a time.
			while (nextChartText.Row == bubble.Row)
			{
				// enqueue all this layer's text for this row
				key.Adornments.Enqueue(nextChartText);
				key.Adornments.Enqueue(textDrawPoint);
				nextChartText	= GetNextChartText(labelQueue);
			}
				
			sortedKeys.Add(key);
		}

		#endregion

		#region AddToSceneGraph

		/// <summary>
		/// Unsorted bubbles and their labels go into the scene at once; otherwise both are held
		/// until ProcessDeferredPrimitives. In both cases nextChartText is moved past every entry
		/// for this bubble's row, which is why it is passed by ref.
		/// </summary>
		private void AddToSceneGraph(SceneGraph scene, PrimitiveShape bubble, double radius, Point textDrawPoint, ref ChartTextAppearance nextChartText, ChartSortType direction)
		{
			if (direction == ChartSortType.NotSorted)
			{
				scene.Add(bubble);
				while (nextChartText.Row == bubble.Row)
				{
					putText(bubble, scene, nextChartText, textDrawPoint);
					nextChartText = GetNextChartText(labelQueue);
				}
			}
			else
			{
				AddSortedBubble(bubble, radius, ref nextChartText, textDrawPoint, direction);
			}
		}
		#endregion

		#region ProcessDeferredPrimitives

		/// <summary>
		/// Sorts the keys with RadiusKey.CompareTo, then adds each bubble followed by its label
		/// pairs, so every label comes after its own bubble in the scene. Nothing is added when
		/// sorting was off or no bubble was stored.
		/// </summary>
		private void ProcessDeferredPrimitives(SceneGraph scene)
		{
			ChartTextAppearance nextChartText = this.unmatchableChartTextAppearance;
			Point textDrawPoint = new Point(0, 0);

			if (sortedBubbles != null && sortedBubbles.Count > 0)
			{
				sortedKeys.Sort();	//put 'em in order
				foreach(object o in sortedKeys)
				{
					try
					{
						int bubbleID = (o as RadiusKey).BubbleID;
						PrimitiveShape bubble = (PrimitiveShape)sortedBubbles[bubbleID];

						scene.Add(bubble);

						// render the text, if any
						while ((o as RadiusKey).Adornments.Count >= 2)
						{
							// add labels
							try
							{
								// Only complete pairs are read; a failed cast clears the rest of
								// this key's adornments, which ends the loop.
								nextChartText	= (ChartTextAppearance)(o as RadiusKey).Adornments.Dequeue();
								textDrawPoint	= (Point)(o as RadiusKey).Adornments.Dequeue();
								putText(bubble, scene, nextChartText, textDrawPoint);
							}
							catch (InvalidCastException)
							{
								(o as RadiusKey).Adornments.Clear();
							}
						}
					}
					catch (InvalidCastException)
					{

					}
				}
			}
		}
		#endregion

		#region sortedChartTextQ Helpers

		/// <summary>
		/// Sorting uses the items' own IComparable ordering. An empty collection yields an empty
		/// queue.
		/// </summary>
		private Queue GetSortedChartTextQueue(ChartTextCollection collection)
		{
			Queue sortedChartTextQ;
			int fCount = collection.Count;
			if (fCount > 0)
			{
				// protect against live updates being sent to a fragile collection
				ArrayList list = new ArrayList(collection);
				list.Sort();
				sortedChartTextQ = new Queue(list);
			}
			else
			{
				sortedChartTextQ = new Queue();
			}

			return sortedChartTextQ;
		}

		/// <summary>
		/// Returns the next queued entry, or the sentinel when the queue is empty. An invisible
		/// entry also yields the sentinel and clears the queue, so no later entry is used in this
		/// pass.
		/// </summary>
		private ChartTextAppearance GetNextChartText(Queue sortedChartTextQ)
		{
			ChartTextAppearance nextChartText = this.unmatchableChartTextAppearance;

			if (sortedChartTextQ.Count > 0)
			{
				try
				{
					nextChartText = sortedChartTextQ.Dequeue() as ChartTextAppearance;
				}
				catch (InvalidCastException)
				{
				}

				if (!nextChartText.Visible)
				{
					nextChartText = this.unmatchableChartTextAppearance;

					// in order to not be attempting to dequeue constantly further below,
					// just empty the queue of anything left once an invisible entry is reached.
					sortedChartTextQ.Clear();
				}
			}

			return nextChartText;
		}
		#endregion

		#region putText

		/// <summary>
		/// Builds the label text from the item format string and anchors it at textDrawPoint, with
		/// the font, colour and alignments of the chart text appearance.
		/// </summary>
		private void putText(PrimitiveShape b1, SceneGraph scene, ChartTextAppearance chartTextAppearance, Point textDrawPoint)
		{
			
			string point = chartTextAppearance.ItemFormatString;
			// Sets the environment values for this bubble before replaceKeywords runs on the
			// format string.
			point = DrawBubbleSpecificToolTips(point, (Object[])b1.Value);
			string dataStr = LabelFormatter.replaceKeywords(point);

			SizeF sf = Platform.GetStringSizePixels(dataStr, chartTextAppearance.ChartTextFont);
			int width = (int)sf.Width;
			int height = (int)sf.Height;

			LabelStyle	ls			= new LabelStyle();
			ls.Font					= chartTextAppearance.ChartTextFont;
			ls.FontColor			= chartTextAppearance.FontColor;
			ls.VerticalAlign		= chartTextAppearance.VerticalAlign;
			ls.HorizontalAlign		= chartTextAppearance.HorizontalAlign;

			Text t = new Text(textDrawPoint, dataStr, ls);
			scene.Add(t);
		}
		#endregion

		#region Package-local Key for sorting bubbles by size

		/// <summary>
		/// Sort key for one stored bubble. It compares radii, and the direction is fixed at
		/// construction by choosing which comparison method the delegate calls. Equal radii compare
		/// as 0, and ArrayList.Sort is not stable, so equal-sized bubbles may come out in any
		/// order.
		/// </summary>
		internal class RadiusKey : IComparable
		{
			delegate int CompareDeleg(object other);

			#region Internal Fields

			private CompareDeleg doComparison;
			private double myRadius;			// the key
			private int myBubbleID;				// tracks position in the data
			private Queue myAdornments;	// tracks associated labels

			#endregion

			#region Private Methods

			/// <summary>
			/// Returns the sign of the difference rather than casting it, so a difference of 0.4
			/// still orders as 1 instead of truncating to 0.
			/// </summary>
			private int ResultToCompare(double rawDifference)
			{
				if (rawDifference > 0)
				{
					return 1;
				}
				else if (rawDifference < 0)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			}

			/// <summary>
			/// Computes the other radius minus this one. A key with radius 30 against one with 10
			/// returns -1, so the larger radius sorts first. An argument that is not a RadiusKey
			/// leaves the difference at 0, so it compares equal.
			/// </summary>
			private int CompareDescending(object other)
			{
				double difference = 0;

				try
				{
					difference = ((RadiusKey)other).Radius - myRadius;
				}
				catch{}

				return ResultToCompare(difference);
			}

			/// <summary>
			/// Computes this radius minus the other, which puts smaller radii first.
			/// </summary>
			private int CompareAscending(object other)
			{
				double difference = 0;

				try
				{
					difference = myRadius - ((RadiusKey)other).Radius;
				}
				catch{}

				return ResultToCompare(difference);
			}
			#endregion

			#region Interface IComparable

			// method declared by this interface

			/// <summary>
			/// This is the main sorting method
			/// </summary>
			/// <returns>1, 0 or -1</returns>
			public int CompareTo(object other)
			{
				return doComparison(other);
			}
			#endregion

			#region Properties
			internal int BubbleID 
			{
				get
				{
					return myBubbleID;
				}
			}

			internal double Radius 
			{
				get
				{
					return myRadius;
				}
			}

			internal Queue Adornments
			{
				get 
				{
					return myAdornments;
				}
			}

			#endregion

			#region constructors
			/// <summary>
			/// zValue receives the bubble's radius from AddSortedBubble. Any direction other than
			/// SortAscending, NotSorted included, compares descending.
			/// </summary>
			internal RadiusKey(double zValue, int indexOfBubble, ChartSortType sortDirection) 
			{ 
				this.myRadius = zValue;
				this.myBubbleID = indexOfBubble;
				this.myAdornments = new Queue();

				switch (sortDirection)
				{
					case ChartSortType.SortAscending :
						this.doComparison = new CompareDeleg(this.CompareAscending);
						break;

					case ChartSortType.SortDescending :
						this.doComparison = new CompareDeleg(this.CompareDescending);
						break;

					default :
						this.doComparison = new CompareDeleg(this.CompareDescending);
						break;
				}
			}

			#endregion
		}
		#endregion

		#region Draw Bubble Specific Tool Tips

		/// <summary>
		/// Stores x, y and z under the environment keys for label keywords; z goes in both as the
		/// radius and as the general data value. The format string is returned unchanged.
		/// </summary>
		private string DrawBubbleSpecificToolTips(string toolTipFormatString, Object[] x)
		{
			ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_X]		= x[0];
			ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_Y]		= x[1];
			ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE_RADIUS]	= x[2];
			ChartCore.Environment[DefaultConstants.ENV_DATA_VALUE]			= x[2];

			return toolTipFormatString;
		}
		#endregion
	}
}
