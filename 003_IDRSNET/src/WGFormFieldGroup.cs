/*
 * Wraps a native form-field group: a container whose children come back as a CIDRSObjArray of
 * CFormField, and which carries an alternate name string. Every native call goes through an
 * idrs_exception and throws CIDRSException on a positive error code. Ownership follows
 * m_isClassPointerFromCreate, as set by Create, SetPointer and the constructors, and it decides
 * whether Destroy releases the handle. GetChildren keeps its last array wrapper in a field, so
 * repeated calls can return the same C# object.
 */
using System;
using System.Runtime.InteropServices;
namespace IDRSNET
{
    internal class WGFormFieldGroup: WrapperGlue 
    {
        /// <summary>
        /// Caches the array wrapper that GetChildren returned last. It stays null until the first
        /// call.
        /// </summary>
        internal CIDRSObjArray<CFormField> m_objarrGetChildren;/*PF_GEN_ARRAY_OBJ_WRAPPER_MEMBERS 1*/
        // Dll Import structures 
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormFieldGroup_Create( ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormFieldGroup_Destroy( IntPtr argCFormFieldGroup /*CFormFieldGroup * */, ref idrs_exception pargException /*idrs_exception&*/);

        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern int IsNullObject( IntPtr argCObjPtr/*void **/);

        /// <summary>
        /// Releases a native array handle. GetChildren uses it for a returned handle when the
        /// cached wrapper is kept instead.
        /// </summary>
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void ArrayInterface_Destroy( IntPtr pargArray/*void **/
                                                    , ref idrs_exception pargException /*idrs_exception&*/); 
												    
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormFieldGroup_GetChildren( IntPtr argCFormFieldGroup /*CFormFieldGroup * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormFieldGroup_GetAlternateName( IntPtr argCFormFieldGroup /*CFormFieldGroup * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormFieldGroup_SetAlternateName( IntPtr argCFormFieldGroup /*CFormFieldGroup * */, IntPtr strAlternateName /*idrs_string *const*/, ref idrs_exception pargException /*idrs_exception&*/);
        
        /// <summary>
        /// When isFromCreate is true, this wrapper takes responsibility for releasing ptr in
        /// Destroy; otherwise Destroy skips it.
        /// </summary>
        internal WGFormFieldGroup(IntPtr ptr, bool isFromCreate = false)
        {
            SetDllImportResolver();
            this.m_classPointer = ptr;
            this.m_isClassPointerFromCreate = isFromCreate;
        }
        
        /// <summary>
        /// Creates an empty native group. The ownership flag becomes true only after the error
        /// check, so a failed creation is never destroyed later.
        /// </summary>
        internal IntPtr Create()
        {
            idrs_exception pargException = new idrs_exception();
            this.m_isClassPointerFromCreate = false;
            this.m_classPointer = CFormFieldGroup_Create( ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_CREATE_RET_C*/
            this.m_isClassPointerFromCreate = true; /*PF_GEN_EXCEPTION_CREATE_RET_C*/
            return this.m_classPointer;
        }
        
        internal WGFormFieldGroup()
        {
            SetDllImportResolver();
        }
        
        /// <summary>
        /// Does nothing unless the pointer came from Create or an owning constructor and is
        /// non-zero. After success the pointer is zeroed, so repeat calls are no-ops.
        /// </summary>
        internal void Destroy()
        {
            if ( !this.m_isClassPointerFromCreate || this.m_classPointer == IntPtr.Zero ) /*PF_GEN_EXCEPTION_DESTROY_RET*/
                return;
            idrs_exception pargException = new idrs_exception();
            CFormFieldGroup_Destroy( this.m_classPointer /*CFormFieldGroup * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_DESTROY_RET*/
            this.m_classPointer = IntPtr.Zero; /*PF_GEN_EXCEPTION_DESTROY_RET*/
        }
        
        internal IntPtr GetPointer()
        {
            return this.m_classPointer;
        }
        
        /// <summary>
        /// Replaces the handle and drops ownership, so Destroy will not release the new pointer.
        /// </summary>
        internal void SetPointer(IntPtr ptr)
        {
            this.m_classPointer = ptr;
            this.m_isClassPointerFromCreate = false; 
        }
        
        /// <summary>
        /// Fetches the native children array and reconciles it with the cached wrapper. For
        /// example, the first call wraps handle A and caches it. A later call that
        /// IsArrayPtrDifferent finds not different destroys the new handle and returns the same
        /// cached object. A call that returns a different handle B gets a fresh wrapper, which
        /// replaces the cache.
        /// </summary>
        internal CIDRSObjArray<CFormField> GetChildren()
        {
            idrs_exception pargException = new idrs_exception();
            IntPtr cPtrArrayIntPtr = CFormFieldGroup_GetChildren( this.m_classPointer /*CFormFieldGroup * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_ARRAY_OBJ*/
            // First call: nothing is cached yet, so the returned handle is wrapped and kept.
            if(null == m_objarrGetChildren) /*PF_GEN_EXCEPTION_SET_ARRAY_RETURN*/
                m_objarrGetChildren = new CIDRSObjArray<CFormField>(cPtrArrayIntPtr, true);
            else if( m_objarrGetChildren.IsArrayPtrDifferent(cPtrArrayIntPtr) ) /*PF_GEN_ARRAY_OBJ_WRAPPER_CODE CL BufferSZ 1 0*/
            {
                // The new wrapper replaces the cached one, so the next call compares against this
                // array.
                var newObjArr = new CIDRSObjArray<CFormField>(cPtrArrayIntPtr, true);/*PF_GEN_ARRAY_OBJ_WRAPPER_CODE CW BufferSZ 1 0*/
                m_objarrGetChildren = newObjArr;
            }
            else
            {
                // The cached wrapper is kept here, so the handle just returned is passed to
                // ArrayInterface_Destroy, and a failure there is raised as CIDRSException.
                ArrayInterface_Destroy(cPtrArrayIntPtr,ref pargException);
                if (pargException.ErrorCode > 0) throw new CIDRSException(pargException);
            }
            return m_objarrGetChildren;
        }
        
        /// <summary>
        /// Reads the alternate name from the native pointer through WGidrs_string and returns its
        /// buffer.
        /// </summary>
        internal string GetAlternateName()
        {
            idrs_exception pargException = new idrs_exception();
            IntPtr cPtrIntPtr = CFormFieldGroup_GetAlternateName( this.m_classPointer /*CFormFieldGroup * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_0*/
            WGidrs_string wgidrs_stringWrapperResult = new WGidrs_string(cPtrIntPtr, false);
            return wgidrs_stringWrapperResult.GetBuffer();
        }
        
        /// <summary>
        /// Wraps the C# string in a WGidrs_string and hands its pointer to the native setter.
        /// Errors surface as CIDRSException.
        /// </summary>
        internal void SetAlternateName( string strAlternateName /*const char **/)
        {
            idrs_exception pargException = new idrs_exception();
            WGidrs_string wgidrs_strStrAlternateName = new WGidrs_string( strAlternateName);
            CFormFieldGroup_SetAlternateName( this.m_classPointer /*CFormFieldGroup * */, wgidrs_strStrAlternateName.GetPointer() /*idrs_string * const * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_VOID*/
        }
    }
}
