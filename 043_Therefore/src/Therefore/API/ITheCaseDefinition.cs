/*
 * Declares a COM interface for a case definition. Each member is forwarded through the COM runtime
 * to native code. Strings cross as BSTRs, and objects, both parameters and results, cross as COM
 * interface pointers. The GUID together with TypeIdentifier lets this interface be treated as
 * equivalent to other declarations that carry the same GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Therefore.API
{
    /// <summary>
    /// No InterfaceType is given, so the interface is dual and its native slots follow declaration
    /// order. Reordering members, or inserting one before the end, changes which native method each
    /// call reaches.
    /// </summary>
    [Guid("A7A764D1-110C-4E45-88FD-1B759F338583")]
    [TypeIdentifier]
    [ComImport]
    public interface ITheCaseDefinition
    {
        /// <summary>
        /// Load receives the server as an interface pointer, so the .NET object passed in crosses
        /// to native code as a COM reference rather than as a managed value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Load(
            [In] int nCaseDefNo,
            [In][MarshalAs(UnmanagedType.Interface)] TheServer pServer);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TheCategoryField GetFieldByIndex([In] int nIx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TheCategoryField GetFieldByFieldNo([In] int nFieldNo);

        [DispId(8)]
        int FieldCount { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(9)]
        string Name { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(12)]
        int CaseDefinitionNo { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(15)]
        int FolderNo { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(25)]
        int SubCaseFieldIx { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
