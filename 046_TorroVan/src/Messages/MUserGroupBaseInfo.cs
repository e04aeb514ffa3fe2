using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserGroupBaseInfo
    /// </summary>
    [Serializable()]
    public class MUserGroupBaseInfo : IMessage
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupBaseInfo" />.
        /// </summary>
        public MUserGroupBaseInfo()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupBaseInfo" />.
        /// </summary>
        public MUserGroupBaseInfo(MUserGroupBaseInfo toCopy)
        {
            // Code and State are deep-cloned through their runtime type's copy constructor, and
            // null stays null. The DateTime is copied by value.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            this.State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            this.CreationDate = toCopy.CreationDate;
        }

        /// <summary>
        /// Initialize any internal field
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize fields
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #region Properties
       /// <summary>
        /// The code property
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        /// <summary>
        /// The state property
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State;

        /// <summary>
        /// The creationDate property
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public System.DateTime CreationDate;

        #endregion
    }
}
