/*
 * Collection of document types that can be read by key through Item or walked with foreach through
 * GetEnumerator.
 */
namespace IManage
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember marks Item as the type's default member.
    /// </summary>
    [ComImport, TypeIdentifier, DefaultMember("Item"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("AF184E91-4C77-44C5-A59C-1465CE63997C")]
    public interface IManDocumentTypes : IManObject
    {
        /// <summary>
        /// Index is marshalled as a VARIANT, so the caller can pass any value that converts to one;
        /// which keys match is up to the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IManDocumentType Item([In] [MarshalAs(UnmanagedType.Struct)] object Index);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
