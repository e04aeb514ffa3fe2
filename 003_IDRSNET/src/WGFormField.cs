/*
 * Wraps one native form-field object from idrsc16.dll behind internal methods that each follow the
 * same pattern: allocate an idrs_exception, call the matching cdecl export with the stored
 * m_classPointer, then throw CIDRSException if the native side set a positive ErrorCode. Whether
 * the handle gets released depends on the m_isClassPointerFromCreate flag. Create and the bool
 * constructor set that flag, and Destroy only releases the handle when it is set. Getters that
 * return native objects wrap the returned pointer and turn a native null into a C# null, while
 * getters that return strings read them through WGidrs_string. Setters pass C# null objects to
 * native code as IntPtr.Zero.
 */
using System;
using System.Runtime.InteropServices;
namespace IDRSNET
{
    /// <summary>
    /// Holds no state of its own beyond the inherited m_classPointer and
    /// m_isClassPointerFromCreate, which every method below reads or writes.
    /// </summary>
    internal class WGFormField: WrapperGlue 
    {
        // Dll Import structures 
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormField_Create( FormFieldType argFormFieldType /*EFormFieldType*/, ref idrs_exception pargException /*idrs_exception&*/);
        
        /// <summary>
        /// The bounding box goes by reference as an IDRS_RECT, so native code can write back into
        /// it. Create copies that rectangle back into the caller's CIDRSRect.
        /// </summary>
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormField_Create2( FormFieldType argFormFieldType /*EFormFieldType*/, ref IDRS_RECT argBoundingBox /*IDRS_RECT&*/, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormField_Destroy( IntPtr argCFormField /*CFormField * */, ref idrs_exception pargException /*idrs_exception&*/);

        /// <summary>
        /// Returns 1 when the given native pointer counts as a null object. GetParent, GetStyle and
        /// GetFormAction use this to decide whether to return null.
        /// </summary>
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern int IsNullObject( IntPtr argCObjPtr/*void **/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern FormFieldType CFormField_GetFormFieldType( IntPtr argCFormField /*CFormField * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormField_GetParent( IntPtr argCFormField /*CFormField * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormField_GetName( IntPtr argCFormField /*CFormField * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern int CFormField_GetCalculationPriority( IntPtr argCFormField /*CFormField * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormField_GetStyle( IntPtr argCFormField /*CFormField * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern IntPtr CFormField_GetFormAction( IntPtr argCFormField /*CFormField * */, FormFieldEventType argEvent /*TEMPFormFieldEventTypeMACRO*/, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormField_SetName( IntPtr argCFormField /*CFormField * */, IntPtr strName /*idrs_string *const*/, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormField_SetCalculationPriority( IntPtr argCFormField /*CFormField * */, int argPriority /*int*/, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormField_SetStyle( IntPtr argCFormField /*CFormField * */, IntPtr argStyle /*CFormFieldStyle * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormField_SetFormAction( IntPtr argCFormField /*CFormField * */, FormFieldEventType argEvent /*TEMPFormFieldEventTypeMACRO*/, IntPtr argAction /*CFormAction * */, ref idrs_exception pargException /*idrs_exception&*/);
        
        [DllImport("idrsc16.dll", CallingConvention=CallingConvention.Cdecl) ]
        private static extern void CFormField_UnbindFormAction( IntPtr argCFormField /*CFormField * */, FormFieldEventType argEvent /*TEMPFormFieldEventTypeMACRO*/, ref idrs_exception pargException /*idrs_exception&*/);
        
        /// <summary>
        /// Adopts a native pointer that already exists. When isFromCreate is true, a later Destroy
        /// releases that pointer; with the default false, Destroy leaves it untouched.
        /// </summary>
        internal WGFormField(IntPtr ptr, bool isFromCreate = false)
        {
            SetDllImportResolver();
            this.m_classPointer = ptr;
            this.m_isClassPointerFromCreate = isFromCreate;
        }
        
        /// <summary>
        /// Creates a new native form field of the given type and makes this wrapper its owner. The
        /// new pointer replaces m_classPointer and is also returned to the caller.
        /// </summary>
        internal IntPtr Create( FormFieldType argFormFieldType /*EFormFieldType*/)
        {
            idrs_exception pargException = new idrs_exception();
            // The ownership flag is cleared before the native call so that, if creation reports an
            // error and throws, Destroy will not try to release the pointer that was assigned.
            this.m_isClassPointerFromCreate = false;
            this.m_classPointer = CFormField_Create( argFormFieldType /*EFormFieldType*/, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_CREATE_RET_C*/
            // The flag is set only after the error check has passed, so ownership is recorded just
            // for a successful creation.
            this.m_isClassPointerFromCreate = true; /*PF_GEN_EXCEPTION_CREATE_RET_C*/
            return this.m_classPointer;
        }
        
        /// <summary>
        /// Works like the other Create, but also passes a bounding box. The caller's CIDRSRect is
        /// converted to IDRS_RECT for the call and updated afterwards.
        /// </summary>
        internal IntPtr Create( FormFieldType argFormFieldType /*EFormFieldType*/,  CIDRSRect argBoundingBox /*CIDRSRect*/)
        {
            idrs_exception pargException = new idrs_exception();
            this.m_isClassPointerFromCreate = false;
            // The temporary IDRS_RECT is what native code sees. Any change made there reaches
            // argBoundingBox only through the Update call below.
            IDRS_RECT tmp_argBoundingBox = new IDRS_RECT(argBoundingBox);this.m_classPointer = CFormField_Create2( argFormFieldType /*EFormFieldType*/, ref tmp_argBoundingBox /*IDRS_RECT&*/, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_CREATE_RET_C*/
            this.m_isClassPointerFromCreate = true; /*PF_GEN_EXCEPTION_CREATE_RET_C*/ 
            // Runs only when no exception was thrown, so on failure the caller's rectangle keeps
            // its values.
            argBoundingBox.Update(tmp_argBoundingBox);
            return this.m_classPointer;
        }
        
        /// <summary>
        /// Leaves m_classPointer unset, so Create or SetPointer has to be called before any native
        /// call.
        /// </summary>
        internal WGFormField()
        {
            SetDllImportResolver();
        }
        
        /// <summary>
        /// Releases the native object only when this wrapper owns it. A second call returns early
        /// because the pointer is zeroed after the first success.
        /// </summary>
        internal void Destroy()
        {
            // Pointers adopted through SetPointer or the default constructor argument are never
            // destroyed here, and neither is a zero pointer.
            if ( !this.m_isClassPointerFromCreate || this.m_classPointer == IntPtr.Zero ) /*PF_GEN_EXCEPTION_DESTROY_RET*/
                return;
            idrs_exception pargException = new idrs_exception();
            CFormField_Destroy( this.m_classPointer /*CFormField * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_DESTROY_RET*/
            // Zeroing happens only after a successful native destroy. If the native call reports
            // an error, the pointer stays set and the exception propagates.
            this.m_classPointer = IntPtr.Zero; /*PF_GEN_EXCEPTION_DESTROY_RET*/
        }
        
        internal IntPtr GetPointer()
        {
            return this.m_classPointer;
        }
        
        /// <summary>
        /// Adopts a pointer without ownership: the flag is cleared, so Destroy will not release
        /// this pointer.
        /// </summary>
        internal void SetPointer(IntPtr ptr)
        {
            this.m_classPointer = ptr;
            this.m_isClassPointerFromCreate = false; 
        }
        
        internal FormFieldType GetFormFieldType()
        {
            idrs_exception pargException = new idrs_exception();
            FormFieldType wrapperResult = CFormField_GetFormFieldType( this.m_classPointer /*CFormField * */, ref pargException /*idrs_exception&*/);
            // Only a positive ErrorCode counts as failure; zero or a negative code lets the native
            // result through unchanged.
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_0*/
            return wrapperResult;
        }
        
        /// <summary>
        /// Returns the parent field wrapped as a CFormField, or null when IsNullObject reports the
        /// native pointer as null.
        /// </summary>
        internal CFormField GetParent()
        {
            idrs_exception pargException = new idrs_exception();
            IntPtr cPtrIntPtr = CFormField_GetParent( this.m_classPointer /*CFormField * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_0*/
            // The wrapper is built before the null test, so in the null case it is disposed before
            // null is returned.
            var wrapperResult = new CFormField( cPtrIntPtr, true ); /*WrapperGlueObj*/
            if(IsNullObject(cPtrIntPtr) == 1)
            { /*PF_GEN_EXCEPTION_RETURNCBASECLASS*/
                wrapperResult.Dispose();
                return null;
            }
            return wrapperResult;
        }
        
        /// <summary>
        /// Reads the name through a WGidrs_string built over the returned native pointer and
        /// returns its buffer as a C# string.
        /// </summary>
        internal string GetName()
        {
            idrs_exception pargException = new idrs_exception();
            IntPtr cPtrIntPtr = CFormField_GetName( this.m_classPointer /*CFormField * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_0*/
            WGidrs_string wgidrs_stringWrapperResult = new WGidrs_string(cPtrIntPtr, false);
            return wgidrs_stringWrapperResult.GetBuffer();
        }
        
        /// <summary>
        /// Passes the native int through unchanged. No range is checked on the C# side.
        /// </summary>
        internal int GetCalculationPriority()
        {
            idrs_exception pargException = new idrs_exception();
            int wrapperResult = CFormField_GetCalculationPriority( this.m_classPointer /*CFormField * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_0*/
            return wrapperResult;
        }
        
        /// <summary>
        /// Uses the same wrap, null-test and dispose sequence as GetParent, but produces a
        /// CFormFieldStyle.
        /// </summary>
        internal CFormFieldStyle GetStyle()
        {
            idrs_exception pargException = new idrs_exception();
            IntPtr cPtrIntPtr = CFormField_GetStyle( this.m_classPointer /*CFormField * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_0*/
            var wrapperResult = new CFormFieldStyle( cPtrIntPtr, true ); /*WrapperGlueObj*/
            if(IsNullObject(cPtrIntPtr) == 1)
            { /*PF_GEN_EXCEPTION_RETURNCBASECLASS*/
                wrapperResult.Dispose();
                return null;
            }
            return wrapperResult;
        }
        
        /// <summary>
        /// Looks up the action bound to one event type. It returns null when the native result is a
        /// null object, for example when nothing is bound to that event.
        /// </summary>
        internal CFormAction GetFormAction( FormFieldEventType argEvent /*EFormFieldEventType*/)
        {
            idrs_exception pargException = new idrs_exception();
            IntPtr cPtrIntPtr = CFormField_GetFormAction( this.m_classPointer /*CFormField * */, argEvent /*EFormFieldEventType*/, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_0*/
            var wrapperResult = new CFormAction( cPtrIntPtr, true ); /*WrapperGlueObj*/
            if(IsNullObject(cPtrIntPtr) == 1)
            { /*PF_GEN_EXCEPTION_RETURNCBASECLASS*/
                wrapperResult.Dispose();
                return null;
            }
            return wrapperResult;
        }
        
        /// <summary>
        /// Wraps the C# string in a WGidrs_string and passes that wrapper's pointer to the native
        /// setter.
        /// </summary>
        internal void SetName( string strName /*const char **/)
        {
            idrs_exception pargException = new idrs_exception();
            WGidrs_string wgidrs_strStrName = new WGidrs_string( strName);
            CFormField_SetName( this.m_classPointer /*CFormField * */, wgidrs_strStrName.GetPointer() /*idrs_string * const * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_VOID*/
        }
        
        /// <summary>
        /// The priority value is forwarded as is; any validation happens on the native side and
        /// surfaces as a CIDRSException.
        /// </summary>
        internal void SetCalculationPriority( int argPriority /*int */)
        {
            idrs_exception pargException = new idrs_exception();
            CFormField_SetCalculationPriority( this.m_classPointer /*CFormField * */, argPriority /*int*/, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_VOID*/
        }
        
        internal void SetStyle( CFormFieldStyle argStyle /*CFormFieldStyle * */)
        {
            idrs_exception pargException = new idrs_exception();
            // A null style is passed on as IntPtr.Zero rather than causing a
            // NullReferenceException in C#.
            CFormField_SetStyle( this.m_classPointer /*CFormField * */, ( (argStyle==null) ? IntPtr.Zero : argStyle.GetPointer() ) /*CFormFieldStyle * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_VOID*/
        }
        
        /// <summary>
        /// Binds an action to one event type. A null action is sent as IntPtr.Zero, and its meaning
        /// there is up to the native call.
        /// </summary>
        internal void SetFormAction( FormFieldEventType argEvent /*EFormFieldEventType*/,  CFormAction argAction /*CFormAction * */)
        {
            idrs_exception pargException = new idrs_exception();
            CFormField_SetFormAction( this.m_classPointer /*CFormField * */, argEvent /*EFormFieldEventType*/, ( (argAction==null) ? IntPtr.Zero : argAction.GetPointer() ) /*CFormAction * */, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_VOID*/
        }
        
        /// <summary>
        /// Removes whatever action is bound to the given event type through its own native export,
        /// separate from SetFormAction.
        /// </summary>
        internal void UnbindFormAction( FormFieldEventType argEvent /*EFormFieldEventType*/)
        {
            idrs_exception pargException = new idrs_exception();
            CFormField_UnbindFormAction( this.m_classPointer /*CFormField * */, argEvent /*EFormFieldEventType*/, ref pargException /*idrs_exception&*/);
            if (pargException.ErrorCode > 0) throw new CIDRSException(pargException); /*PF_GEN_EXCEPTION_BASECLASS_RET_VOID*/
        }
    }
}
