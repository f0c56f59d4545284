/*
 * Lists ten epoch kinds, with paired on and off values for face culling and wireframe.
 */
using Infragistics.UltraChart.Core.Primitives;
namespace Infragistics.UltraChart.Core.Primitives
{
	public enum EpochType
	{
		None,
		DeviceInit,
		ObjectWise,
		FaceWise,
		FaceCullingOn,
		FaceCullingOff,
		WireframeOn,
		WireframeOff,
		DrawShadow,
		CalculateBB
	}
}
