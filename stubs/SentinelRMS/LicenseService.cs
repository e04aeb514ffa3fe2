// Stand-in for the Sentinel RMS licence service client. No licence server, licence file or
// activation can be had here, so the service holds no licence: it lists none and refuses every
// feature it is asked for, every activation it is sent, and gives no lock code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SentinelRMS
{
    public class LicenseService
    {
        public const int Success = 0;
        public const int NoLicense = 1;
        public const int ActivationRefused = 2;

        private readonly List<LicenseInfo> licenses = new List<LicenseInfo>();

        /// <param name="server">Licence server to ask; null asks the local service.</param>
        public LicenseService(string server)
        {
            Server = string.IsNullOrEmpty(server) ? "localhost" : server;
        }

        public string Server { get; private set; }

        /// <summary>The licences the service holds.</summary>
        public IList<LicenseInfo> Licenses
        {
            get { return licenses.AsReadOnly(); }
        }

        /// <summary>The machine's lock code; none is given out here.</summary>
        public string LockCode
        {
            get { return string.Empty; }
        }

        public string LastError { get; private set; }

        /// <summary>Reads the licences again; there are still none.</summary>
        public void Refresh()
        {
            licenses.Clear();
        }

        /// <summary>Asks for one licence of a feature; Success only for a feature the service holds.</summary>
        public int Request(string featureName, string version)
        {
            if (licenses.Any(l => l.FeatureName == featureName && (version == null || l.Version == version)))
                return Success;

            LastError = string.Format("Feature {0} {1} is not licensed on {2}.", featureName, version, Server).Replace("  ", " ");
            return NoLicense;
        }

        /// <summary>Installs an activation (licence code or file); refused, no activation is made.</summary>
        public int Activate(string activation)
        {
            LastError = string.Format("Activation refused by {0}: no licence can be installed.", Server);
            return ActivationRefused;
        }
    }
}
