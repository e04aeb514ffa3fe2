using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserBaseData
    /// </summary>
    [Serializable()]
    public class MUserBaseData : IMessage
    {

        /// <summary>
        /// Constant LANGUAGE_ENGLISH
        /// </summary>
        public static readonly string LANGUAGE_ENGLISH = "EN";

        /// <summary>
        /// Constant LANGUAGE_FRENCH
        /// </summary>
        public static readonly string LANGUAGE_FRENCH = "FR";

        /// <summary>
        /// Constant LANGUAGE_DUTCH
        /// </summary>
        public static readonly string LANGUAGE_DUTCH = "NL";

        /// <summary>
        /// Constant LANGUAGE_GERMAN
        /// </summary>
        public static readonly string LANGUAGE_GERMAN = "DE";

        /// <summary>
        /// Constant LANGUAGE_SPANISH
        /// </summary>
        public static readonly string LANGUAGE_SPANISH = "ES";

        /// <summary>
        /// Constant LANGUAGE_ITALIAN
        /// </summary>
        public static readonly string LANGUAGE_ITALIAN = "IT";

        /// <summary>
        /// Constant LANGUAGE_PORTUGUESE
        /// </summary>
        public static readonly string LANGUAGE_PORTUGUESE = "PT";

        /// <summary>
        /// Constant LANGUAGE_FINNISH
        /// </summary>
        public static readonly string LANGUAGE_FINNISH = "FI";

        /// <summary>
        /// Constant LANGUAGE_SWEDISH
        /// </summary>
        public static readonly string LANGUAGE_SWEDISH = "SV";

        /// <summary>
        /// Constant LANGUAGE_DANISH
        /// </summary>
        public static readonly string LANGUAGE_DANISH = "DA";

        /// <summary>
        /// Constant LANGUAGE_NORWEGIAN
        /// </summary>
        public static readonly string LANGUAGE_NORWEGIAN = "NO";

        /// <summary>
        /// Constant LANGUAGE_RUSSIAN
        /// </summary>
        public static readonly string LANGUAGE_RUSSIAN = "RU";

        /// <summary>
        /// Constant LANGUAGE_JAPANESE
        /// </summary>
        public static readonly string LANGUAGE_JAPANESE = "JA";

        /// <summary>
        /// Constant LANGUAGE_ARABIC
        /// </summary>
        public static readonly string LANGUAGE_ARABIC = "AR";

        /// <summary>
        /// Constant ALL_LANGUAGE
        /// </summary>
        public static readonly string[] ALL_LANGUAGE = { LANGUAGE_ENGLISH, LANGUAGE_FRENCH, LANGUAGE_DUTCH, LANGUAGE_GERMAN, LANGUAGE_SPANISH, LANGUAGE_ITALIAN, LANGUAGE_PORTUGUESE, LANGUAGE_FINNISH, LANGUAGE_SWEDISH, LANGUAGE_DANISH, LANGUAGE_NORWEGIAN, LANGUAGE_RUSSIAN, LANGUAGE_JAPANESE, LANGUAGE_ARABIC };


        /// <summary>
        /// Constant GENDER_MALE
        /// </summary>
        public static readonly string GENDER_MALE = "M";

        /// <summary>
        /// Constant GENDER_FEMALE
        /// </summary>
        public static readonly string GENDER_FEMALE = "F";

        /// <summary>
        /// Constant GENDER_OTHER
        /// </summary>
        public static readonly string GENDER_OTHER = "O";

        /// <summary>
        /// Constant ALL_GENDER
        /// </summary>
        public static readonly string[] ALL_GENDER = { GENDER_MALE, GENDER_FEMALE, GENDER_OTHER };


        /// <summary>
        /// Constant DATEFORMAT_NORMAL
        /// </summary>
        public static readonly string DATEFORMAT_NORMAL = "N";

        /// <summary>
        /// Constant DATEFORMAT_INVERTED
        /// </summary>
        public static readonly string DATEFORMAT_INVERTED = "I";

        /// <summary>
        /// Constant ALL_DATEFORMAT
        /// </summary>
        public static readonly string[] ALL_DATEFORMAT = { DATEFORMAT_NORMAL, DATEFORMAT_INVERTED };


        /// <summary>
        /// Constant USERLICENSETYPE_GUARANTEED_FULL
        /// </summary>
        public static readonly string USERLICENSETYPE_GUARANTEED_FULL = "GF";

        /// <summary>
        /// Constant USERLICENSETYPE_GUARANTEED_NO_WORKFLOW
        /// </summary>
        public static readonly string USERLICENSETYPE_GUARANTEED_NO_WORKFLOW = "GW";

        /// <summary>
        /// Constant USERLICENSETYPE_GUARANTEED_READ_ONLY
        /// </summary>
        public static readonly string USERLICENSETYPE_GUARANTEED_READ_ONLY = "GR";

        /// <summary>
        /// Constant USERLICENSETYPE_CONCURRENT_FULL
        /// </summary>
        public static readonly string USERLICENSETYPE_CONCURRENT_FULL = "CF";

        /// <summary>
        /// Constant USERLICENSETYPE_CONCURRENT_NO_WORKFLOW
        /// </summary>
        public static readonly string USERLICENSETYPE_CONCURRENT_NO_WORKFLOW = "CW";

        /// <summary>
        /// Constant USERLICENSETYPE_CONCURRENT_READ_ONLY
        /// </summary>
        public static readonly string USERLICENSETYPE_CONCURRENT_READ_ONLY = "CR";

        /// <summary>
        /// Constant USERLICENSETYPE_TECHNICAL
        /// </summary>
        public static readonly string USERLICENSETYPE_TECHNICAL = "T";

        /// <summary>
        /// Constant ALL_USERLICENSETYPE
        /// </summary>
        public static readonly string[] ALL_USERLICENSETYPE = { USERLICENSETYPE_GUARANTEED_FULL, USERLICENSETYPE_GUARANTEED_NO_WORKFLOW, USERLICENSETYPE_GUARANTEED_READ_ONLY, USERLICENSETYPE_CONCURRENT_FULL, USERLICENSETYPE_CONCURRENT_NO_WORKFLOW, USERLICENSETYPE_CONCURRENT_READ_ONLY, USERLICENSETYPE_TECHNICAL };



        /// <summary>
        /// Creates a new instance of the class <see cref="MUserBaseData" />.
        /// </summary>
        public MUserBaseData()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserBaseData" />.
        /// </summary>
        public MUserBaseData(MUserBaseData toCopy)
        {
            // The lists are copied shallowly. The new list is separate, so adding to or removing
            // from one message's list does not affect the other, but the MLocalizedLabel and
            // MLocalizedDescription items are shared between both messages. If toCopy.Labels or
            // toCopy.Descriptions is null, the List constructor throws ArgumentNullException.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            this.Password = toCopy.Password;
            this.Language = toCopy.Language;
            this.Email = toCopy.Email;
            this.Phone = toCopy.Phone;
            this.Mobile = toCopy.Mobile;
            this.Gender = toCopy.Gender;
            this.DateFormat = toCopy.DateFormat;
            // Activator.CreateInstance uses the runtime type of the source, so a subclass of MCode
            // is cloned as that subclass and not cut down to MCode. This needs every such type to
            // have a public constructor that takes an instance of itself. A null time zone stays
            // null.
            this.TimeZone = toCopy.TimeZone != null ? (MCode)Activator.CreateInstance(toCopy.TimeZone.GetType(), toCopy.TimeZone) : null;
            this.UserLicenseType = toCopy.UserLicenseType;
        }

        /// <summary>
        /// Initialize any internal field
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize fields
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // These defaults are English, normal date order and guaranteed full licence. The copy
            // constructor skips them, so a copied object keeps whatever the source held, including
            // null.
            Language = LANGUAGE_ENGLISH;
            DateFormat = DATEFORMAT_NORMAL;
            // Each default must be one of the entries in the matching ALL_ array. These arrays are
            // the sets of allowed codes, so a new code has to be added both as a constant and to
            // its ALL_ list.
            UserLicenseType = USERLICENSETYPE_GUARANTEED_FULL;
        }
        #region Properties
       /// <summary>
        /// The labels property
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        /// <summary>
        /// The descriptions property
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();


        /// <summary>
        /// The password property
        /// </summary>
        [JsonProperty(PropertyName = "password")]
        public string Password;

        /// <summary>
        /// The language property
        /// </summary>
        [JsonProperty(PropertyName = "language")]
        public string Language;

        /// <summary>
        /// The email property
        /// </summary>
        [JsonProperty(PropertyName = "email")]
        public string Email;

        /// <summary>
        /// The phone property
        /// </summary>
        [JsonProperty(PropertyName = "phone")]
        public string Phone;

        /// <summary>
        /// The mobile property
        /// </summary>
        [JsonProperty(PropertyName = "mobile")]
        public string Mobile;

        /// <summary>
        /// The gender property
        /// </summary>
        [JsonProperty(PropertyName = "gender")]
        public string Gender;

        /// <summary>
        /// The dateFormat property
        /// </summary>
        [JsonProperty(PropertyName = "dateFormat")]
        public string DateFormat;

        /// <summary>
        /// The timeZone property
        /// </summary>
        [JsonProperty(PropertyName = "timeZone")]
        public MCode TimeZone;

        /// <summary>
        /// The userLicenseType property
        /// </summary>
        [JsonProperty(PropertyName = "userLicenseType")]
        public string UserLicenseType;

        #endregion
    }
}
