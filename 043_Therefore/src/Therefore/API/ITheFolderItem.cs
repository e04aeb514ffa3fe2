/*
 * Declares a COM interface for a folder item whose ID, folder number, name and Data values can
 * each be read and written through the COM runtime.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Therefore.API
{
    /// <summary>
    /// As on the folder interface, ToString sits at dispatch ID 0 and is named by DefaultMember.
    /// Late-bound reads of the default value and calls to ToString through this interface type
    /// therefore both reach native code.
    /// </summary>
    [Guid("A5FEE666-F4BA-4FD1-937D-A83D02B1FF95")]
    [DefaultMember("ToString")]
    [TypeIdentifier]
    [ComImport]
    public interface ITheFolderItem
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString();

        /// <summary>
        /// Each setter here is an InternalCall, so assigning ID, FolderNo, Name or Data is a native
        /// call rather than a change to a field held on the .NET side.
        /// </summary>
        [DispId(1)]
        int ID { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(2)]
        int FolderNo { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(3)]
        string Name { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        int Data { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
    }
}
