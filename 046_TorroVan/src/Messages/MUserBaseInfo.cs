using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserBaseInfo
    /// </summary>
    [Serializable()]
    public class MUserBaseInfo : IMessage
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserBaseInfo" />.
        /// </summary>
        public MUserBaseInfo()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserBaseInfo" />.
        /// </summary>
        public MUserBaseInfo(MUserBaseInfo toCopy)
        {
            // Code and State are cloned by their runtime type through a copy constructor, and null
            // stays null. CreationDate is a DateTime value type, so plain assignment is already a
            // full copy.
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
