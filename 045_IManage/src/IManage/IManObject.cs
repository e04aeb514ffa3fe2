/*
 * Base interface inherited by the collection, search-parameter, session and string types here,
 * giving each an object type and a string object ID.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3B34D56B-4C64-4042-AA07-F7D5A88E38E4")]
    public interface IManObject
    {
        /// <summary>
        /// ObjectType returns an IManObjectType, whose own ObjectType property yields the
        /// imObjectType value.
        /// </summary>
        [DispId(0x60010000)]
        IManObjectType ObjectType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60010002)]
        string ObjectID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
