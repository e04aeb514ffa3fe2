/*
 * Holds one condition paired with a license type code: a condition type, an attribute name, a
 * condition value and the license type. Condition types are one-letter codes, A or G, and license
 * types are short codes. Each set has an ALL_ array listing its values. New and re-initialized
 * instances set the condition type to G, the group code. The copy constructor assigns all four
 * strings, and strings cannot change in place, so the copy is independent.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MLDAPUserLicenseTypeCondition : IMessage
    {
        #region ConditionType

        public static readonly String CONDITIONTYPE_ATTRIBUTE = "A";
        public static readonly String CONDITIONTYPE_GROUP = "G";

        public static readonly String[] ALL_CONDITIONTYPE = { CONDITIONTYPE_ATTRIBUTE, CONDITIONTYPE_GROUP };

        #endregion
        #region LicenseType

        /// <summary>
        /// The six two-letter codes pair a first letter G or C with a second letter F, W or R. T is
        /// the seventh code. These strings match the DEFAULTLICENSETYPE_ values in the
        /// configuration message, for example GF in both.
        /// </summary>
        public static readonly String LICENSETYPE_GUARANTEED_FULL = "GF";
        public static readonly String LICENSETYPE_GUARANTEED_NO_WORKFLOW = "GW";
        public static readonly String LICENSETYPE_GUARANTEED_READ_ONLY = "GR";
        public static readonly String LICENSETYPE_CONCURRENT_FULL = "CF";
        public static readonly String LICENSETYPE_CONCURRENT_NO_WORKFLOW = "CW";
        public static readonly String LICENSETYPE_CONCURRENT_READ_ONLY = "CR";
        public static readonly String LICENSETYPE_TECHNICAL = "T";

        /// <summary>
        /// The array holds all seven license codes in declaration order.
        /// </summary>
        public static readonly String[] ALL_LICENSETYPE = { LICENSETYPE_GUARANTEED_FULL, LICENSETYPE_GUARANTEED_NO_WORKFLOW, LICENSETYPE_GUARANTEED_READ_ONLY, LICENSETYPE_CONCURRENT_FULL, LICENSETYPE_CONCURRENT_NO_WORKFLOW, LICENSETYPE_CONCURRENT_READ_ONLY, LICENSETYPE_TECHNICAL };

        #endregion

        [JsonProperty(PropertyName = "conditionType")]
        public String ConditionType;
        [JsonProperty(PropertyName = "attributeName")]
        public String AttributeName;
        [JsonProperty(PropertyName = "conditionValue")]
        public String ConditionValue;
        [JsonProperty(PropertyName = "licenseType")]
        public String LicenseType;

        public MLDAPUserLicenseTypeCondition()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MLDAPUserLicenseTypeCondition(MLDAPUserLicenseTypeCondition toCopy)
        {
            ConditionType = toCopy.ConditionType;
            AttributeName = toCopy.AttributeName;
            ConditionValue = toCopy.ConditionValue;
            LicenseType = toCopy.LicenseType;
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Resets ConditionType to the group code. AttributeName, ConditionValue and LicenseType
        /// keep their values.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
            // Only the condition type gets a default. The other three strings stay null until set.
            ConditionType = CONDITIONTYPE_GROUP;
        }

        #endregion
    }
}
