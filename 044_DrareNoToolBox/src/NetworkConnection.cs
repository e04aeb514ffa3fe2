namespace DrareNo.ToolBox {
    using System;
    using System.ComponentModel;
    using System.Net;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An open connection to a network share (\\server\share) with the given credentials, for as
    /// long as the object lives: Windows networking (WNetAddConnection2) connects it, Dispose
    /// cancels it. Where Windows networking is not available the constructor throws.
    /// </summary>
    class NetworkConnection : IDisposable {
        readonly string _networkName;

        public NetworkConnection(string networkName, string username, string password)
            : this(networkName, new NetworkCredential(username, password)) {
        }

        public NetworkConnection(string networkName, ICredentials credentials) {
            _networkName = networkName;
            var credential = credentials.GetCredential(null, "");
            var userName = credential == null || string.IsNullOrEmpty(credential.Domain)
                ? credential?.UserName
                : credential.Domain + "\\" + credential.UserName;
            var netResource = new NetResource {
                Scope = ResourceScope.GlobalNetwork,
                ResourceType = ResourceType.Disk,
                DisplayType = ResourceDisplaytype.Share,
                RemoteName = networkName
            };
            int result;
            try {
                result = WNetAddConnection2(netResource, credential?.Password, string.IsNullOrEmpty(userName) ? null : userName, 0);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
                throw new ICException(ErrorCode.NotSupported, "Network connection not supported",
                                      "Cannot connect to " + networkName + ": no Windows networking on this system");
            }
            if (result != 0) {
                throw new ICException(ErrorCode.CannotConnect, "Network connection failed",
                                      "Cannot connect to " + networkName + ": " + new Win32Exception(result).Message);
            }
        }

        public void Dispose() {
            WNetCancelConnection2(_networkName, 0, true);
        }

        [DllImport("mpr.dll")]
        static extern int WNetAddConnection2(NetResource netResource, string password, string username, int flags);

        [DllImport("mpr.dll")]
        static extern int WNetCancelConnection2(string name, int flags, bool force);

        [StructLayout(LayoutKind.Sequential)]
        class NetResource {
            public ResourceScope Scope;
            public ResourceType ResourceType;
            public ResourceDisplaytype DisplayType;
            public int Usage;
            public string LocalName;
            public string RemoteName;
            public string Comment;
            public string Provider;
        }

        enum ResourceScope { GlobalNetwork = 2 }

        enum ResourceType { Disk = 1 }

        enum ResourceDisplaytype { Share = 3 }
    }
}
