/*
 * Extends the user node settings with options for an upload step: a nullable mobile-capture flag,
 * a skip expression, server, login and password strings, a request code, a unit settings id, name
 * expressions, gender, email, mobile, a language code, a parent expression, object type and save
 * field codes, and a Min and Max count. Construction and Initialize first apply the MWFNodeUI
 * defaults, then set Min and Max to 1. The copy constructor copies strings and nullable numbers
 * directly and clones the two MCode fields by their runtime type.
 */
using Newtonsoft.Json;
using System;

/// node user Language
namespace TorroVan.Messages
{
    [Serializable]
    public class MWFNodeUpload : MWFNodeUI
    {
        // A language can be expressed via any of the variable below:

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
        /// ALL_LANGUAGE gathers the 14 language codes above. Language is a free string and is not
        /// checked against this array in this class.
        /// </summary>
        public static readonly string[] ALL_LANGUAGE = { LANGUAGE_ENGLISH, LANGUAGE_FRENCH, LANGUAGE_DUTCH, LANGUAGE_GERMAN, LANGUAGE_SPANISH, LANGUAGE_ITALIAN, LANGUAGE_PORTUGUESE, LANGUAGE_FINNISH, LANGUAGE_SWEDISH, LANGUAGE_DANISH, LANGUAGE_NORWEGIAN, LANGUAGE_RUSSIAN, LANGUAGE_JAPANESE, LANGUAGE_ARABIC };

        [JsonProperty(PropertyName = "isMobileCaptureUpload")]
        public bool? IsMobileCaptureUpload;

        [JsonProperty(PropertyName = "skipNodeExpression")]
        public string SkipNodeExpression;

        [JsonProperty(PropertyName = "server")]
        public string Server;

        [JsonProperty(PropertyName = "login")]
        public string Login;

        [JsonProperty(PropertyName = "password")]
        public string Password;

        [JsonProperty(PropertyName = "requestCode")]
        public string RequestCode;

        [JsonProperty(PropertyName = "unitSettingsId")]
        public long? UnitSettingsId;

        [JsonProperty(PropertyName = "firstNameExpression")]
        public string FirstNameExpression;

        [JsonProperty(PropertyName = "lastNameExpression")]
        public string LastNameExpression;

        [JsonProperty(PropertyName = "gender")]
        public string Gender;

        [JsonProperty(PropertyName = "email")]
        public string Email;

        [JsonProperty(PropertyName = "mobile")]
        public string Mobile;

        [JsonProperty(PropertyName = "language")]
        public string Language;

        [JsonProperty(PropertyName = "parentExpression")]
        public string ParentExpression;

        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType;

        [JsonProperty(PropertyName = "saveField")]
        public MCode SaveField;

        /// <summary>
        /// Min and Max are plain ints, and nothing here keeps Min at or below Max. Both default to
        /// 1, so a fresh node reads Min 1, Max 1.
        /// </summary>
        [JsonProperty(PropertyName = "min")]
        public int Min;

        [JsonProperty(PropertyName = "max")]
        public int Max;

        public MWFNodeUpload()
        {
            InitializeSpecificFields();
        }

        public MWFNodeUpload(MWFNodeUpload toCopy) : base(toCopy)
        {
            IsMobileCaptureUpload = toCopy.IsMobileCaptureUpload;
            SkipNodeExpression = toCopy.SkipNodeExpression;
            Server = toCopy.Server;
            Login = toCopy.Login;
            Password = toCopy.Password;
            RequestCode = toCopy.RequestCode;
            UnitSettingsId = toCopy.UnitSettingsId;
            FirstNameExpression = toCopy.FirstNameExpression;
            LastNameExpression = toCopy.LastNameExpression;
            Gender = toCopy.Gender;
            Email = toCopy.Email;
            Mobile = toCopy.Mobile;
            Language = toCopy.Language;
            ParentExpression = toCopy.ParentExpression;
            // ObjectType and SaveField are the only fields rebuilt through Activator. The strings
            // are shared with the source, and since strings are immutable, neither object can
            // change them under the other.
            ObjectType = (null != toCopy.ObjectType) ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : default(MCode);
            Min = toCopy.Min;
            Max = toCopy.Max;
            SaveField = (null != toCopy.SaveField) ? (MCode)Activator.CreateInstance(toCopy.SaveField.GetType(), toCopy.SaveField) : default(MCode);
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// This runs after MWFNodeUI's InitializeSpecificFields, because the base constructor or
        /// base.Initialize comes first, so these two values are applied last.
        /// </summary>
        private void InitializeSpecificFields()
        {
            Min = 1;
            Max = 1;
        }
    }
}
