using System;
using System.Collections.Generic;
using System.Linq;
using SentinelRMS;

namespace IPSxCore
{
    /// <summary>
    /// The product's licence as the Sentinel RMS licence service holds it: one instance per
    /// process, made by Create, re-read by ReInit when the licence changes.
    /// </summary>
    public class Safenet2
    {
        private static Safenet2 instance;

        private readonly LicenseService service;

        private Safenet2(string server)
        {
            service = new LicenseService(server);
            ReInit();
        }

        public static Safenet2 Instance
        {
            get { return instance; }
        }

        public static bool HasInstance
        {
            get { return instance != null; }
        }

        /// <param name="server">Licence server; null for the local licence service.</param>
        public static Safenet2 Create(string server)
        {
            instance = new Safenet2(server);
            Feature.ResetActiveFeatures();
            return instance;
        }

        /// <summary>Reads the licences the service holds again.</summary>
        public void ReInit()
        {
            service.Refresh();
            Features = service.Licenses.Select(l => new Feature(l)).ToList();
        }

        /// <summary>Every feature of the licence, granted or not.</summary>
        public List<Feature> Features { get; private set; }

        public string SerialNumber
        {
            get { return service.LockCode; }
        }

        /// <summary>True while no feature of the licence has an end date.</summary>
        public bool Perpetual
        {
            get { return Features.All(f => f.End == null); }
        }

        /// <summary>The earliest end date of the licence's features.</summary>
        public DateTime LicenseEnd
        {
            get { return Features.Where(f => f.End != null).Select(f => f.End.Value).DefaultIfEmpty(DateTime.MaxValue).Min(); }
        }

        public string LastError
        {
            get { return service.LastError; }
        }

        /// <summary>Asks the service for the feature; true only when it grants it.</summary>
        public bool Request(string safenetId)
        {
            return service.Request(safenetId, null) == LicenseService.Success;
        }

        /// <summary>Sends an activation to the service; true only when it installs it.</summary>
        public bool Activate(string activation)
        {
            bool activated = service.Activate(activation) == LicenseService.Success;
            if (activated)
                ReInit();
            return activated;
        }
    }
}
