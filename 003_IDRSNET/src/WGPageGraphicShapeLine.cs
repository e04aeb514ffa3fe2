/*
 * Wraps a native line shape and reads or writes its width, drawing color and two points through
 * C-convention calls into idrsc16.dll. A wrapper gets its handle from Create, a constructor or
 * SetPointer, and the creation flag set alongside decides whether Destroy frees the native object.
 * Every accessor passes a fresh idrs_exception by reference and turns a positive ErrorCode into
 * CIDRSException. Setters marshal the managed value into a native struct, then write that struct
 * back into the caller's object after the call.
 */
using System;
using System.Runtime.InteropServices;

namespace IDRSNET
{
	/// <summary>
	/// Glue code class to create a <c>CPageGraphicShapeLine</c> object
	/// <para>
	/// Describes a graphic shape line in a page
	/// </para>
	/// </summary>
	internal class WGPageGraphicShapeLine : WrapperGlue
	{

		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr CPageGraphicShapeLine_Create(ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageGraphicShapeLine_Destroy(IntPtr argCPageGraphicShapeLine, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int IsNullObject(IntPtr argCObjPtr);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageGraphicShapeLine_SetLineWidth(IntPtr argCPageGraphicShapeLine, UInt32 uiValue, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32 CPageGraphicShapeLine_GetLineWidth(IntPtr argCPageGraphicShapeLine, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageGraphicShapeLine_SetDrawingColor(IntPtr argCPageGraphicShapeLine, ref IDRS_COLOR stColor, ref idrs_exception pargException);
		/// <summary>
		/// Binds to the exported name with the _internal suffix and receives an IDRS_COLOR2, while
		/// the setter uses IDRS_COLOR.
		/// </summary>
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CPageGraphicShapeLine_GetDrawingColor_internal")]
		private static extern IDRS_COLOR2 CPageGraphicShapeLine_GetDrawingColor(IntPtr argCPageGraphicShapeLine, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageGraphicShapeLine_SetPoint1(IntPtr argCPageGraphicShapeLine, ref IDRS_POINT stPoint, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IDRS_POINT CPageGraphicShapeLine_GetPoint1(IntPtr argCPageGraphicShapeLine, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageGraphicShapeLine_SetPoint2(IntPtr argCPageGraphicShapeLine, ref IDRS_POINT stPoint, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IDRS_POINT CPageGraphicShapeLine_GetPoint2(IntPtr argCPageGraphicShapeLine, ref idrs_exception pargException);

		/// <summary>
		/// isFromCreate tells Destroy whether this wrapper may free ptr. It defaults to false, so
		/// an adopted handle is left alone unless the caller says otherwise.
		/// </summary>
		internal WGPageGraphicShapeLine(IntPtr ptr, bool isFromCreate = false)
		{
			SetDllImportResolver();
			m_classPointer = ptr;
			m_isClassPointerFromCreate = isFromCreate;
		}

		internal IntPtr Create()
		{
			idrs_exception exc = new();
			// The flag is cleared before the native call, so a failed create throws below without
			// marking anything for Destroy to free. The pointer field still takes whatever the
			// call returned, and the flag becomes true only after success.
			m_isClassPointerFromCreate = false;
			m_classPointer = CPageGraphicShapeLine_Create(ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
			m_isClassPointerFromCreate = true;
			return m_classPointer;
		}
		internal WGPageGraphicShapeLine()
		{
			SetDllImportResolver();
		}
		internal void Destroy()
		{
			// Handles not flagged as created are skipped, and so are handles that are already
			// zero. After a successful destroy, repeated calls therefore do nothing.
			if (!m_isClassPointerFromCreate || m_classPointer == IntPtr.Zero)
			{
				return;
			}
			idrs_exception exc = new();
			CPageGraphicShapeLine_Destroy(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
			// The pointer is zeroed only after a successful native destroy; if that call throws,
			// the pointer is kept.
			m_classPointer = IntPtr.Zero;
		}

		internal IntPtr GetPointer()
		{
			return m_classPointer;
		}
		internal void SetPointer(IntPtr ptr)
		{
			m_classPointer = ptr;
			m_isClassPointerFromCreate = false;
		}
		internal void SetLineWidth(UInt32 uiValue)
		{
			idrs_exception exc = new();
			CPageGraphicShapeLine_SetLineWidth(m_classPointer, uiValue, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
		}
		internal UInt32 GetLineWidth()
		{
			idrs_exception exc = new();
			UInt32 res = CPageGraphicShapeLine_GetLineWidth(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			return res;
		}
		internal void SetDrawingColor(CIDRSColor stColor)
		{
			idrs_exception exc = new();
			// The managed color is copied into a native struct passed by reference. After the
			// call, Update copies that struct back into stColor, so any change the native side
			// makes shows up in the caller's object.
			IDRS_COLOR arg0 = new(stColor);
			CPageGraphicShapeLine_SetDrawingColor(m_classPointer, ref arg0, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
			stColor.Update(arg0);
		}
		internal CIDRSColor GetDrawingColor()
		{
			idrs_exception exc = new();
			IDRS_COLOR2 res = CPageGraphicShapeLine_GetDrawingColor(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			return new CIDRSColor(res);
		}
		internal void SetPoint1(CIDRSPoint stPoint)
		{
			idrs_exception exc = new();
			IDRS_POINT arg0 = new(stPoint);
			CPageGraphicShapeLine_SetPoint1(m_classPointer, ref arg0, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
			// As in SetDrawingColor, the struct passed by reference is written back into the
			// caller's point.
			stPoint.Update(arg0);
		}
		internal CIDRSPoint GetPoint1()
		{
			idrs_exception exc = new();
			IDRS_POINT res = CPageGraphicShapeLine_GetPoint1(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			// Each point getter builds a new CIDRSPoint from the struct it receives.
			return new CIDRSPoint(res);
		}
		/// <summary>
		/// SetPoint2 follows the same marshal-and-write-back order as SetPoint1, for the second
		/// point.
		/// </summary>
		internal void SetPoint2(CIDRSPoint stPoint)
		{
			idrs_exception exc = new();
			IDRS_POINT arg0 = new(stPoint);
			CPageGraphicShapeLine_SetPoint2(m_classPointer, ref arg0, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
			stPoint.Update(arg0);
		}
		internal CIDRSPoint GetPoint2()
		{
			idrs_exception exc = new();
			IDRS_POINT res = CPageGraphicShapeLine_GetPoint2(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			return new CIDRSPoint(res);
		}
	}
}
