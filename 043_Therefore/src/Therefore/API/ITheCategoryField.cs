/*
 * Declares a COM interface that describes a single category field. Most of its properties are
 * read-only; setters exist only on Caption, DefaultVal, IndexType, Mandatory, Visible and
 * CaseSensitive. Every accessor is an InternalCall routed through the COM runtime. String values
 * cross as BSTRs, which the runtime converts to and from .NET strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Therefore.API
{
    /// <summary>
    /// Member order fixes the native slot order of this dual interface. Adding a member anywhere
    /// but the end shifts every later slot, so existing calls would land on the wrong native
    /// method.
    /// </summary>
    [Guid("F7DFD5AA-4D35-4519-BD1C-5D7A82DE7723")]
    [TypeIdentifier]
    [ComImport]
    public interface ITheCategoryField
    {
        [DispId(1)]
        string ColName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Caption and DefaultVal have BSTR setters as well as getters. Assigning null passes a
        /// null BSTR to the native side.
        /// </summary>
        [DispId(2)]
        string Caption { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        string ForeignCol { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(4)]
        string DefaultVal { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        int FieldNo { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(12)]
        int BelongsTo { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// IndexType is a plain int in both directions, so no enum check happens on the .NET side
        /// before a value is sent.
        /// </summary>
        [DispId(13)]
        int IndexType { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(15)]
        TheCategoryFieldType FieldType { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(16)]
        int TypeNo { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// On the native side, Mandatory, Visible and CaseSensitive are VARIANT_BOOLs, and the
        /// runtime converts each one to and from a .NET bool.
        /// </summary>
        [DispId(19)]
        bool Mandatory { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(19), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(20)]
        bool Visible { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(21)]
        bool CaseSensitive { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(21), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(22)]
        string IndexDataFieldName { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(23)]
        TheTypeGroup TypeGroup { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// IsSingleKeyword and IsMultipleKeyword are separate read-only flags. Nothing in this
        /// interface ties them together, so read each one directly rather than inferring one from
        /// the other.
        /// </summary>
        [DispId(29)]
        bool IsSingleKeyword { [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(30)]
        bool IsMultipleKeyword { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(31)]
        bool IsForeignDatatype { [DispId(31), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(34)]
        int BelongsToTable { [DispId(34), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(36)]
        TheCounterMode CounterMode { [DispId(36), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(37)]
        TheDependencyMode DependencyMode { [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
