/*
 * Carries the data for updating a user on top of the base user data: groups, security rules,
 * authentication method, password flags, lockout state and an index card. The copy constructor
 * runs the base copy first and gives the copy new group and rule lists. It then rebuilds the
 * nested code and the index card through the copy constructors of their runtime types.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MUserUpdateData : MUserBaseData
    {
        public MUserUpdateData()
        {
            InitializeSpecificFields();
        }

        public MUserUpdateData (MUserUpdateData toCopy)
            : base(toCopy)
        {
            // The lists are new, but their elements are placed in them as they are rather than
            // passed through copy constructors. A null source list makes this constructor throw
            // ArgumentNullException.
            UserGroups = new List<MCode>(toCopy.UserGroups);
            SecurityRules = new List<MSecurityRule>(toCopy.SecurityRules);
            AuthenticationMethod = toCopy.AuthenticationMethod != null ? (MCode) (Activator.CreateInstance(toCopy.AuthenticationMethod.GetType(), new object[] {toCopy.AuthenticationMethod})) : null;
            PasswordNeverExpire = toCopy.PasswordNeverExpire;
            PasswordNeverChangeAtFirstLogin = toCopy.PasswordNeverChangeAtFirstLogin;
            LockoutAttempts = toCopy.LockoutAttempts;
            LockoutEndDate = toCopy.LockoutEndDate;
            IndexCard = toCopy.IndexCard != null ? (MIndexCard) (Activator.CreateInstance(toCopy.IndexCard.GetType(), new object[] {toCopy.IndexCard})) : null;
        }

        [JsonProperty(PropertyName="authenticationMethod")]
        public MCode AuthenticationMethod;

        [JsonProperty(PropertyName="passwordNeverExpire")]
        public bool PasswordNeverExpire;

        [JsonProperty(PropertyName="passwordNeverChangeAtFirstLogin")]
        public bool PasswordNeverChangeAtFirstLogin;

        /// <summary>
        /// Nullable, so a message can carry no lockout count or end date at all, which a 0 or a
        /// default date could not express.
        /// </summary>
        [JsonProperty(PropertyName="lockoutAttempts")]
        public int? LockoutAttempts;

        [JsonProperty(PropertyName="lockoutEndDate")]
        public DateTime? LockoutEndDate;

        [JsonProperty(PropertyName="indexCard")]
        public MIndexCard IndexCard;

        [JsonProperty(PropertyName="userGroups")]
        public IList<MCode> UserGroups = new List<MCode>();

        [JsonProperty(PropertyName="securityRules")]
        public IList<MSecurityRule> SecurityRules = new List<MSecurityRule>();

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Resets only the two password flags. Initialize leaves the lists, lockout values,
        /// authentication method and index card as they were.
        /// </summary>
        private void InitializeSpecificFields()
        {
            PasswordNeverExpire = false;
            PasswordNeverChangeAtFirstLogin = false;
        }
    }
}
