using System;
using System.Collections.Generic;
using System.Linq;
using SentinelRMS;

namespace IPSxCore
{
    /// <summary>
    /// One feature of the product's licence, and the checks the programs make against the
    /// licence service (Safenet2). A feature is activated only when the service grants it; the
    /// answer is kept until ResetActiveFeatures.
    /// </summary>
    public class Feature
    {
        // Feature ids of the licence behind the Has... checks. The version feature follows the
        // IPS_<version>_ naming of the product's version-bound features.
        private const string VersionFeature = "IPS_12";
        private const string BackgroundProcessingFeature = "IPS_10X_Service";
        private const string ShareFeature = "IPS_10X_Share";
        private const string FingerprintFeature = "IPS_10X_Fingerprint";
        private const string InvoiceFeature = "IPS_10X_Invoice";
        private const string InvoiceAdvFeature = "IPS_10X_Invoice_Advanced";
        private const string ExpressInvoiceFeature = "IPS_10X_Express_Invoice";
        private const string IhqcFeature = "IPS_10X_iHQC";
        private const string DemoFeature = "IPS_10X_Demo";

        // Input sources every licence includes; any other source needs the feature of its name.
        private static readonly string[] FreeSources = { "isis", "folder", "scanner" };

        private static readonly Dictionary<string, bool> checkedFeatures = new Dictionary<string, bool>();

        private readonly LicenseInfo license;

        internal Feature(LicenseInfo license)
        {
            this.license = license;
        }

        #region Instance

        public string SafenetId
        {
            get { return license.FeatureName; }
        }

        public string Name
        {
            get { return string.IsNullOrEmpty(license.Description) ? license.FeatureName : license.Description; }
        }

        /// <summary>The code the feature was activated with: an AID, or an activation code of the old style.</summary>
        public string ActivationCode
        {
            get { return license.ActivationCode; }
        }

        public string Eid
        {
            get { return license.Eid; }
        }

        /// <summary>An AID is a GUID; any other activation code is of the old style.</summary>
        public bool OldStyle
        {
            get { return !string.IsNullOrEmpty(ActivationCode) && !Guid.TryParse(ActivationCode, out _); }
        }

        internal DateTime? End
        {
            get { return license.End; }
        }

        internal bool IsTrialLicense
        {
            get { return license.IsTrial; }
        }

        internal string HiddenData
        {
            get { return license.VendorInfo; }
        }

        public bool IsVolume
        {
            get { return license.IsVolume; }
        }

        public bool IsLimited
        {
            get { return license.IsVolume && license.VolumeTotal > 0; }
        }

        public int VolumeTotal
        {
            get { return license.VolumeTotal; }
        }

        public int VolumeLeft
        {
            get { return Math.Max(0, license.VolumeTotal - license.VolumeUsed); }
        }

        /// <summary>Set once 80% of a limited volume is used.</summary>
        public bool VolumeAlert
        {
            get { return IsLimited && VolumeLeft * 5 <= VolumeTotal; }
        }

        public string VolumeInfo
        {
            get { return IsLimited ? string.Format("{0}/{1}", VolumeLeft, VolumeTotal) : "unlimited"; }
        }

        #endregion

        #region Checks

        /// <summary>Asks the licence service once for the feature; false while no licence service was created.</summary>
        public static bool IsActivated(string safenetId)
        {
            if (string.IsNullOrEmpty(safenetId) || !Safenet2.HasInstance)
                return false;

            lock (checkedFeatures)
            {
                if (!checkedFeatures.TryGetValue(safenetId, out bool active))
                {
                    active = Safenet2.Instance.Request(safenetId);
                    checkedFeatures[safenetId] = active;
                }
                return active;
            }
        }

        public static bool IsActivated(FeatureType type)
        {
            return IsActivated(type.ToString());
        }

        /// <summary>Forgets every answer, so the next checks ask the service again.</summary>
        public static void ResetActiveFeatures()
        {
            lock (checkedFeatures)
                checkedFeatures.Clear();
        }

        /// <summary>The features of the licence the service grants.</summary>
        public static List<Feature> ActiveFeatures
        {
            get
            {
                if (!Safenet2.HasInstance || Safenet2.Instance.Features == null)
                    return new List<Feature>();
                return Safenet2.Instance.Features.Where(f => IsActivated(f.SafenetId)).ToList();
            }
        }

        public static string GetLastError()
        {
            return Safenet2.HasInstance ? Safenet2.Instance.LastError : null;
        }

        public static bool IsVersionActivated()
        {
            return IsActivated(VersionFeature);
        }

        public static bool HasBackgroundProcessing()
        {
            return IsActivated(BackgroundProcessingFeature);
        }

        public static bool HasShare()
        {
            return IsActivated(ShareFeature);
        }

        public static bool HasFingerprint()
        {
            return IsActivated(FingerprintFeature);
        }

        public static bool HasInvoiceAdv()
        {
            return IsActivated(InvoiceAdvFeature);
        }

        public static bool HasAnyInvoice()
        {
            return HasInvoiceAdv() || IsActivated(InvoiceFeature) || IsActivated(ExpressInvoiceFeature);
        }

        public static bool HasIhqc()
        {
            return IsActivated(IhqcFeature);
        }

        /// <summary>The feature an input source needs, or null for the sources every licence includes.</summary>
        public static string MapToFeature(string sourceId)
        {
            if (string.IsNullOrEmpty(sourceId) || FreeSources.Contains(sourceId, StringComparer.InvariantCultureIgnoreCase))
                return null;
            return "IPS_10X_" + sourceId;
        }

        #endregion

        #region Trial

        private static Feature TrialFeature
        {
            get { return ActiveFeatures.FirstOrDefault(f => f.IsTrialLicense); }
        }

        public static bool IsTrial
        {
            get { return TrialFeature != null; }
        }

        public static bool IsDemo
        {
            get { return IsActivated(DemoFeature); }
        }

        /// <summary>-1 when no trial licence is granted.</summary>
        public static int TrialDaysTotal
        {
            get { return TrialFeature != null ? TrialFeature.license.TrialDaysTotal : -1; }
        }

        /// <summary>Whole days to the end of the trial licence; -1 when there is none or it has no end.</summary>
        public static int TrialDaysLeft
        {
            get
            {
                var trial = TrialFeature;
                if (trial == null || trial.End == null)
                    return -1;
                return Math.Max(0, (int)Math.Ceiling((trial.End.Value - DateTime.Now).TotalDays));
            }
        }

        public static string TrialTitle
        {
            get { return string.Format("Trial version: {0} of {1} days left", TrialDaysLeft, TrialDaysTotal); }
        }

        #endregion

        #region Hidden data

        /// <summary>The data a granted feature's licence carries (e.g. the connector chosen once).</summary>
        public static string GetHiddenData()
        {
            return ActiveFeatures.Select(f => f.HiddenData).FirstOrDefault(d => !string.IsNullOrEmpty(d));
        }

        /// <summary>Sends the activation file the wizard made to the licence service, then checks again.</summary>
        public static bool UpdateHiddenData(string activationFile)
        {
            if (!Safenet2.HasInstance)
                return false;
            bool activated = Safenet2.Instance.Activate(activationFile);
            ResetActiveFeatures();
            return activated;
        }

        #endregion
    }
}
