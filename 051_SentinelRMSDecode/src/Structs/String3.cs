using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// One secret of the licence (secrets).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct String3
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string value;
    }
}
