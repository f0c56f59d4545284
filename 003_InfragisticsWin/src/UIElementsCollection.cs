using System.Collections;

namespace Infragistics.Win
{
	/// <summary>
	/// The child elements of a <see cref="UIElement"/>, in drawing order.
	/// </summary>
	public class UIElementsCollection
	{
		private ArrayList list = new ArrayList();

		/// <summary>
		/// The number of elements.
		/// </summary>
		public int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		/// <summary>
		/// The element at the index.
		/// </summary>
		public UIElement this[int index]
		{
			get
			{
				return (UIElement)this.list[index];
			}
		}

		/// <summary>
		/// Adds an element.
		/// </summary>
		public void Add(UIElement element)
		{
			this.list.Add(element);
		}

		/// <summary>
		/// Adds elements.
		/// </summary>
		public void AddRange(UIElement[] elements)
		{
			this.list.AddRange(elements);
		}

		/// <summary>
		/// Removes all elements.
		/// </summary>
		public void Clear()
		{
			this.list.Clear();
		}
	}
}
