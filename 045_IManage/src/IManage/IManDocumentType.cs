/*
 * COM interface exposing a document type's name and application extension as read-only strings;
 * these objects are read from IManDocumentTypes.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("61737311-0E3A-4F71-A959-66EF3CBFFE3D")]
    public interface IManDocumentType : IManObject
    {
        [DispId(0x60020000)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Marshalled as a BSTR, read-only like Name.
        /// </summary>
        [DispId(0x60020004)]
        string ApplicationExtension { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
