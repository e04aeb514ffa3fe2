/*
 * Abstract base for workflow task user messages. It holds an EWorkflowTaskUserType under "type"
 * and writes the concrete class name under "sdstype". "sdstype" is also the property name handed
 * to the JsonSubtypes converter attribute on the class.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MWFTaskUser
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MWFTaskUser : IMessage
    {
        #region members

        /// <summary>
        /// sdstype
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType { get { return GetType().Name; } }
        /// <summary>
        /// type
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public EWorkflowTaskUserType Type { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MWFTaskUser()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFTaskUser(MWFTaskUser toCopy)
        {
            // Only Type is copied. SdsType has no setter and returns GetType().Name, so a copy
            // made through a subclass's copy constructor reports that subclass's name.
            this.Type = toCopy.Type;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
