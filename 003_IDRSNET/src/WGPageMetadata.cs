/*
 * Wraps a native page metadata object and manages its handle lifetime. It reads or writes the
 * page's interactive form, original orientation and barcode list through C-convention calls into
 * idrsc16.dll. Create and Destroy are paired through the creation flag, which SetPointer clears.
 * The form getter returns null for an empty native object, and the form setter maps null to
 * IntPtr.Zero. The barcode getter reuses one cached array wrapper while the native array stays the
 * same. A positive ErrorCode in idrs_exception becomes CIDRSException.
 */
using System;
using System.Runtime.InteropServices;

namespace IDRSNET
{
	/// <summary>
	/// Glue code class to create a <c>CPageMetadata</c> object
	/// <para>
	/// Describes metadata of a page
	/// </para>
	/// </summary>
	internal class WGPageMetadata : WrapperGlue
	{
		/// <summary>
		/// Cache for the barcode array wrapper handed out by GetBarcodes. It is null until the
		/// first call, then reused or replaced.
		/// </summary>
		internal CIDRSObjArray<CBarcode> m_objarrGetBarcodes = null;

		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr CPageMetadata_Create(ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageMetadata_Destroy(IntPtr argCPageMetadata, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int IsNullObject(IntPtr argCObjPtr);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ArrayInterface_Destroy(IntPtr pargArray, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr CPageMetadata_GetInteractiveForm(IntPtr argCPageMetadata, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageMetadata_SetInteractiveForm(IntPtr argCPageMetadata, IntPtr pobjInteractiveForm, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageMetadata_SetOriginalOrientation(IntPtr argCPageMetadata, PageOrientation evPageRotation, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern PageOrientation CPageMetadata_GetOriginalOrientation(IntPtr argCPageMetadata, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageMetadata_SetBarcodes(IntPtr argCPageMetadata, IntPtr argxBarcodes, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr CPageMetadata_GetBarcodes(IntPtr argCPageMetadata, ref idrs_exception pargException);

		internal WGPageMetadata(IntPtr ptr, bool isFromCreate = false)
		{
			SetDllImportResolver();
			m_classPointer = ptr;
			m_isClassPointerFromCreate = isFromCreate;
		}

		internal IntPtr Create()
		{
			idrs_exception exc = new();
			// The flag is cleared before the native call and set only after it succeeds, so a
			// failed create throws without marking the pointer as owned.
			m_isClassPointerFromCreate = false;
			m_classPointer = CPageMetadata_Create(ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
			m_isClassPointerFromCreate = true;
			return m_classPointer;
		}
		internal WGPageMetadata()
		{
			SetDllImportResolver();
		}
		internal void Destroy()
		{
			// Only handles this wrapper created are freed; adopted handles and zeroed handles
			// return at once.
			if (!m_isClassPointerFromCreate || m_classPointer == IntPtr.Zero)
			{
				return;
			}
			idrs_exception exc = new();
			CPageMetadata_Destroy(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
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
		internal CPageInteractiveForm GetInteractiveForm()
		{
			idrs_exception exc = new();
			IntPtr res = CPageMetadata_GetInteractiveForm(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			// The result is wrapped before it is tested. If IsNullObject returns 1, the new
			// CPageInteractiveForm is disposed and null is returned instead.
			CPageInteractiveForm ret = new(res, true);
			if (IsNullObject(res) == 1)
			{
				ret.Dispose();
				return null;
			}
			return ret;
		}
		internal void SetInteractiveForm(CPageInteractiveForm pobjInteractiveForm)
		{
			idrs_exception exc = new();
			// A null form is passed as IntPtr.Zero; otherwise the form's own handle is passed.
			CPageMetadata_SetInteractiveForm(m_classPointer, pobjInteractiveForm == null ? IntPtr.Zero : pobjInteractiveForm.GetPointer(), ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
		}
		internal void SetOriginalOrientation(PageOrientation evPageRotation)
		{
			idrs_exception exc = new();
			// The enum value goes to the native side as it is, with no range check here.
			CPageMetadata_SetOriginalOrientation(m_classPointer, evPageRotation, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
		}
		internal PageOrientation GetOriginalOrientation()
		{
			idrs_exception exc = new();
			PageOrientation res = CPageMetadata_GetOriginalOrientation(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			return res;
		}
		internal void SetBarcodes(CIDRSObjArray<CBarcode> argxBarcodes)
		{
			idrs_exception exc = new();
			// Unlike SetInteractiveForm, there is no null mapping here. argxBarcodes must be
			// non-null, because its GetPointer is called directly.
			CPageMetadata_SetBarcodes(m_classPointer, argxBarcodes.GetPointer(), ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
		}
		internal CIDRSObjArray<CBarcode> GetBarcodes()
		{
			idrs_exception exc = new();
			IntPtr res = CPageMetadata_GetBarcodes(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			// Uses the same caching rule as the form field list. The first result is wrapped and a
			// different array replaces the cached wrapper. An unchanged array has its handle
			// released through ArrayInterface_Destroy, and the cached wrapper is returned again.
			if (m_objarrGetBarcodes == null)
			{
				m_objarrGetBarcodes = new(res, true);
			}
			else
			{
				if (m_objarrGetBarcodes.IsArrayPtrDifferent(res))
				{
					m_objarrGetBarcodes = new(res, true);
				}
				else
				{
					// If releasing the handle from this call fails, the method throws, and the
					// cached wrapper is left as it was.
					ArrayInterface_Destroy(res, ref exc);
					if (exc.ErrorCode > 0)
					{
						throw new CIDRSException(exc);
					}
				}
			}

			return m_objarrGetBarcodes;
		}
	}
}
