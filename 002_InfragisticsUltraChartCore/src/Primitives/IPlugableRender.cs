using System;

namespace Infragistics.UltraChart.Core.Primitives
{
	#region PrimitiveCapabilities enum
	/// <summary>
	/// Each capability is a distinct power of two, so values combine with bitwise OR; None is 0 and
	/// sets no bit.
	/// </summary>
	[Flags]
	public enum PCaps
	{
		None=0,
		HitTest=1,
		Skin=2,
		Tooltip=4,
		DDValue=8,
		Opaque=16,
		Transparent=32,
		DataVisiblePoint=64,
		NO_JOIN=128,
		Round=256,
		Style=512,

		Special1=1024,
		Contourline=2048,
		Plastic=4096,
		LeftCap=8192,
		RightCap=16384,
		BottomCap=32768,
		/// <summary>
		/// 65535 sets bits 0 through 15, which covers every flag up to BottomCap (32768) but not
		/// Selection (65536).
		/// </summary>
		All=65535,
		/// <summary>
		/// Any capability but Skin alone: the primitive is found by hit-test and row/column look-up.
		/// </summary>
		Control=All & ~Skin,
		/// <summary>
		/// Selection primitives, hit-tested first.
		/// </summary>
		Selection=65536
	}
	#endregion
}

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Interface for chart core that handles default plugable render task
	/// This interface helps to abstract SceneGraph filling from SceneGraph rendering.
	/// Render specific module will implement this interface to do the SceneGraph rendering
	/// Primarily this interface was created to abstract the core piece from the GDI+ rendering module
	/// </summary>
	public interface IPlugableRender
	{
		void RenderChart(Infragistics.UltraChart.Core.SceneGraph scene, int sceneWidth, int sceneHeight);
		System.Drawing.Image Image{get;set;}
		Infragistics.UltraChart.Core.Primitives.Primitive PrimitiveAtPoint(System.Drawing.Point p);
		System.Drawing.PointF[] GetHull(Infragistics.UltraChart.Core.Primitives.Primitive p);
	}
}
