/*
 * Write-only string list as seen here: the one member appends a value, with no way to read values
 * back through this interface.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("A19CE0AA-922E-4025-B38C-AB3D5E4F2D02")]
    public interface IManStrings : IManObject
    {
        /// <summary>
        /// newVal is marshalled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.BStr)] string newVal);
    }
}
