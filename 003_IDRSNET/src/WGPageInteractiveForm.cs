/*
 * Wraps a native interactive form and manages its handle lifetime. It gives access to the form's
 * field list and its default field style through C-convention calls into idrsc16.dll. Create and
 * Destroy are paired through the creation flag, and handles adopted through SetPointer are not
 * freed by Destroy. GetFormFields keeps one cached array wrapper across calls and replaces it only
 * when the native side returns a different array. A positive ErrorCode in idrs_exception becomes
 * CIDRSException.
 */
using System;
using System.Runtime.InteropServices;

namespace IDRSNET
{
	/// <summary>
	/// Glue code class to create a <c>CPageInteractiveForm</c> object
	/// <para>
	/// Describes an interactive form in a page
	/// </para>
	/// </summary>
	internal class WGPageInteractiveForm : WrapperGlue
	{
		/// <summary>
		/// Cache for the array wrapper returned by GetFormFields. It stays null until the first
		/// call.
		/// </summary>
		internal CIDRSObjArray<CFormField> m_objarrGetFormFields = null;

		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr CPageInteractiveForm_Create(ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageInteractiveForm_Destroy(IntPtr argCPageInteractiveForm, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int IsNullObject(IntPtr argCObjPtr);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ArrayInterface_Destroy(IntPtr pargArray, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr CPageInteractiveForm_GetFormFields(IntPtr argCPageInteractiveForm, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr CPageInteractiveForm_GetDefaultFieldStyle(IntPtr argCPageInteractiveForm, ref idrs_exception pargException);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void CPageInteractiveForm_SetDefaultFieldStyle(IntPtr argCPageInteractiveForm, IntPtr pobjFieldStyle, ref idrs_exception pargException);

		internal WGPageInteractiveForm(IntPtr ptr, bool isFromCreate = false)
		{
			SetDllImportResolver();
			m_classPointer = ptr;
			m_isClassPointerFromCreate = isFromCreate;
		}

		internal IntPtr Create()
		{
			idrs_exception exc = new();
			m_isClassPointerFromCreate = false;
			m_classPointer = CPageInteractiveForm_Create(ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
			m_isClassPointerFromCreate = true;
			return m_classPointer;
		}
		internal WGPageInteractiveForm()
		{
			SetDllImportResolver();
		}
		internal void Destroy()
		{
			if (!m_isClassPointerFromCreate || m_classPointer == IntPtr.Zero)
			{
				return;
			}
			idrs_exception exc = new();
			CPageInteractiveForm_Destroy(m_classPointer, ref exc);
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
		internal CIDRSObjArray<CFormField> GetFormFields()
		{
			idrs_exception exc = new();
			IntPtr res = CPageInteractiveForm_GetFormFields(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			// On the first call the returned handle is wrapped, with true passed as the wrapper's
			// second argument.
			if (m_objarrGetFormFields == null)
			{
				m_objarrGetFormFields = new(res, true);
			}
			else
			{
				// When IsArrayPtrDifferent reports a change, a new wrapper replaces the cached
				// one. Otherwise the cache is kept and the handle from this call is released with
				// ArrayInterface_Destroy, so repeated calls return the same wrapper instance.
				if (m_objarrGetFormFields.IsArrayPtrDifferent(res))
				{
					m_objarrGetFormFields = new(res, true);
				}
				else
				{
					ArrayInterface_Destroy(res, ref exc);
					if (exc.ErrorCode > 0)
					{
						throw new CIDRSException(exc);
					}
				}
			}

			return m_objarrGetFormFields;
		}
		internal CFormFieldStyle GetDefaultFieldStyle()
		{
			idrs_exception exc = new();
			IntPtr res = CPageInteractiveForm_GetDefaultFieldStyle(m_classPointer, ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}

			// The result is wrapped first and then checked. When IsNullObject reports 1, the
			// wrapper is disposed and null is returned, so callers see null for an empty default
			// style.
			CFormFieldStyle ret = new(res, true);
			if (IsNullObject(res) == 1)
			{
				ret.Dispose();
				return null;
			}
			return ret;
		}
		internal void SetDefaultFieldStyle(CFormFieldStyle pobjFieldStyle)
		{
			idrs_exception exc = new();
			// A null style is passed to the native side as IntPtr.Zero; otherwise the style's own
			// handle is passed.
			CPageInteractiveForm_SetDefaultFieldStyle(m_classPointer, pobjFieldStyle == null ? IntPtr.Zero : pobjFieldStyle.GetPointer(), ref exc);
			if (exc.ErrorCode > 0)
			{
				throw new CIDRSException(exc);
			}
		}
	}
}
