/*
 * Declares a COM interface for a folder whose number, parent number and name can each be read and
 * written through the COM runtime.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Therefore.API
{
    /// <summary>
    /// DefaultMember, together with dispatch ID 0 (the IDispatch default-value ID), makes ToString
    /// the default member. Calling ToString on a reference typed as this interface runs the native
    /// method, not object.ToString.
    /// </summary>
    [DefaultMember("ToString")]
    [Guid("1A40AD1B-D35B-4109-A281-756039390119")]
    [TypeIdentifier]
    [ComImport]
    public interface ITheFolder
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString();

        [DispId(1)]
        int FolderNo { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(2)]
        int ParentFolderNo { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(4)]
        string Name { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
