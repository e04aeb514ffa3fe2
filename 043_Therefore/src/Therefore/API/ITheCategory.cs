using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Therefore.API
{
    [Guid("6B5575DA-64E1-473A-B477-44DB12154011")]
    [TypeIdentifier]
    [ComImport]
    public interface ITheCategory
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Load([In] int nCtgryNo, [In][MarshalAs(UnmanagedType.Interface)] TheServer pServer);

        /// <summary>
        /// GetFieldByIndex takes a position, while GetFieldByFieldNo takes a field number, and the
        /// two keys should not be mixed. The dispatch IDs are 4 and 5 here but 3 and 4 on the case
        /// definition, so late-bound callers cannot reuse IDs across the two interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TheCategoryField GetFieldByIndex([In] int nIx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TheCategoryField GetFieldByFieldNo([In] int nFieldNo);

        [DispId(9)]
        int FieldCount { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(10)]
        string Name { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(15)]
        int CtgryNo { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(20)]
        int SubCtgryFieldIx { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// By COM interop default, bFilterMode is marshalled as a VARIANT_BOOL. The server is
        /// passed again here as an interface pointer, alongside the field number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TheObjectList GetKeywords([In] int nFieldNo, [In] bool bFilterMode,
            [In][MarshalAs(UnmanagedType.Interface)] TheServer pServer);

        /// <summary>
        /// IsAutoAppendField answers per field number, while AutoAppendMode below is a single
        /// read-only value for the whole category.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        bool IsAutoAppendField([In] int nFieldNo);

        [DispId(32)]
        TheAutoAppendMode AutoAppendMode { [DispId(32), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
