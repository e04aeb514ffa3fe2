/*
 * Reports an object's kind as an imObjectType value.
 */
namespace IManage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// No InterfaceType is given, so the interface defaults to dual.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("34A9EDB0-ED43-47A9-B511-CB2A2833513F")]
    public interface IManObjectType
    {
        [DispId(0x60020000)]
        imObjectType ObjectType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
