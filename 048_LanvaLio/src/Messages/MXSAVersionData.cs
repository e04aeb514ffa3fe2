/*
 * Abstract base for version messages that holds no data of its own apart from "sdstype", which
 * reports the concrete class name. Its constructors and Initialize do nothing beyond the empty
 * private setup.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAVersionData
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MXSAVersionData : IMessage
    {
        #region members

        /// <summary>
        /// sdstype
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType { get { return GetType().Name; } }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAVersionData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAVersionData(MXSAVersionData toCopy)
        {
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public virtual void Initialize()
        {
            // Only the empty setup runs, so calling Initialize changes nothing at this level.
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
