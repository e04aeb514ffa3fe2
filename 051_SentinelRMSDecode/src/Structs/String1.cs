using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// One server's locking information (server_lock_info1 and server_lock_info2).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct String1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string value;
    }
}
