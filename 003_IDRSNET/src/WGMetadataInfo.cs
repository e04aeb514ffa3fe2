/*
 * Wraps a native metadata object from the idrsc16.dll library so managed code can create it, read
 * and write its text fields, and destroy it. The wrapper keeps two pieces of state:
 * m_classPointer, the native object pointer, and m_isClassPointerFromCreate, which records whether
 * this wrapper owns that object. Only Destroy reads the ownership flag, and it frees only objects
 * this wrapper created. Each Set and Get method wraps the string in a WGidrs_string and calls the
 * matching native function with the stored pointer. Any positive error code the native call
 * reports is raised as a CIDRSException. Create, SetPointer or the pointer constructor must give
 * the wrapper a pointer before any accessor is called.
 */
using System.Runtime.InteropServices;


namespace IDRSNET
{
    // Define a wrapper class for the C++ CMetadataInfo
    internal class WGMetadataInfo : WrapperGlue
    {
        // Import functions from the DLL
        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_Create")]
        private static extern nint CMetadataInfo_Create(ref idrs_exception pargException);

        /// <summary>
        /// Frees a native object created by CMetadataInfo_Create; Destroy below is the only caller
        /// and calls it only for pointers this wrapper owns.
        /// </summary>
        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_Destroy")]
        private static extern void CMetadataInfo_Destroy(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "IsNullObject")]
        private static extern int IsNullObject(nint argCObjPtr);

        /// <summary>
        /// Every field has a Set import that takes the object pointer and a native string pointer,
        /// and a Get import that returns a native string pointer. Like the rest of the imports,
        /// they report failure through the idrs_exception passed by reference, not through a return
        /// value.
        /// </summary>
        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetTitle")]
        private static extern void CMetadataInfo_SetTitle(nint argCMetadataInfo, nint strTitle, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetTitle")]
        private static extern nint CMetadataInfo_GetTitle(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetAuthor")]
        private static extern void CMetadataInfo_SetAuthor(nint argCMetadataInfo, nint strAuthor, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetAuthor")]
        private static extern nint CMetadataInfo_GetAuthor(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetSubject")]
        private static extern void CMetadataInfo_SetSubject(nint argCMetadataInfo, nint strSubject, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetSubject")]
        private static extern nint CMetadataInfo_GetSubject(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetKeywords")]
        private static extern void CMetadataInfo_SetKeywords(nint argCMetadataInfo, nint strKeywords, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetKeywords")]
        private static extern nint CMetadataInfo_GetKeywords(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetCreator")]
        private static extern void CMetadataInfo_SetCreator(nint argCMetadataInfo, nint strCreator, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetCreator")]
        private static extern nint CMetadataInfo_GetCreator(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetProducer")]
        private static extern void CMetadataInfo_SetProducer(nint argCMetadataInfo, nint strProducer, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetProducer")]
        private static extern nint CMetadataInfo_GetProducer(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetCompany")]
        private static extern void CMetadataInfo_SetCompany(nint argCMetadataInfo, nint strCompany, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetCompany")]
        private static extern nint CMetadataInfo_GetCompany(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetManager")]
        private static extern void CMetadataInfo_SetManager(nint argCMetadataInfo, nint strManager, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetManager")]
        private static extern nint CMetadataInfo_GetManager(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetCategory")]
        private static extern void CMetadataInfo_SetCategory(nint argCMetadataInfo, nint strCategory, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetCategory")]
        private static extern nint CMetadataInfo_GetCategory(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetComment")]
        private static extern void CMetadataInfo_SetComment(nint argCMetadataInfo, nint strComment, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetComment")]
        private static extern nint CMetadataInfo_GetComment(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetDescription")]
        private static extern void CMetadataInfo_SetDescription(nint argCMetadataInfo, nint strDescription, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetDescription")]
        private static extern nint CMetadataInfo_GetDescription(nint argCMetadataInfo, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_SetCreationTime")]
        private static extern void CMetadataInfo_SetCreationTime(nint argCMetadataInfo, nint strCreationTime, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMetadataInfo_GetCreationTime")]
        private static extern nint CMetadataInfo_GetCreationTime(nint argCMetadataInfo, ref idrs_exception pargException);




        // Constructor
        internal WGMetadataInfo(nint ptr, bool isFromCreate = false)
        {
            WrapperGlue.SetDllImportResolver(); // Set the DllImportResolver
            this.m_classPointer = ptr;
            // With isFromCreate true, Destroy will free the pointer. With the default false, the
            // wrapper only borrows it and Destroy leaves it alone.
            this.m_isClassPointerFromCreate = isFromCreate;
        }

        // Implement the Create method
        internal nint Create()
        {
            idrs_exception exc;

            // Each call starts from a fresh idrs_exception, so an error code left over from an
            // earlier call cannot be read as a failure of this one.
            exc = new idrs_exception();
            // Ownership is cleared before the native call. If creation fails and throws,
            // m_classPointer holds whatever the call returned with the flag false, so Destroy will
            // not try to free it.
            m_isClassPointerFromCreate = false;
            m_classPointer = CMetadataInfo_Create(ref exc);
            // Only a positive ErrorCode counts as failure. Zero or a negative value lets the
            // method continue as a success.
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
            // Ownership is granted only after a successful create. Destroy depends on this to
            // decide whether to free the pointer.
            m_isClassPointerFromCreate = true;
            return m_classPointer;
        }

        // Constructor
        internal WGMetadataInfo()
        {
            // This constructor sets no pointer, so Create or SetPointer has to run before any
            // getter or setter passes m_classPointer to the native library.
            WrapperGlue.SetDllImportResolver(); // Set the DllImportResolver
        }

        // Implement the Destroy method
        internal void Destroy()
        {
            // Destroy does nothing for a borrowed pointer or a zero pointer. For example, after
            // Create then Destroy, a second Destroy returns here because the first one zeroed
            // m_classPointer.
            if (!m_isClassPointerFromCreate || m_classPointer == System.IntPtr.Zero)
            {
                return;
            }

            idrs_exception exc;

            exc = new idrs_exception();
            CMetadataInfo_Destroy(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
            // The pointer is cleared only after the native destroy succeeds. If that call throws,
            // the pointer and ownership flag stay as they were.
            m_classPointer = System.IntPtr.Zero;
        }
        // Implement the GetPointer method
        internal nint GetPointer()
        {
            return this.m_classPointer;
        }
        // Implement the SetPointer method
        internal void SetPointer(nint ptr)
        {
            // The stored pointer is replaced without going through Destroy, so a created object
            // should be destroyed before calling this if it is to be freed.
            this.m_classPointer = ptr;
            // An adopted pointer is always treated as borrowed, so Destroy will never free it.
            this.m_isClassPointerFromCreate = false;
        }
        /// <summary>
        /// Wraps the managed string in a WGidrs_string and passes that wrapper's native pointer,
        /// together with the object pointer, to the native setter.
        /// </summary>
        internal void SetTitle(string strTitle)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrTitle = new(strTitle);
            CMetadataInfo_SetTitle(m_classPointer, argstrTitle.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Asks the native object for its title string pointer, checks the error code, then reads
        /// the text back into a managed string.
        /// </summary>
        internal string GetTitle()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            // The returned pointer is used only after the error check. If the call failed, the
            // method throws before the pointer is wrapped.
            nint ptr = CMetadataInfo_GetTitle(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            // The native pointer is wrapped with false as the second argument, and GetBuffer
            // produces the managed string that is returned.
            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// Sets the author field the same way SetTitle does, through a WGidrs_string pointer.
        /// </summary>
        internal void SetAuthor(string strAuthor)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrAuthor = new(strAuthor);
            CMetadataInfo_SetAuthor(m_classPointer, argstrAuthor.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Reads the author field by the same call, check and wrap sequence as GetTitle.
        /// </summary>
        internal string GetAuthor()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetAuthor(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// Sets the subject field. The string goes through WGidrs_string before it reaches the
        /// native setter.
        /// </summary>
        internal void SetSubject(string strSubject)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrSubject = new(strSubject);
            CMetadataInfo_SetSubject(m_classPointer, argstrSubject.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Reads the subject field. The error is checked before the returned pointer is wrapped and
        /// read.
        /// </summary>
        internal string GetSubject()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetSubject(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// Sets the keywords field as one string. This wrapper does no splitting or joining of
        /// keywords.
        /// </summary>
        internal void SetKeywords(string strKeywords)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrKeywords = new(strKeywords);
            CMetadataInfo_SetKeywords(m_classPointer, argstrKeywords.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Reads the keywords field as one string, exactly as the native side returns it.
        /// </summary>
        internal string GetKeywords()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetKeywords(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// Sets the creator field through the shared setter sequence.
        /// </summary>
        internal void SetCreator(string strCreator)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrCreator = new(strCreator);
            CMetadataInfo_SetCreator(m_classPointer, argstrCreator.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Reads the creator field through the shared getter sequence.
        /// </summary>
        internal string GetCreator()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetCreator(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// Sets the producer field. A positive native error code raises a CIDRSException.
        /// </summary>
        internal void SetProducer(string strProducer)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrProducer = new(strProducer);
            CMetadataInfo_SetProducer(m_classPointer, argstrProducer.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Reads the producer field. A positive native error code raises a CIDRSException before
        /// any string is built.
        /// </summary>
        internal string GetProducer()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetProducer(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// Sets the company field through a WGidrs_string pointer.
        /// </summary>
        internal void SetCompany(string strCompany)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrCompany = new(strCompany);
            CMetadataInfo_SetCompany(m_classPointer, argstrCompany.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Reads the company field and returns it as a managed string.
        /// </summary>
        internal string GetCompany()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetCompany(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// Sets the manager field through the shared setter sequence.
        /// </summary>
        internal void SetManager(string strManager)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrManager = new(strManager);
            CMetadataInfo_SetManager(m_classPointer, argstrManager.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Reads the manager field through the shared getter sequence.
        /// </summary>
        internal string GetManager()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetManager(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// Sets the category field. The object pointer must already be set by Create or SetPointer.
        /// </summary>
        internal void SetCategory(string strCategory)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrCategory = new(strCategory);
            CMetadataInfo_SetCategory(m_classPointer, argstrCategory.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Reads the category field. The object pointer must already be set by Create or
        /// SetPointer.
        /// </summary>
        internal string GetCategory()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetCategory(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// Sets the comment field through a WGidrs_string pointer.
        /// </summary>
        internal void SetComment(string strComment)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrComment = new(strComment);
            CMetadataInfo_SetComment(m_classPointer, argstrComment.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Reads the comment field and returns GetBuffer's result.
        /// </summary>
        internal string GetComment()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetComment(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// Sets the description field through the shared setter sequence.
        /// </summary>
        internal void SetDescription(string strDescription)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrDescription = new(strDescription);
            CMetadataInfo_SetDescription(m_classPointer, argstrDescription.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// Reads the description field through the shared getter sequence.
        /// </summary>
        internal string GetDescription()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetDescription(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
        /// <summary>
        /// The creation time is passed as a string without any parsing or format check on the
        /// managed side, so the native library alone decides whether the text is acceptable.
        /// </summary>
        internal void SetCreationTime(string strCreationTime)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            WGidrs_string argstrCreationTime = new(strCreationTime);
            CMetadataInfo_SetCreationTime(m_classPointer, argstrCreationTime.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        /// <summary>
        /// The creation time comes back as a string, with no conversion to a date type.
        /// </summary>
        internal string GetCreationTime()
        {

            idrs_exception exc;

            exc = new idrs_exception();
            nint ptr = CMetadataInfo_GetCreationTime(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }

            WGidrs_string retVal = new(ptr, false);
            return retVal.GetBuffer();
        }
    }

}
