using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserContextUpdateIndexModelData
    /// </summary>
    [Serializable()]
    public class MUserContextUpdateIndexModelData : IMessage
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserContextUpdateIndexModelData" />.
        /// </summary>
        public MUserContextUpdateIndexModelData()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserContextUpdateIndexModelData" />.
        /// </summary>
        public MUserContextUpdateIndexModelData(MUserContextUpdateIndexModelData toCopy)
        {
            // Both nested messages are cloned by their runtime type. A Context that is really a
            // subclass of MUserCreateData is cloned as that subclass, which only works if the
            // subclass has its own copy constructor. Null members stay null.
            this.Model = toCopy.Model != null ? (MIndexModelInfo)Activator.CreateInstance(toCopy.Model.GetType(), toCopy.Model) : null;
            this.Context = toCopy.Context != null ? (MUserCreateData)Activator.CreateInstance(toCopy.Context.GetType(), toCopy.Context) : null;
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
        /// The model property
        /// </summary>
        [JsonProperty(PropertyName = "model")]
        public MIndexModelInfo Model;

        /// <summary>
        /// The context property
        /// </summary>
        [JsonProperty(PropertyName = "context")]
        public MUserCreateData Context;

        #endregion
    }
}
