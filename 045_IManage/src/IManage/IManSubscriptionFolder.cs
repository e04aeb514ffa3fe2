/*
 * Subscription folder typed as an IManFolder; it redeclares ObjectID, so the ID is read as a BSTR
 * through this interface.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("AA36E0D7-98C2-4FD6-83F5-38106DD2A876")]
    public interface IManSubscriptionFolder : IManFolder
    {
        [DispId(0x60010002)]
        string ObjectID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
