/*
 * Short view of a user group: the base code, state and creation date plus the labels and
 * descriptions in Data. Data starts null. The copy constructor copies the base fields, then
 * rebuilds Data as its runtime type.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserGroupShortInfo : MUserGroupBaseInfo
    {
        #region Constructors

        public MUserGroupShortInfo() : base()
        {
            InitializeSpecificFields();
        }

        public MUserGroupShortInfo(MUserGroupShortInfo toCopy) : base(toCopy)
        {
            // Data is declared as MUserGroupBaseData but may hold a subclass. For example, an
            // MUserGroupUpdateData instance is rebuilt through its own copy constructor, so its
            // security rules are copied too.
            Data = toCopy.Data != null ? (MUserGroupBaseData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : default;
        }

        #endregion Constructors

        #region MUserGroupShortInfo Properties

        /// <summary>
        /// Data
        /// </summary>
        [JsonProperty(PropertyName = "data")] public MUserGroupBaseData Data
        { get; set; }

        #endregion MUserGroupShortInfo Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public override void Initialize()
        {
            // The base reset runs first; Data is not touched.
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
