using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// A decoded licence revocation ticket in the older format: the feature it revokes and how
    /// many licences.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct VLSrevocationTicketInfoT
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string feature_name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string feature_version;
        public int num_licenses;
    }
}
