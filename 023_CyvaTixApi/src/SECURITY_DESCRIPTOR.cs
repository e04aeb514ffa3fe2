/*
 * Follows the field order and widths of the absolute-format Windows SECURITY_DESCRIPTOR. Because a
 * C# struct is laid out sequentially by default, it matches that layout when marshalled.
 */
using System;
using System.Security.AccessControl;

namespace CyvaTixApi
{
    internal struct SECURITY_DESCRIPTOR
    {
        public byte revision;
        public byte size;
        public short control;
        public IntPtr owner;
        public IntPtr group;
        public IntPtr sacl;
        public IntPtr dacl;
    }
}
