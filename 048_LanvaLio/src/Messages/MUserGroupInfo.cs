/*
 * Full view of a user group: the base code, state and creation date plus the group's update data.
 * Data starts null. The copy constructor copies the base fields first, then rebuilds Data as the
 * same runtime type.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserGroupInfo : MUserGroupBaseInfo
    {
        #region Constructors

        public MUserGroupInfo() : base()
        {
            InitializeSpecificFields();
        }

        public MUserGroupInfo(MUserGroupInfo toCopy) : base(toCopy)
        {
            // Data is declared as MUserGroupUpdateData but may hold a subclass. For example, an
            // MUserGroupCreateData instance is rebuilt through
            // MUserGroupCreateData(MUserGroupCreateData), so its Code is kept as well as its
            // labels and rules.
            Data = toCopy.Data != null ? (MUserGroupUpdateData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : default;
        }

        #endregion Constructors

        #region MUserGroupInfo Properties

        /// <summary>
        /// Data
        /// </summary>
        [JsonProperty(PropertyName = "data")] public MUserGroupUpdateData Data
        { get; set; }

        #endregion MUserGroupInfo Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public override void Initialize()
        {
            // Initialize does not reset Data.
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
