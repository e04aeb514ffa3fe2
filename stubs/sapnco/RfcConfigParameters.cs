// Stand-in for the SAP .NET Connector 3 (sapnco): the parameters of an RFC destination, keyed by
// the names of the RFC connection parameters.
using System.Collections.Generic;

namespace SAP.Middleware.Connector
{
    public class RfcConfigParameters : Dictionary<string, string>
    {
        public const string Name = "NAME";
        public const string User = "USER";
        public const string Password = "PASSWD";
        public const string Client = "CLIENT";
        public const string Language = "LANG";
        public const string AppServerHost = "ASHOST";
        public const string SystemNumber = "SYSNR";
        public const string MessageServerHost = "MSHOST";
        public const string MessageServerService = "MSSERV";
        public const string SystemID = "SYSID";
        public const string LogonGroup = "GROUP";
        public const string SAPRouter = "SAPROUTER";
        public const string Trace = "TRACE";
        public const string AbapDebug = "ABAP_DEBUG";

        internal string Get(string key) => TryGetValue(key, out var value) ? value : null;
    }
}
