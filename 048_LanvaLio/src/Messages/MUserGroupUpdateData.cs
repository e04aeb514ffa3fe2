/*
 * Adds a list of security rules to the group's labels and descriptions. All three lists start
 * empty. The copy constructor lets the base build new label and description lists before building
 * a new rule list from the source's items.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserGroupUpdateData : MUserGroupBaseData
    {
        #region MUserGroupUpdateData Properties

        /// <summary>
        /// Security rules
        /// </summary>
        [JsonProperty(PropertyName = "securityRules")] public IList<MSecurityRule> SecurityRules
        { get; set; }
        = new List<MSecurityRule>();

        #endregion MUserGroupUpdateData Properties

        #region Constructors

        /// <summary>
        /// SecurityRules already holds an empty list from its initializer, and base() has run the
        /// base setup before this body.
        /// </summary>
        public MUserGroupUpdateData() : base()
        {
            InitializeSpecificFields();
        }

        public MUserGroupUpdateData(MUserGroupUpdateData toCopy) : base(toCopy)
        {
            // The copy gets its own list holding the same rule items, which are not cloned. A null
            // source list makes the List constructor throw ArgumentNullException.
            SecurityRules = new List<MSecurityRule>(toCopy.SecurityRules);
        }

        #endregion Constructors

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public override void Initialize()
        {
            // None of the three lists is cleared by this reset.
            base.Initialize();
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
