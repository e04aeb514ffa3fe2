/*
 * Carries the editable base fields of a user record (localized labels and descriptions,
 * credentials, contact details, preferences and license type) as a JSON message whose wire names
 * come from the JsonProperty attributes. A new instance gets empty label and description lists
 * from the property initializers, then a Normal date format and a GuaranteedFull license from
 * InitializeSpecificFields. Calling Initialize later re-applies only those two enum defaults on an
 * existing object. The copy constructor builds its own lists and time zone code but does not apply
 * the defaults, so every field mirrors the source.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserBaseData : IMessage
    {
        #region MUserBaseData Properties

        /// <summary>
        /// Labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")] public IList<MLocalizedLabel> Labels
        { get; set; }
        = new List<MLocalizedLabel>();

        /// <summary>
        /// Descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")] public IList<MLocalizedDescription> Descriptions
        { get; set; }
        = new List<MLocalizedDescription>();

        /// <summary>
        /// Password
        /// </summary>
        [JsonProperty(PropertyName = "password")] public string Password
        { get; set; }

        /// <summary>
        /// Language
        /// </summary>
        [JsonProperty(PropertyName = "language")] public ELanguage? Language
        { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        [JsonProperty(PropertyName = "email")] public string Email
        { get; set; }

        /// <summary>
        /// Phone
        /// </summary>
        [JsonProperty(PropertyName = "phone")] public string Phone
        { get; set; }

        /// <summary>
        /// Mobile
        /// </summary>
        [JsonProperty(PropertyName = "mobile")] public string Mobile
        { get; set; }

        /// <summary>
        /// Gender
        /// </summary>
        [JsonProperty(PropertyName = "gender")] public EUserGender? Gender
        { get; set; }

        /// <summary>
        /// Date format
        /// </summary>
        [JsonProperty(PropertyName = "dateFormat")] public EUserDateFormat DateFormat
        { get; set; }

        /// <summary>
        /// Time zone
        /// </summary>
        [JsonProperty(PropertyName = "timeZone")] public MCode TimeZone
        { get; set; }

        /// <summary>
        /// User license type
        /// </summary>
        [JsonProperty(PropertyName = "userLicenseType")] public EUserLicenseType UserLicenseType
        { get; set; }

        #endregion MUserBaseData Properties

        #region Constructors

        /// <summary>
        /// Property initializers run before this body, so Labels and Descriptions are already empty
        /// lists when the two enum defaults are set.
        /// </summary>
        public MUserBaseData() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// toCopy must not be null. InitializeSpecificFields is not called here, so DateFormat and
        /// UserLicenseType come from the source rather than from the defaults.
        /// </summary>
        public MUserBaseData(MUserBaseData toCopy)
        {
            // A new list is filled from the source items, so adding or removing entries on the
            // copy leaves toCopy's list unchanged; the items themselves are not cloned. A null
            // source list makes the List constructor throw ArgumentNullException.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            Password = toCopy.Password;
            Language = toCopy.Language;
            Email = toCopy.Email;
            Phone = toCopy.Phone;
            Mobile = toCopy.Mobile;
            Gender = toCopy.Gender;
            DateFormat = toCopy.DateFormat;
            // Activator.CreateInstance calls the constructor of the runtime type that accepts the
            // source object, so an MCode subclass stays that subclass in the copy. A null time
            // zone stays null.
            TimeZone = toCopy.TimeZone != null ? (MCode)Activator.CreateInstance(toCopy.TimeZone.GetType(), toCopy.TimeZone) : default;
            UserLicenseType = toCopy.UserLicenseType;
        }

        #endregion Constructors

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public virtual void Initialize()
        {
            // Lists, strings and nullable fields keep their current values; only DateFormat and
            // UserLicenseType are reset.
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
            DateFormat = EUserDateFormat.Normal;
            UserLicenseType = EUserLicenseType.GuaranteedFull;
        }

        #endregion Specific fields initializer
    }
}
