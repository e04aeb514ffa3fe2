/*
 * Holds the password and lockout rules of enhanced user security as a JSON message. These cover
 * password enforcement, the first-login change and its exemption, password history and its size,
 * password validity, the no-expiry exemption, and lockout attempts and duration. Every default is
 * false or 0, which matches what C# gives these fields anyway, so a fresh instance and one after
 * Initialize look the same.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MUsersEnhancedSecurityConfiguration : IMessage
    {
        public MUsersEnhancedSecurityConfiguration()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copies all nine plain values; with no reference fields, the copy shares nothing with the
        /// source.
        /// </summary>
        public MUsersEnhancedSecurityConfiguration (MUsersEnhancedSecurityConfiguration toCopy)
        {
            EnforcePassword = toCopy.EnforcePassword;
            ChangePasswordAtFirstLogin = toCopy.ChangePasswordAtFirstLogin;
            AllowNoPasswordChangeAtFirstLogin = toCopy.AllowNoPasswordChangeAtFirstLogin;
            PasswordHistory = toCopy.PasswordHistory;
            PasswordHistorySize = toCopy.PasswordHistorySize;
            PasswordValidity = toCopy.PasswordValidity;
            AllowNoExpirePassword = toCopy.AllowNoExpirePassword;
            LockoutAttempts = toCopy.LockoutAttempts;
            LockoutDuration = toCopy.LockoutDuration;
        }

        [JsonProperty(PropertyName="enforcePassword")]
        public bool EnforcePassword;

        [JsonProperty(PropertyName="changePasswordAtFirstLogin")]
        public bool ChangePasswordAtFirstLogin;

        [JsonProperty(PropertyName="allowNoPasswordChangeAtFirstLogin")]
        public bool AllowNoPasswordChangeAtFirstLogin;

        [JsonProperty(PropertyName="passwordHistory")]
        public bool PasswordHistory;

        /// <summary>
        /// The size, validity and lockout values are integers with no unit or range stated here,
        /// and 0 is their default.
        /// </summary>
        [JsonProperty(PropertyName="passwordHistorySize")]
        public int PasswordHistorySize;

        [JsonProperty(PropertyName="passwordValidity")]
        public int PasswordValidity;

        [JsonProperty(PropertyName="allowNoExpirePassword")]
        public bool AllowNoExpirePassword;

        /// <summary>
        /// Plain int here, unlike the nullable LockoutAttempts on user update data, so this message
        /// always carries a number.
        /// </summary>
        [JsonProperty(PropertyName="lockoutAttempts")]
        public int LockoutAttempts;

        [JsonProperty(PropertyName="lockoutDuration")]
        public int LockoutDuration;

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// These values are written out even though they equal the field defaults, so that
        /// Initialize can return a used instance to this state.
        /// </summary>
        private void InitializeSpecificFields()
        {
            EnforcePassword = false;
            ChangePasswordAtFirstLogin = false;
            AllowNoPasswordChangeAtFirstLogin = false;
            PasswordHistory = false;
            PasswordHistorySize = 0;
            PasswordValidity = 0;
            AllowNoExpirePassword = false;
            LockoutAttempts = 0;
            LockoutDuration = 0;
        }
    }
}
