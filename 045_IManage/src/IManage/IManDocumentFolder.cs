/*
 * COM interface for a document folder: its object ID, additional properties, owning database,
 * description and name, child folders and a root flag. Name and Description are the only writable
 * properties, and Update is the only method.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The interface is IUnknown-based, so members bind to vtable slots by declaration order;
    /// reordering or inserting members would call the wrong COM method.
    /// </summary>
    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("E0A72865-9E79-4AA1-9574-25C6DED1DDC6")]
    public interface IManDocumentFolder : IManFolder
    {
        /// <summary>
        /// ObjectID is declared again, hiding the member inherited through IManFolder; calls made
        /// through an IManDocumentFolder reference use this declaration.
        /// </summary>
        [DispId(0x60010002)]
        string ObjectID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60020000)]
        IManAdditionalProperties AdditionalProperties { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020002)]
        IManDatabase Database { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020003)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6002000b)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// SubFolders hands back an IManFolders collection, which can be counted, sorted, indexed
        /// and enumerated.
        /// </summary>
        [DispId(0x60020013)]
        IManFolders SubFolders { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update();

        [DispId(0x60020020)]
        bool IsRoot { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
