/*
 * Collection of folders that supports enumeration, a count, an overflow flag, sorting with a
 * caller-supplied comparer and access by position.
 */
namespace IManage
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("199A4B65-9600-49B8-BECB-29AD3CF56F37")]
    public interface IManFolders : IManObject
    {
        /// <summary>
        /// The custom marshaler exposes the COM IEnumVARIANT as a .NET IEnumerator, so foreach
        /// yields each folder as an object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        [DispId(0x60020001)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020003)]
        bool Overflow { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Sort takes an IManObjectSort; a .NET class implementing that interface can be passed,
        /// and its Less method is what compares the folders.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Sort([In, MarshalAs(UnmanagedType.Interface)] IManObjectSort __MIDL__IManFolders0001);
        /// <summary>
        /// Index is a plain int; whether positions start at zero or one is decided by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IManFolder ItemByIndex([In] int Index);
    }
}
