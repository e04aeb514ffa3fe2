/*
 * Wraps a native page graphic shape handle for reading only, exposing its shape type and bounding
 * box through C-convention calls into idrsc16.dll. Each getter passes a fresh idrs_exception by
 * reference and throws CIDRSException when the native side leaves a positive ErrorCode. The handle
 * comes from a constructor or SetPointer, because no create or destroy call is declared for this
 * class.
 */
using System;
using System.Runtime.InteropServices;

namespace IDRSNET
{
	/// <summary>
	/// Glue code class to create a <c>CPageGraphicShape</c> object
	/// <para>
	/// Describes a graphic shape in a page
	/// </para>
	/// </summary>
	internal class WGPageGraphicShape : WrapperGlue
	{

		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int IsNullObject(IntPtr argCObjPtr);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern GraphicShapeType CPageGraphicShape_GetGraphicShapeType(IntPtr argCPageGraphicShape, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IDRS_RECT CPageGraphicShape_GetBoundingBox(IntPtr argCPageGraphicShape, ref idrs_exception pargException);

		internal WGPageGraphicShape(IntPtr ptr, bool isFromCreate = false)
		{
			SetDllImportResolver();
			m_classPointer = ptr;
			m_isClassPointerFromCreate = isFromCreate;
		}
		internal WGPageGraphicShape()
		{
			SetDllImportResolver();
		}

		internal IntPtr GetPointer()
		{
			return m_classPointer;
		}
		/// <summary>
		/// Adopting an outside handle clears the creation flag, which marks the handle as one this
		/// wrapper did not make.
		/// </summary>
		internal void SetPointer(IntPtr ptr)
		{
			m_classPointer = ptr;
			m_isClassPointerFromCreate = false;
		}
		internal GraphicShapeType GetGraphicShapeType()
		{
			idrs_exception exc = new();
			GraphicShapeType res = CPageGraphicShape_GetGraphicShapeType(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			return res;
		}
		internal CIDRSRect GetBoundingBox()
		{
			idrs_exception exc = new();
			IDRS_RECT res = CPageGraphicShape_GetBoundingBox(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			// The native rectangle struct is converted into a new CIDRSRect, so each call returns
			// its own object.
			return new CIDRSRect(res);
		}
	}
}
