/*
 * Comparer interface used by IManFolders.Sort; its single method decides the order of two
 * IManObject values.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("D80D6CF3-3D8B-43FC-9597-F4C03EF43DAF")]
    public interface IManObjectSort
    {
        /// <summary>
        /// Both objects arrive as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Less([In, MarshalAs(UnmanagedType.Interface)] IManObject object1, [In, MarshalAs(UnmanagedType.Interface)] IManObject object2);
    }
}
