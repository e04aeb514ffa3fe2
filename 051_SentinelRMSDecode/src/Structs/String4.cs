using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// One subnet of a site licence (site_lic_info).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct String4
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string value;
    }
}
