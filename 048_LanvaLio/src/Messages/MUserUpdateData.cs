/*
 * Holds a user's groups, security rules, authentication method, password flags, lockout state and
 * index card on top of MUserBaseData, each under its own JSON key. The copy constructor copies the
 * base part and makes new lists for groups and rules. It rebuilds the MCode and the index card
 * through their runtime types, and copies the value fields directly. Initialize resets the base,
 * then sets both password flags to false and leaves the other fields as they were.
 */
namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    [Serializable]
    public class MUserUpdateData : MUserBaseData
    {
        public MUserUpdateData() :
            base()
        {
            InitializeSpecificFields();
        }

        public MUserUpdateData(MUserUpdateData toCopy) :
            base(toCopy)
        {
            // The lists are new, but their items are not rebuilt the way AuthenticationMethod is.
            // A null source list throws ArgumentNullException.
            UserGroups = new List<Messages.MCode>(toCopy.UserGroups);
            SecurityRules = new List<Messages.MSecurityRule>(toCopy.SecurityRules);
            AuthenticationMethod = toCopy.AuthenticationMethod != null ? (Messages.MCode)Activator.CreateInstance(toCopy.AuthenticationMethod.GetType(), toCopy.AuthenticationMethod) : null;
            PasswordNeverExpire = toCopy.PasswordNeverExpire;
            PasswordNeverChangeAtFirstLogin = toCopy.PasswordNeverChangeAtFirstLogin;
            LockoutAttempts = toCopy.LockoutAttempts;
            LockoutEndDate = toCopy.LockoutEndDate;
            IndexCard = toCopy.IndexCard != null ? (Messages.MIndexCard)Activator.CreateInstance(toCopy.IndexCard.GetType(), toCopy.IndexCard) : null;
        }

        [JsonProperty(PropertyName = "userGroups")]
        public IList<Messages.MCode> UserGroups { get; set; } = new List<Messages.MCode>();

        [JsonProperty(PropertyName = "authenticationMethod")]
        public Messages.MCode AuthenticationMethod { get; set; }

        [JsonProperty(PropertyName = "passwordNeverExpire")]
        public bool PasswordNeverExpire { get; set; }

        [JsonProperty(PropertyName = "passwordNeverChangeAtFirstLogin")]
        public bool PasswordNeverChangeAtFirstLogin { get; set; }

        /// <summary>
        /// Nullable, so an unset count stays null rather than reading as 0.
        /// </summary>
        [JsonProperty(PropertyName = "lockoutAttempts")]
        public Nullable<int> LockoutAttempts { get; set; }

        [JsonProperty(PropertyName = "lockoutEndDate")]
        public Nullable<DateTime> LockoutEndDate { get; set; }

        [JsonProperty(PropertyName = "securityRules")]
        public IList<Messages.MSecurityRule> SecurityRules { get; set; } = new List<Messages.MSecurityRule>();

        [JsonProperty(PropertyName = "indexCard")]
        public Messages.MIndexCard IndexCard { get; set; }

        #region Initialize

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Both flags are already false after construction. Setting them again matters when
            // Initialize is called on an object that has been used.
            PasswordNeverExpire = false;
            PasswordNeverChangeAtFirstLogin = false;
        }

        #endregion

    }
}
