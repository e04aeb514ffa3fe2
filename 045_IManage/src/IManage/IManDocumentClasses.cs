/*
 * Collection of document classes, such as the one GetSubClasses returns; its only member exposes
 * the items for enumeration.
 */
namespace IManage
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("FB172A09-25BB-4025-A143-C5C15041471C")]
    public interface IManDocumentClasses : IManObject
    {
        /// <summary>
        /// The custom marshaler wraps the COM IEnumVARIANT in a .NET IEnumerator, so foreach can
        /// walk the classes as objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
