/*
 * Bit flags for optional modules that combine with |; for example, DRS | BarCode is 0x0006, and
 * All sets all sixteen low bits.
 */
using System;

namespace CyvaTixApi
{
    [Flags]
    public enum Modules
    {
        None = 0,
        DRS = 0x0002,
        BarCode = 0x0004,
        Preprocessing = 0x0008,
        Formatting = 0x0010,
        LeadTools = 0x0020,
        FingerPrint = 0x0040,
        ImageFile = 0x0080,
        SnowBound = 0x0100,
        Format6 = 0x1000,
        All = 0xffff,
    }
}
