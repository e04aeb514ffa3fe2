/*
 * Wraps one native option item for a form field. It holds two strings, a value and an export
 * value, each with its own native getter and setter. Every call passes an idrs_exception and
 * throws CIDRSException when the native side reports a positive error code. Strings go to native
 * code as WGidrs_string pointers and come back read through WGidrs_string. The native handle is
 * released by Destroy only when m_isClassPointerFromCreate is set, which Create and the owning
 * constructor do.
 */
using System;
using System.Runtime.InteropServices;
namespace IDRSNET
{
    internal class WGFormFieldOptionItem: WrapperGlue 
    {
        // Dll Import structures 
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormFieldOptionItem_Create( ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormFieldOptionItem_Destroy( IntPtr argCFormFieldOptionItem /*CFormFieldOptionItem * */, ref idrs_exception pargException /*idrs_exception&*/);

        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern int IsNullObject( IntPtr argCObjPtr/*void **/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormFieldOptionItem_SetValue( IntPtr argCFormFieldOptionItem /*CFormFieldOptionItem * */, IntPtr argValue /*idrs_string *const*/, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormFieldOptionItem_SetExportValue( IntPtr argCFormFieldOptionItem /*CFormFieldOptionItem * */, IntPtr argValue /*idrs_string *const*/, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormFieldOptionItem_GetValue( IntPtr argCFormFieldOptionItem /*CFormFieldOptionItem * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormFieldOptionItem_GetExportValue( IntPtr argCFormFieldOptionItem /*CFormFieldOptionItem * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        /// <summary>
        /// Adopts an existing native item. Only with isFromCreate true will Destroy release it.
        /// </summary>
        internal WGFormFieldOptionItem(IntPtr ptr, bool isFromCreate = false)
        {
            SetDllImportResolver();
            this.m_classPointer = ptr;
            this.m_isClassPointerFromCreate = isFromCreate;
        }
        
        /// <summary>
        /// Allocates a new native item. Ownership is recorded only after the error check passes, so
        /// a failed creation leaves the flag false.
        /// </summary>
        internal IntPtr Create()
        {
            idrs_exception pargException = new idrs_exception();
            this.m_isClassPointerFromCreate = false;
            this.m_classPointer = CFormFieldOptionItem_Create( ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_CREATE_RET_C*/
            this.m_isClassPointerFromCreate = true; /*PF_GEN_EXCEPTION_CREATE_RET_C*/
            return this.m_classPointer;
        }
        
        internal WGFormFieldOptionItem()
        {
            SetDllImportResolver();
        }
        
        /// <summary>
        /// Releases the native item only when it is owned and non-zero, then zeroes the pointer so
        /// that later calls return early.
        /// </summary>
        internal void Destroy()
        {
            // Items adopted through SetPointer, or through the constructor without isFromCreate,
            // are left for other code to release.
            if ( !this.m_isClassPointerFromCreate || this.m_classPointer == IntPtr.Zero ) /*PF_GEN_EXCEPTION_DESTROY_RET*/
                return;
            idrs_exception pargException = new idrs_exception();
            CFormFieldOptionItem_Destroy( this.m_classPointer /*CFormFieldOptionItem * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_DESTROY_RET*/
            // Reached only when the native destroy reported no error. Otherwise the exception
            // leaves the pointer in place.
            this.m_classPointer = IntPtr.Zero; /*PF_GEN_EXCEPTION_DESTROY_RET*/
        }
        
        internal IntPtr GetPointer()
        {
            return this.m_classPointer;
        }
        
        /// <summary>
        /// Points the wrapper at another native item without taking ownership of it.
        /// </summary>
        internal void SetPointer(IntPtr ptr)
        {
            this.m_classPointer = ptr;
            this.m_isClassPointerFromCreate = false; 
        }
        
        /// <summary>
        /// Sets the item's value. The string travels as a WGidrs_string pointer, not as raw
        /// characters.
        /// </summary>
        internal void SetValue( string argValue /*const char **/)
        {
            idrs_exception pargException = new idrs_exception();
            WGidrs_string wgidrs_strArgValue = new WGidrs_string( argValue);
            CFormFieldOptionItem_SetValue( this.m_classPointer /*CFormFieldOptionItem * */, wgidrs_strArgValue.GetPointer() /*idrs_string * const * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_VOID*/
        }
        
        /// <summary>
        /// Sets the export value through its own native export, separate from SetValue, so the two
        /// strings are stored independently.
        /// </summary>
        internal void SetExportValue( string argValue /*const char **/)
        {
            idrs_exception pargException = new idrs_exception();
            WGidrs_string wgidrs_strArgValue = new WGidrs_string( argValue);
            CFormFieldOptionItem_SetExportValue( this.m_classPointer /*CFormFieldOptionItem * */, wgidrs_strArgValue.GetPointer() /*idrs_string * const * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_VOID*/
        }
        
        /// <summary>
        /// Returns the item's value as a C# string read through a WGidrs_string over the native
        /// pointer.
        /// </summary>
        internal string GetValue()
        {
            idrs_exception pargException = new idrs_exception();
            IntPtr cPtrIntPtr = CFormFieldOptionItem_GetValue( this.m_classPointer /*CFormFieldOptionItem * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_0*/
            WGidrs_string wgidrs_stringWrapperResult = new WGidrs_string(cPtrIntPtr, false);
            return wgidrs_stringWrapperResult.GetBuffer();
        }
        
        /// <summary>
        /// Returns the export value the same way GetValue returns the value, but from its own
        /// native getter.
        /// </summary>
        internal string GetExportValue()
        {
            idrs_exception pargException = new idrs_exception();
            IntPtr cPtrIntPtr = CFormFieldOptionItem_GetExportValue( this.m_classPointer /*CFormFieldOptionItem * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_0*/
            WGidrs_string wgidrs_stringWrapperResult = new WGidrs_string(cPtrIntPtr, false);
            return wgidrs_stringWrapperResult.GetBuffer();
        }
    }
}
