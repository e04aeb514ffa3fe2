/*
 * Describes a user search as a JSON message. It extends the common search criteria with text
 * filters, contact fields, group and basket membership codes, an index-card filter and license
 * types. Fixed code strings for languages, license types and sort columns sit alongside, and each
 * set is also gathered into an ALL_ array in declaration order. The copy constructor first lets
 * the base copy its own state, then rebuilds each nested object through the copy constructor of
 * its runtime type, so a subclass instance stays a subclass in the copy. Initialize resets only
 * the base state, because this class adds no defaults of its own.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MUserSearchCriteria : MSearchCriteria
    {
        public MUserSearchCriteria()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The base copy constructor runs first. Strings are assigned directly, nested MCode and
        /// filter objects are rebuilt through Activator, and LicenseTypes gets a new list.
        /// </summary>
        public MUserSearchCriteria (MUserSearchCriteria toCopy)
            : base(toCopy)
        {
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
            // Activator.CreateInstance(type, new object[] {source}) calls the constructor of the
            // source's own runtime type that takes one argument of that type. If that type lacks
            // such a constructor, the call throws MissingMethodException. A null source stays null
            // rather than being passed on.
            AuthenticationMethod = toCopy.AuthenticationMethod != null ? (MCode) (Activator.CreateInstance(toCopy.AuthenticationMethod.GetType(), new object[] {toCopy.AuthenticationMethod})) : null;
            Email = toCopy.Email;
            Phone = toCopy.Phone;
            Mobile = toCopy.Mobile;
            Gender = toCopy.Gender;
            Language = toCopy.Language;
            // The index-card filter group is rebuilt the same way, so the copy holds its own
            // filter group object rather than the source's.
            FilterOnIndexCard = toCopy.FilterOnIndexCard != null ? (MDCObjectSearchFilterGroup) (Activator.CreateInstance(toCopy.FilterOnIndexCard.GetType(), new object[] {toCopy.FilterOnIndexCard})) : null;
            // The nine basket codes (allowed, supervised and creatable, each plain, directly and
            // indirectly) and the two group codes below all follow this null-checked pattern.
            BasketAllowed = toCopy.BasketAllowed != null ? (MCode) (Activator.CreateInstance(toCopy.BasketAllowed.GetType(), new object[] {toCopy.BasketAllowed})) : null;
            BasketAllowedDirectly = toCopy.BasketAllowedDirectly != null ? (MCode) (Activator.CreateInstance(toCopy.BasketAllowedDirectly.GetType(), new object[] {toCopy.BasketAllowedDirectly})) : null;
            BasketAllowedIndirectly = toCopy.BasketAllowedIndirectly != null ? (MCode) (Activator.CreateInstance(toCopy.BasketAllowedIndirectly.GetType(), new object[] {toCopy.BasketAllowedIndirectly})) : null;
            BasketSupervised = toCopy.BasketSupervised != null ? (MCode) (Activator.CreateInstance(toCopy.BasketSupervised.GetType(), new object[] {toCopy.BasketSupervised})) : null;
            BasketSupervisedDirectly = toCopy.BasketSupervisedDirectly != null ? (MCode) (Activator.CreateInstance(toCopy.BasketSupervisedDirectly.GetType(), new object[] {toCopy.BasketSupervisedDirectly})) : null;
            BasketSupervisedIndirectly = toCopy.BasketSupervisedIndirectly != null ? (MCode) (Activator.CreateInstance(toCopy.BasketSupervisedIndirectly.GetType(), new object[] {toCopy.BasketSupervisedIndirectly})) : null;
            BasketCreatable = toCopy.BasketCreatable != null ? (MCode) (Activator.CreateInstance(toCopy.BasketCreatable.GetType(), new object[] {toCopy.BasketCreatable})) : null;
            BasketCreatableDirectly = toCopy.BasketCreatableDirectly != null ? (MCode) (Activator.CreateInstance(toCopy.BasketCreatableDirectly.GetType(), new object[] {toCopy.BasketCreatableDirectly})) : null;
            BasketCreatableIndirectly = toCopy.BasketCreatableIndirectly != null ? (MCode) (Activator.CreateInstance(toCopy.BasketCreatableIndirectly.GetType(), new object[] {toCopy.BasketCreatableIndirectly})) : null;
            InGroup = toCopy.InGroup != null ? (MCode) (Activator.CreateInstance(toCopy.InGroup.GetType(), new object[] {toCopy.InGroup})) : null;
            NotInGroup = toCopy.NotInGroup != null ? (MCode) (Activator.CreateInstance(toCopy.NotInGroup.GetType(), new object[] {toCopy.NotInGroup})) : null;
            LicenseType = toCopy.LicenseType;
            // new List<string>(...) gives the copy its own list, so adding or removing license
            // types on one object leaves the other unchanged. If the source's LicenseTypes was set
            // to null, this line throws ArgumentNullException.
            LicenseTypes = new List<string>(toCopy.LicenseTypes);
        }

        /// <summary>
        /// These are the fourteen language codes, kept as static readonly strings. Language is a
        /// plain string, so nothing in this class limits it to these values.
        /// </summary>
        public static readonly string LANGUAGE_ENGLISH = "EN";
        public static readonly string LANGUAGE_FRENCH = "FR";
        public static readonly string LANGUAGE_DUTCH = "NL";
        public static readonly string LANGUAGE_GERMAN = "DE";
        public static readonly string LANGUAGE_SPANISH = "ES";
        public static readonly string LANGUAGE_ITALIAN = "IT";
        public static readonly string LANGUAGE_PORTUGUESE = "PT";
        public static readonly string LANGUAGE_FINNISH = "FI";
        public static readonly string LANGUAGE_SWEDISH = "SV";
        public static readonly string LANGUAGE_DANISH = "DA";
        public static readonly string LANGUAGE_NORWEGIAN = "NO";
        public static readonly string LANGUAGE_RUSSIAN = "RU";
        public static readonly string LANGUAGE_JAPANESE = "JA";
        public static readonly string LANGUAGE_ARABIC = "AR";

        /// <summary>
        /// Lists the fourteen language codes in the order declared above. Static fields initialize
        /// in textual order, so each element reads a constant that is already set. Moving this
        /// array above the constants would fill it with nulls, and the same holds for every ALL_
        /// array in this class.
        /// </summary>
        public static readonly string[] ALL_LANGUAGE =
            new string[]
            {
                LANGUAGE_ENGLISH,
                LANGUAGE_FRENCH,
                LANGUAGE_DUTCH,
                LANGUAGE_GERMAN,
                LANGUAGE_SPANISH,
                LANGUAGE_ITALIAN,
                LANGUAGE_PORTUGUESE,
                LANGUAGE_FINNISH,
                LANGUAGE_SWEDISH,
                LANGUAGE_DANISH,
                LANGUAGE_NORWEGIAN,
                LANGUAGE_RUSSIAN,
                LANGUAGE_JAPANESE,
                LANGUAGE_ARABIC,
            };

        /// <summary>
        /// Seven license type codes: for example, the guaranteed full type is "GF", the concurrent
        /// read-only type is "CR", and the technical type is the single letter "T".
        /// </summary>
        public static readonly string LICENSETYPE_GUARANTEED_FULL = "GF";
        public static readonly string LICENSETYPE_GUARANTEED_NO_WORKFLOW = "GW";
        public static readonly string LICENSETYPE_GUARANTEED_READ_ONLY = "GR";
        public static readonly string LICENSETYPE_CONCURRENT_FULL = "CF";
        public static readonly string LICENSETYPE_CONCURRENT_NO_WORKFLOW = "CW";
        public static readonly string LICENSETYPE_CONCURRENT_READ_ONLY = "CR";
        public static readonly string LICENSETYPE_TECHNICAL = "T";

        public static readonly string[] ALL_LICENSETYPE =
            new string[]
            {
                LICENSETYPE_GUARANTEED_FULL,
                LICENSETYPE_GUARANTEED_NO_WORKFLOW,
                LICENSETYPE_GUARANTEED_READ_ONLY,
                LICENSETYPE_CONCURRENT_FULL,
                LICENSETYPE_CONCURRENT_NO_WORKFLOW,
                LICENSETYPE_CONCURRENT_READ_ONLY,
                LICENSETYPE_TECHNICAL,
            };

        /// <summary>
        /// The same seven codes appear again under LICENSETYPES_ names with identical values, so a
        /// code from either set matches the other. This set is named after the LicenseTypes list
        /// field.
        /// </summary>
        public static readonly string LICENSETYPES_GUARANTEED_FULL = "GF";
        public static readonly string LICENSETYPES_GUARANTEED_NO_WORKFLOW = "GW";
        public static readonly string LICENSETYPES_GUARANTEED_READ_ONLY = "GR";
        public static readonly string LICENSETYPES_CONCURRENT_FULL = "CF";
        public static readonly string LICENSETYPES_CONCURRENT_NO_WORKFLOW = "CW";
        public static readonly string LICENSETYPES_CONCURRENT_READ_ONLY = "CR";
        public static readonly string LICENSETYPES_TECHNICAL = "T";

        public static readonly string[] ALL_LICENSETYPES =
            new string[]
            {
                LICENSETYPES_GUARANTEED_FULL,
                LICENSETYPES_GUARANTEED_NO_WORKFLOW,
                LICENSETYPES_GUARANTEED_READ_ONLY,
                LICENSETYPES_CONCURRENT_FULL,
                LICENSETYPES_CONCURRENT_NO_WORKFLOW,
                LICENSETYPES_CONCURRENT_READ_ONLY,
                LICENSETYPES_TECHNICAL,
            };

        /// <summary>
        /// Sort column codes. The creation date column uses the shortened code "CRDATE" rather than
        /// its full name.
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
        public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
        public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";

        public static readonly string[] ALL_SORTING_SORTCOLUMN =
            new string[]
            {
                SORTING_SORTCOLUMN_CODE,
                SORTING_SORTCOLUMN_LABEL,
                SORTING_SORTCOLUMN_DESCRIPTION,
                SORTING_SORTCOLUMN_CREATION_DATE,
            };

        /// <summary>
        /// The three text fragments, like every other string and object field here, start as null,
        /// because InitializeSpecificFields sets none of them.
        /// </summary>
        [JsonProperty(PropertyName="codeContaining")]
        public string CodeContaining;

        [JsonProperty(PropertyName="labelContaining")]
        public string LabelContaining;

        [JsonProperty(PropertyName="descriptionContaining")]
        public string DescriptionContaining;

        /// <summary>
        /// This nested code object is null by default, and the copy constructor rebuilds it through
        /// its own copy constructor.
        /// </summary>
        [JsonProperty(PropertyName="authenticationMethod")]
        public MCode AuthenticationMethod;

        [JsonProperty(PropertyName="email")]
        public string Email;

        [JsonProperty(PropertyName="phone")]
        public string Phone;

        [JsonProperty(PropertyName="mobile")]
        public string Mobile;

        [JsonProperty(PropertyName="gender")]
        public string Gender;

        [JsonProperty(PropertyName="language")]
        public string Language;

        /// <summary>
        /// Filter group applied to users' index cards; it stays null unless set.
        /// </summary>
        [JsonProperty(PropertyName="filterOnIndexCard")]
        public MDCObjectSearchFilterGroup FilterOnIndexCard;

        [JsonProperty(PropertyName="basketAllowed")]
        public MCode BasketAllowed;

        [JsonProperty(PropertyName="basketAllowedDirectly")]
        public MCode BasketAllowedDirectly;

        [JsonProperty(PropertyName="basketAllowedIndirectly")]
        public MCode BasketAllowedIndirectly;

        [JsonProperty(PropertyName="basketSupervised")]
        public MCode BasketSupervised;

        [JsonProperty(PropertyName="basketSupervisedDirectly")]
        public MCode BasketSupervisedDirectly;

        [JsonProperty(PropertyName="basketSupervisedIndirectly")]
        public MCode BasketSupervisedIndirectly;

        [JsonProperty(PropertyName="basketCreatable")]
        public MCode BasketCreatable;

        [JsonProperty(PropertyName="basketCreatableDirectly")]
        public MCode BasketCreatableDirectly;

        [JsonProperty(PropertyName="basketCreatableIndirectly")]
        public MCode BasketCreatableIndirectly;

        /// <summary>
        /// Group codes for membership and non-membership, each optional and null by default.
        /// </summary>
        [JsonProperty(PropertyName="inGroup")]
        public MCode InGroup;

        [JsonProperty(PropertyName="notInGroup")]
        public MCode NotInGroup;

        /// <summary>
        /// LicenseType holds one code and LicenseTypes several. The two constant sets above offer
        /// the same seven values for each.
        /// </summary>
        [JsonProperty(PropertyName="licenseType")]
        public string LicenseType;

        /// <summary>
        /// Starts as an empty list, so callers can add to it on a freshly built object without a
        /// null check.
        /// </summary>
        [JsonProperty(PropertyName="licenseTypes")]
        public IList<string> LicenseTypes = new List<string>();

        /// <summary>
        /// Resets the base search state. This class's own filters and LicenseTypes keep their
        /// values, because InitializeSpecificFields is empty.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty because the fields added here have no defaults besides null and the empty
        /// LicenseTypes list.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
