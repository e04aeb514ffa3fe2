/*
 * Declares a COM interface for a document and its streams. Calls pass through the COM runtime, so
 * a failing HRESULT from native code is raised as a .NET exception. Archive appears twice with
 * different dispatch IDs, and C# tells the two apart by their parameter lists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Therefore.API
{
    [Guid("B424414B-57A5-41F4-8EB8-10B0F996C4C9")]
    [TypeIdentifier]
    [ComImport]
    public interface ITheDocument
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Close();

        /// <summary>
        /// pstrFilename is in/out. The caller's string is sent as a BSTR, and whatever string the
        /// native side leaves in it replaces the caller's variable after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Create([In][Out][MarshalAs(UnmanagedType.BStr)] ref string pstrFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Retrieve(
            [In] int nDocNo,
            [In][MarshalAs(UnmanagedType.BStr)] string strFolder,
            [In][MarshalAs(UnmanagedType.Interface)] TheServer pServer);

        /// <summary>
        /// This Archive and the four-argument one at dispatch ID 32 are distinct native methods. C#
        /// picks between them by argument count, and the int each returns comes straight from
        /// native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int Archive(
            [In][MarshalAs(UnmanagedType.Interface)] TheServer pServer,
            [In] int nReplaceDocNo);

        [DispId(8)]
        int StreamCount { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExtractStream([In] int nStreamNo, [In][MarshalAs(UnmanagedType.BStr)] string strDir);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        int AddStream([In][MarshalAs(UnmanagedType.BStr)] string strFilename,
                      [In][MarshalAs(UnmanagedType.BStr)] string strStreamName,
                      [In] int nFormNo);

        /// <summary>
        /// The IndexData getter and setter both pass the object as a COM interface pointer, which
        /// the .NET side wraps in a runtime callable wrapper.
        /// </summary>
        [DispId(17)]
        TheIndexData IndexData { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        int Archive([In][MarshalAs(UnmanagedType.Interface)] TheServer pServer, [In] int nReplaceDocNo,
                    [In][MarshalAs(UnmanagedType.BStr)] string strCheckInComment, [In] bool bAllowUI);

        /// <summary>
        /// pstrOriginalName is out-only, so the native side allocates the BSTR, and the runtime
        /// frees it after copying it into a .NET string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void GetStreamInfo([In] int nStreamNo, [MarshalAs(UnmanagedType.BStr)] out string pstrOriginalName);
    }
}
