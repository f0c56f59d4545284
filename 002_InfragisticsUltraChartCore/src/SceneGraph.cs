using System;
using System.Collections;
using System.Drawing;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared;

namespace Infragistics.UltraChart.Core
{
	
	
	/// <summary>
	/// SceneGraph.
	/// This class stores that chart in terms of a three dimensional scene.
	/// Each primitive object possesses an XYZ coordinate, Width, Height, Depth,
	/// and overall azimuth, 
	/// </summary>
	public class SceneGraph:IEnumerable,IProvidePrimitives
	{
		private ArrayList primitiveList;
	
		/// <summary>
		/// Constructor.
		/// This constructor initializes an empty primitive list.
		/// </summary>
		public SceneGraph()
		{
			this.primitiveList = new ArrayList();
		}


		public void Sort()
		{
		}

		public virtual void Add(Primitive ob)
		{
			this.primitiveList.Add(ob);
		}

		public IEnumerator GetEnumerator()
		{
			return primitiveList.GetEnumerator();
		}

		/// <summary>
		/// Gets the number of items on the first dimension of
		/// the scene graph
		/// </summary>
		public int Count
		{
			get{return primitiveList.Count;}
		}
		/// <summary>
		/// Clears all stored primitives and properties on
		/// all components of the scene graph
		/// </summary>
		public virtual void Clear()
		{
        	primitiveList.Clear();
		}

		public Primitive GetPrimitiveFromRowColumn(int row, int column)
		{
			return this.RecursePrimitivesRowColumn(this.primitiveList, row, column);
		}

		public Primitive GetPrimitiveFromRowColumn(int row, int column, System.Type primitiveType)
		{
			// Only this overload rejects negative indexes. The message names whichever argument is
			// negative, checking row first.
			if (row < 0 || column < 0)
				throw new System.ArgumentException(string.Format(SR.GetString("SR_29"),
					row < 0 ? row : column,
					row < 0 ? "row" : "column"));

			Primitive primitive;

			primitive = this.RecursePrimitivesRowColumn(this.primitiveList, row, column);

			// A match of the wrong type returns null; the search does not continue for another
			// match.
			if (primitive != null && primitiveType != null)
			{
				if (primitiveType.IsAssignableFrom(primitive.GetType()))
					return primitive;
				else
					return null;
			}
			else
				return primitive;
		}

		private Primitive RecursePrimitivesRowColumn(System.Collections.IList primitives, 
			int row, 
			int column)
		{
			Primitive retVal;

			for (int i = 0; i < primitives.Count; i++)
			{
				// We need to look up the primitive hierarchy as well as processing the individual primitive
				if (((Primitive)primitives[i]).GetPrimitives() != null)
				{
					// Children are searched before their parent, depth first, and the first match
					// in list order wins.
					retVal = this.RecursePrimitivesRowColumn(((Primitive)primitives[i]).GetPrimitives(), row, column);
					if (retVal != null)
						return retVal;
				}

				// Only primitives with the Control capability bit can match by row and column.
				if ( ((int)((Primitive)primitives[i]).Caps & (int)PCaps.Control) > 0
					&& ((Primitive)primitives[i]).Row == row 
					&&
					((Primitive)primitives[i]).Column == column)
				{
					return (Primitive)primitives[i];
				}
			}

			return null;
		}


		public Primitive GetPrimitiveFromPoint(Point point)
		{

			return this.RecursePrimitivesHitTest(this.primitiveList, point);
		}
		private Primitive RecursePrimitivesHitTest(System.Collections.IList primitives, 
			Point point)
		{
			Primitive retVal;

			// Check all top level primitives first to see if we got a hit on a selection rect
			for (int i = 0; i < primitives.Count; i++)
			{
				// This first pass covers only this level, in list order, and compares Caps
				// numerically against Selection rather than as a bit flag.
				if (primitives[i] != null && 
					(int)((Primitive)primitives[i]).Caps >= (int)PCaps.Selection && 
					((Primitive)primitives[i]).HitTest(point))
					return (Primitive)primitives[i];
			}


			// Iterate the primitive list in reverse order so the the primitives on the top (end
			// of the list) get priority
			for (int i = primitives.Count - 1; i > -1; i--)
			{
				// Later entries are drawn on top, so they are checked first, and each entry's
				// children are checked before the entry itself.
				if (primitives[i] != null)
				{
					// recurse into the children
					if (((Primitive)primitives[i]).GetPrimitives() != null)
					{
						retVal = this.RecursePrimitivesHitTest(((Primitive)primitives[i]).GetPrimitives(), point);
						if (retVal != null)
							return retVal;
					}

					// A hit also needs the Control capability bit.
					if (((Primitive)primitives[i]).HitTest(point) && ((int)((Primitive)primitives[i]).Caps & (int)PCaps.Control) > 0)
						return (Primitive)primitives[i];
				}
			}


			return null;
		}
	}
}
