/*
 * Favorites folder typed as an IManFolder; it redeclares ObjectID, so the ID is read as a BSTR
 * through this interface.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("6A70CE1C-38B1-43F3-9F1E-C98CAF1B7B0B")]
    public interface IManFavoritesFolder : IManFolder
    {
        [DispId(0x60010002)]
        string ObjectID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
