using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// A decoded licence revocation ticket in the newer format. struct_size carries the record
    /// size the library asks for.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct VRT_REVOKE_TICKET_INFO
    {
        public uint struct_size;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string feature_name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string feature_version;
        public int num_licenses;
    }
}
