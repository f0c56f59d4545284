namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A render-pass marker: changes how the renderer draws the primitives that follow it.
	/// </summary>
	public class Epoch : Primitive
	{
		/// <summary>
		/// The kind of marker.
		/// </summary>
		public EpochType Type;

		public Epoch(EpochType type)
		{
			this.Type = type;
		}

		/// <summary>
		/// A marker of the given kind.
		/// </summary>
		public static Epoch GetTypeOf(EpochType type)
		{
			return new Epoch(type);
		}

		/// <summary>
		/// Draw each primitive whole, in scene order.
		/// </summary>
		public static Epoch ObjectWiseDrawing()
		{
			return new Epoch(EpochType.ObjectWise);
		}

		/// <summary>
		/// Draw the faces of the 3-D primitives sorted by depth.
		/// </summary>
		public static Epoch FaceWiseDrawing()
		{
			return new Epoch(EpochType.FaceWise);
		}

		/// <summary>
		/// Draw drop shadows for the primitives that follow.
		/// </summary>
		public static Epoch DrawShadow()
		{
			return new Epoch(EpochType.DrawShadow);
		}

		/// <summary>
		/// Compute the bounds (e.g. Text3D envelopes) of the primitives before it.
		/// </summary>
		public static Epoch CalculateBB()
		{
			return new Epoch(EpochType.CalculateBB);
		}
	}
}
