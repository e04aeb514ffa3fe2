/*
 * Full view of a user: the base code, state and creation date plus the user's update data, lock
 * flag, password expiry and signing certificates. A new instance has an empty certificate list and
 * AccountLocked set to false, while Data and PasswordExpirationDate stay null. The copy
 * constructor copies the base fields through MUserBaseInfo first, rebuilds Data with its runtime
 * type and gives the copy its own certificate list.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserInfo : MUserBaseInfo
    {
        #region MUserInfo Properties

        /// <summary>
        /// Signing certificates
        /// </summary>
        [JsonProperty(PropertyName = "signingCertificates")] public IList<MUserSigningCertificateBaseInfo> SigningCertificates
        { get; set; }
        = new List<MUserSigningCertificateBaseInfo>();

        #endregion MUserInfo Properties

        #region Constructors

        public MUserInfo() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// AccountLocked and PasswordExpirationDate are copied as they are, so a null from the
        /// source stays null even though new objects start with AccountLocked false.
        /// </summary>
        public MUserInfo(MUserInfo toCopy) : base(toCopy)
        {
            Data = toCopy.Data != null ? (MUserUpdateData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : default;
            AccountLocked = toCopy.AccountLocked;
            PasswordExpirationDate = toCopy.PasswordExpirationDate;
            // A null certificate list on the source makes this throw ArgumentNullException; the
            // certificate items are shared, not cloned.
            SigningCertificates = new List<MUserSigningCertificateBaseInfo>(toCopy.SigningCertificates);
        }

        #endregion Constructors

        /// <summary>
        /// Data
        /// </summary>
        [JsonProperty(PropertyName = "data")] public MUserUpdateData Data
        { get; set; }

        /// <summary>
        /// Account locked
        /// </summary>
        [JsonProperty(PropertyName = "accountLocked")] public bool? AccountLocked
        { get; set; }

        /// <summary>
        /// Password expiration date
        /// </summary>
        [JsonProperty(PropertyName = "passwordExpirationDate")] public DateTime? PasswordExpirationDate
        { get; set; }

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public override void Initialize()
        {
            // The base reset runs first, then AccountLocked goes back to false. Data, the expiry
            // date and the certificates are kept.
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
            // AccountLocked is a nullable bool, but a new or reinitialized object reports false
            // here rather than null.
            AccountLocked = false;
        }

        #endregion Specific fields initializer
    }
}
