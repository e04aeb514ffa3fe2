/*
 * COM interface for reading a document class: its name and ID as BSTR strings, the required
 * fields, and whether a subclass is required. It also offers a search over the class's subclasses
 * that returns an IManDocumentClasses collection. Every member here is read-only.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("5D65E6C4-5C85-46A0-8A9C-08FAC6C1CB57")]
    public interface IManDocumentClass : IManObject
    {
        [DispId(0x60020000)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60020001)]
        string ID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The search text travels as a BSTR and the result as an interface pointer; how searchType
        /// and SearchAtBegin narrow the matches is decided by the COM server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IManDocumentClasses GetSubClasses([In, MarshalAs(UnmanagedType.BStr)] string SearchCriteria, [In] imSearchAttributeType searchType, [In] bool SearchAtBegin);

        [DispId(0x60020007)]
        IManAttributeSelections RequiredFields { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020008)]
        bool SubClassRequired { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
