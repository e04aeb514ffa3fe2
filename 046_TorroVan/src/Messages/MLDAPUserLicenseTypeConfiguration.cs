/*
 * Groups an Update flag, a default license type code and a list of license type conditions into
 * one message. The default codes are the same seven strings as the condition's license codes, and
 * the ALL_ array lists all of them. New and re-initialized instances set Update to true and leave
 * the default code null. The copy constructor gives the copy its own list holding the same
 * condition objects.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MLDAPUserLicenseTypeConfiguration : IMessage
    {
        #region DefaultLicenseType

        public static readonly String DEFAULTLICENSETYPE_GUARANTEED_FULL = "GF";
        public static readonly String DEFAULTLICENSETYPE_GUARANTEED_NO_WORKFLOW = "GW";
        public static readonly String DEFAULTLICENSETYPE_GUARANTEED_READ_ONLY = "GR";
        public static readonly String DEFAULTLICENSETYPE_CONCURRENT_FULL = "CF";
        public static readonly String DEFAULTLICENSETYPE_CONCURRENT_NO_WORKFLOW = "CW";
        public static readonly String DEFAULTLICENSETYPE_CONCURRENT_READ_ONLY = "CR";
        public static readonly String DEFAULTLICENSETYPE_TECHNICAL = "T";

        /// <summary>
        /// This array holds the seven default codes in declaration order.
        /// </summary>
        public static readonly String[] ALL_DEFAULTLICENSETYPE = { DEFAULTLICENSETYPE_GUARANTEED_FULL, DEFAULTLICENSETYPE_GUARANTEED_NO_WORKFLOW, DEFAULTLICENSETYPE_GUARANTEED_READ_ONLY, DEFAULTLICENSETYPE_CONCURRENT_FULL, DEFAULTLICENSETYPE_CONCURRENT_NO_WORKFLOW, DEFAULTLICENSETYPE_CONCURRENT_READ_ONLY, DEFAULTLICENSETYPE_TECHNICAL };

        #endregion

        [JsonProperty(PropertyName = "update")]
        public bool Update;
        [JsonProperty(PropertyName = "defaultLicenseType")]
        public String DefaultLicenseType;
        /// <summary>
        /// The list starts empty rather than null, so code that adds to a new instance does not
        /// first have to create it.
        /// </summary>
        [JsonProperty(PropertyName = "conditions")]
        public IList<MLDAPUserLicenseTypeCondition> Conditions = new List<MLDAPUserLicenseTypeCondition>();

        public MLDAPUserLicenseTypeConfiguration()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MLDAPUserLicenseTypeConfiguration(MLDAPUserLicenseTypeConfiguration toCopy)
        {
            Update = toCopy.Update;
            // Because the elements are shared, changing a condition through the copy also changes
            // the source's condition. A null Conditions on the source makes the List constructor
            // throw.
            Conditions = new List<MLDAPUserLicenseTypeCondition>(toCopy.Conditions); // not deep copied
            DefaultLicenseType = toCopy.DefaultLicenseType;
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Resets Update to true but keeps DefaultLicenseType and the condition list.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
            Update = true;
        }

        #endregion
    }
}
