// Stand-in for the Sentinel RMS licence service client: one licence the service holds.
using System;

namespace SentinelRMS
{
    public class LicenseInfo
    {
        public string FeatureName { get; set; }

        public string Version { get; set; }

        public string Description { get; set; }

        public string ActivationCode { get; set; }

        public string Eid { get; set; }

        public string VendorInfo { get; set; }

        /// <summary>Null for a licence that never ends.</summary>
        public DateTime? End { get; set; }

        public bool IsTrial { get; set; }

        public int TrialDaysTotal { get; set; }

        /// <summary>A licence counting the pages processed under it.</summary>
        public bool IsVolume { get; set; }

        /// <summary>0 for a volume licence without a limit.</summary>
        public int VolumeTotal { get; set; }

        public int VolumeUsed { get; set; }
    }
}
