/*
 * Records one password history entry for a user: the user's code, the stored password string, the
 * digest method name and the date. The initializer sets nothing, so a new entry has a null User,
 * null strings and a PasswordDate of DateTime.MinValue. The copy constructor copies the strings
 * and the date directly and rebuilds User through its runtime type.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserPasswordHistoryInfo : IMessage
    {
        #region Constructors

        public MUserPasswordHistoryInfo() : base()
        {
            InitializeSpecificFields();
        }

        public MUserPasswordHistoryInfo(MUserPasswordHistoryInfo toCopy)
        {
            // A null User stays null. The strings are assigned directly, which is enough because
            // .NET strings are immutable.
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : default;
            Password = toCopy.Password;
            DigestMethod = toCopy.DigestMethod;
            PasswordDate = toCopy.PasswordDate;
        }

        #endregion Constructors

        #region MUserPasswordHistoryInfo Properties

        /// <summary>
        /// User
        /// </summary>
        [JsonProperty(PropertyName = "user")] public MCode User
        { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [JsonProperty(PropertyName = "password")] public string Password
        { get; set; }

        /// <summary>
        /// DigestMethod
        /// </summary>
        [JsonProperty(PropertyName = "digestMethod")] public string DigestMethod
        { get; set; }

        /// <summary>
        /// Date
        /// </summary>
        [JsonProperty(PropertyName = "passwordDate")] public DateTime PasswordDate
        { get; set; }

        #endregion MUserPasswordHistoryInfo Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize leaves all four fields as they are.
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
        }

        #endregion Specific fields initializer
    }
}
