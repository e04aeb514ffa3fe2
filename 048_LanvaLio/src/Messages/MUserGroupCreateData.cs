/*
 * Extends the group update data (labels, descriptions and security rules) with the Code of a group
 * being created. Setup runs from the base class down, and the copy constructor copies the
 * inherited fields before recreating Code.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserGroupCreateData : MUserGroupUpdateData
    {
        #region Constructors

        public MUserGroupCreateData() : base()
        {
            InitializeSpecificFields();
        }

        public MUserGroupCreateData(MUserGroupCreateData toCopy) : base(toCopy)
        {
            // base(toCopy) has already copied the labels, descriptions and security rules into new
            // lists; only Code is left. A null Code stays null.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : default;
        }

        #endregion Constructors

        #region MUserGroupCreateData Properties

        /// <summary>
        /// Code
        /// </summary>
        [JsonProperty(PropertyName = "code")] public MCode Code
        { get; set; }

        #endregion MUserGroupCreateData Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public override void Initialize()
        {
            // The base reset runs first; the local initializer then adds nothing.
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
