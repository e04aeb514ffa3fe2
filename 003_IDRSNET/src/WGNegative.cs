/*
 * Exposes a native image negation operation from idrsc16.dll in two forms. The instance form keeps
 * a native object, made by Create from a CIDRS pointer and freed by Destroy only when this wrapper
 * created it. The static form passes the CIDRS pointer directly, so it needs no object. Each form
 * has an overload that also takes a CPolygon. Every argument is reduced to its native pointer,
 * null becomes zero, and any positive error code raises a CIDRSException.
 */
using System.Runtime.InteropServices;


namespace IDRSNET
{
    // Define a wrapper class for the C++ CNegative
    internal class WGNegative : WrapperGlue
    {
        // Import functions from the DLL
        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CNegative_Create")]
        private static extern nint CNegative_Create(nint argIDRS, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CNegative_Destroy")]
        private static extern void CNegative_Destroy(nint argCNegative, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "IsNullObject")]
        private static extern int IsNullObject(nint argCObjPtr);

        /// <summary>
        /// Negative and Negative2 take the object pointer from Create. Negative3 and Negative4 take
        /// a CIDRS pointer instead, which lets the static overloads work without an instance.
        /// </summary>
        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CNegative_Negative")]
        private static extern void CNegative_Negative(nint argCNegative, nint argImage, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CNegative_Negative2")]
        private static extern void CNegative_Negative2(nint argCNegative, nint argImage, nint argPolygon, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CNegative_Negative3")]
        private static extern void CNegative_Negative3(nint argIDRS, nint argImage, ref idrs_exception pargException);

        [DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CNegative_Negative4")]
        private static extern void CNegative_Negative4(nint argIDRS, nint argImage, nint argPolygon, ref idrs_exception pargException);




        // Constructor
        internal WGNegative(nint ptr, bool isFromCreate = false)
        {
            WrapperGlue.SetDllImportResolver(); // Set the DllImportResolver
            this.m_classPointer = ptr;
            // With isFromCreate true, Destroy frees the pointer. With false, the wrapper only
            // borrows it.
            this.m_isClassPointerFromCreate = isFromCreate;
        }

        // Implement the Create method
        internal nint Create(CIDRS argIDRS)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            // Ownership is cleared first, so a failed create that throws leaves nothing for
            // Destroy to free.
            m_isClassPointerFromCreate = false;
            // A null CIDRS is passed as a zero pointer rather than rejected here, so the native
            // create call decides what to do with it.
            m_classPointer = CNegative_Create(argIDRS == null ? System.IntPtr.Zero : argIDRS.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
            m_isClassPointerFromCreate = true;
            return m_classPointer;
        }

        // Constructor
        internal WGNegative()
        {
            WrapperGlue.SetDllImportResolver(); // Set the DllImportResolver
        }

        // Implement the Destroy method
        internal void Destroy()
        {
            // Destroy does nothing for borrowed or already zeroed pointers, which makes repeated
            // calls harmless.
            if (!m_isClassPointerFromCreate || m_classPointer == System.IntPtr.Zero)
            {
                return;
            }

            idrs_exception exc;

            exc = new idrs_exception();
            CNegative_Destroy(m_classPointer, ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
            // The pointer is zeroed only after a successful native destroy, so it is kept when
            // that call throws.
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
            this.m_classPointer = ptr;
            // An adopted pointer is never owned, so Destroy will skip it.
            this.m_isClassPointerFromCreate = false;
        }
        internal void Negative(CImage argImage)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            // Uses the created object. A null image reaches the native call as a zero pointer.
            CNegative_Negative(m_classPointer, argImage == null ? System.IntPtr.Zero : argImage.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        internal void Negative(CImage argImage, CPolygon argPolygon)
        {
            idrs_exception exc;

            exc = new idrs_exception();
            // Same as the one-argument form, with the polygon pointer passed as well. A null
            // polygon becomes zero.
            CNegative_Negative2(m_classPointer, argImage == null ? System.IntPtr.Zero : argImage.GetPointer(), argPolygon == null ? System.IntPtr.Zero : argPolygon.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        internal static void Negative(CIDRS argIDRS, CImage argImage)
        {
            // No constructor runs before a static call, so the resolver is set here before the
            // import is used.
            SetDllImportResolver();

            idrs_exception exc;

            exc = new idrs_exception();
            CNegative_Negative3(argIDRS == null ? System.IntPtr.Zero : argIDRS.GetPointer(), argImage == null ? System.IntPtr.Zero : argImage.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
        internal static void Negative(CIDRS argIDRS, CImage argImage, CPolygon argPolygon)
        {
            // Same as the static two-argument form, with the polygon pointer passed as well. Each
            // null argument becomes a zero pointer.
            SetDllImportResolver();

            idrs_exception exc;

            exc = new idrs_exception();
            CNegative_Negative4(argIDRS == null ? System.IntPtr.Zero : argIDRS.GetPointer(), argImage == null ? System.IntPtr.Zero : argImage.GetPointer(), argPolygon == null ? System.IntPtr.Zero : argPolygon.GetPointer(), ref exc);
            if (exc.ErrorCode > 0)
            {
                throw new CIDRSException(exc);
            }
        }
    }

}
