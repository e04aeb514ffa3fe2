/*
 * Holds password and lockout settings as flat JSON values: password enforcement, first-login
 * change rules, history and its size, validity, and lockout attempts and duration. It has no base
 * class. The copy constructor copies every field by value. Initialize, like the constructor, sets
 * every field back to false or 0.
 */
namespace LanvaLio.Messages
{
    using System;

    using Newtonsoft.Json;

    [Serializable]
    public class MUsersEnhancedSecurityConfiguration : IMessage
    {
        public MUsersEnhancedSecurityConfiguration()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// No base constructor is called because the type only implements IMessage. A null toCopy
        /// throws NullReferenceException on the first line.
        /// </summary>
        public MUsersEnhancedSecurityConfiguration(MUsersEnhancedSecurityConfiguration toCopy)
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

        [JsonProperty(PropertyName = "enforcePassword")]
        public bool EnforcePassword { get; set; }

        [JsonProperty(PropertyName = "changePasswordAtFirstLogin")]
        public bool ChangePasswordAtFirstLogin { get; set; }

        [JsonProperty(PropertyName = "allowNoPasswordChangeAtFirstLogin")]
        public bool AllowNoPasswordChangeAtFirstLogin { get; set; }

        [JsonProperty(PropertyName = "passwordHistory")]
        public bool PasswordHistory { get; set; }

        /// <summary>
        /// A plain int, so 0 is both the default and the reset value. Nothing here ties it to
        /// PasswordHistory being true.
        /// </summary>
        [JsonProperty(PropertyName = "passwordHistorySize")]
        public int PasswordHistorySize { get; set; }

        [JsonProperty(PropertyName = "passwordValidity")]
        public int PasswordValidity { get; set; }

        [JsonProperty(PropertyName = "allowNoExpirePassword")]
        public bool AllowNoExpirePassword { get; set; }

        /// <summary>
        /// Unlike the nullable LockoutAttempts in MUserUpdateData, this is a plain int, so it
        /// cannot hold an unset state and reads as 0 after a reset.
        /// </summary>
        [JsonProperty(PropertyName = "lockoutAttempts")]
        public int LockoutAttempts { get; set; }

        [JsonProperty(PropertyName = "lockoutDuration")]
        public int LockoutDuration { get; set; }

        #region Initialize

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Writing every field makes Initialize a full reset of a used object. On a new object
            // these values match the defaults the properties already had.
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

        #endregion
    }
}
