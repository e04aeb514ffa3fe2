/*
 * Collection of sessions; its single method opens an entry for a server name and returns it as an
 * IManSession.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("28E58F1A-5936-4178-BA30-FD85571AA739")]
    public interface IManSessions : IManObject
    {
        /// <summary>
        /// ServerName travels as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IManSession Add([In, MarshalAs(UnmanagedType.BStr)] string ServerName);
    }
}
