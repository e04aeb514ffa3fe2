/*
 * Builds profile search criteria: each Add call pairs an imProfileAttributeID with a string value
 * and returns an IManProfileSearchParameter.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("BBA41FC1-C28D-40C6-9534-9596604D869A")]
    public interface IManProfileSearchParameters : IManObject
    {
        /// <summary>
        /// ValueToAdd is always passed as a BSTR, whatever the attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IManProfileSearchParameter Add([In] imProfileAttributeID AttributeToAdd, [In, MarshalAs(UnmanagedType.BStr)] string ValueToAdd);
    }
}
