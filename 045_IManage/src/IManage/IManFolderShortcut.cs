/*
 * Folder shortcut typed as an IManFolder, which can be resolved to the folder it refers to and
 * reports that target's object type.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("4E64888A-55F5-4F9D-B4FD-64BC15A157AB")]
    public interface IManFolderShortcut : IManFolder
    {
        /// <summary>
        /// Resolve returns the target as an IManFolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IManFolder Resolve();

        [DispId(0x60030002)]
        IManObjectType TargetType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
