using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserGroupShortInfo
    /// </summary>
    [Serializable()]
    public class MUserGroupShortInfo : MUserGroupBaseInfo
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupShortInfo" />.
        /// </summary>
        public MUserGroupShortInfo()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupShortInfo" />.
        /// </summary>
        public MUserGroupShortInfo(MUserGroupShortInfo toCopy)
            : base(toCopy)
        {
            // Data is cloned by its runtime type, so an update-data subclass survives even though
            // the field is declared as MUserGroupBaseData. Null stays null.
            this.Data = toCopy.Data != null ? (MUserGroupBaseData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : null;
        }

        /// <summary>
        /// Initialize any internal field, also calling the parents Initialize method
        /// </summary>
        public override void Initialize()
        {
            // Initialize base class fields
            base.Initialize();
            // Initialize fields
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #region Properties
       /// <summary>
        /// The data property
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public MUserGroupBaseData Data;

        #endregion
    }
}
