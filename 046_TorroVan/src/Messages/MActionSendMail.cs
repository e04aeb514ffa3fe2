using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionSendMail.
    /// </summary>
    [Serializable]
    public class MActionSendMail
        : MAction
    {
        /// <summary>
        /// From and Address are plain strings; this class does not check their format.
        /// </summary>
        [JsonProperty(PropertyName = "from")] public string From; // string
        [JsonProperty(PropertyName = "address")] public string Address; // string
        [JsonProperty(PropertyName = "preferPDF")] public bool PreferPDF; // bool
        /// <summary>
        /// All recipient and content lists start empty rather than null, and the copy constructor
        /// relies on this to pass them to new List.
        /// </summary>
        [JsonProperty(PropertyName = "emailFields")] public IList<MCode> EmailFields = new List<MCode>(); // IList<MCode>
        [JsonProperty(PropertyName = "users")] public IList<MCode> Users = new List<MCode>(); // IList<MCode>
        [JsonProperty(PropertyName = "userGroups")] public IList<MCode> UserGroups = new List<MCode>(); // IList<MCode>
        [JsonProperty(PropertyName = "userFields")] public IList<MCode> UserFields = new List<MCode>(); // IList<MCode>
        [JsonProperty(PropertyName = "userGroupFields")] public IList<MCode> UserGroupFields = new List<MCode>(); // IList<MCode>
        /// <summary>
        /// Subject and the body lists hold one MLocalizedString per entry.
        /// </summary>
        [JsonProperty(PropertyName = "subject")] public IList<MLocalizedString> Subject = new List<MLocalizedString>(); // IList<MLocalizedString>
        [JsonProperty(PropertyName = "body")] public IList<MLocalizedString> Body = new List<MLocalizedString>(); // IList<MLocalizedString>
        [JsonProperty(PropertyName = "bodyAsHtml")] public IList<MLocalizedString> BodyAsHtml = new List<MLocalizedString>(); // IList<MLocalizedString>
        [JsonProperty(PropertyName = "objectsIdAsAttachment")] public IList<string> ObjectsIdAsAttachment = new List<string>(); // IList<string>

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionSendMail()
            : base()
        {
            // Only PreferPDF has a default, false.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionSendMail(MActionSendMail toCopy)
            : base(toCopy)
        {
            From = toCopy.From;
            Address = toCopy.Address;
            // Each list is rebuilt, so adding or removing recipients on the copy leaves the source
            // lists unchanged.
            EmailFields = new List<MCode>(toCopy.EmailFields);
            Users = new List<MCode>(toCopy.Users);
            UserGroups = new List<MCode>(toCopy.UserGroups);
            UserFields = new List<MCode>(toCopy.UserFields);
            UserGroupFields = new List<MCode>(toCopy.UserGroupFields);
            Subject = new List<MLocalizedString>(toCopy.Subject);
            Body = new List<MLocalizedString>(toCopy.Body);
            BodyAsHtml = new List<MLocalizedString>(toCopy.BodyAsHtml);
            ObjectsIdAsAttachment = new List<string>(toCopy.ObjectsIdAsAttachment);
            PreferPDF = toCopy.PreferPDF;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Specific fields initializer: set the fields to their default values. (API v2)
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Stated as false explicitly, so calling Initialize resets a value that was set to
            // true.
            PreferPDF = false;
        }
    }
}
