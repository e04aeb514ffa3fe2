using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// One network client's locking information (nl_client_lock_info).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct String2
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string value;
    }
}
