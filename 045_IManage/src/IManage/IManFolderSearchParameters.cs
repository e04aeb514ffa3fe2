/*
 * Builds folder search criteria: each Add call pairs an imFolderAttributeID with a string value
 * and returns an IManFolderSearchParameter.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("CB2E010E-35B0-46B6-8909-5679A2C5918F")]
    public interface IManFolderSearchParameters : IManObject
    {
        /// <summary>
        /// ValueToAdd is always passed as a BSTR, whatever the attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IManFolderSearchParameter Add([In] imFolderAttributeID AttributeToAdd, [In, MarshalAs(UnmanagedType.BStr)] string ValueToAdd);
    }
}
