using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF START EXECUTION DATA
    /// </summary>
    [Serializable]
    public class MWFStartExecutionData : IMessage
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFStartExecutionData() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFStartExecutionData(MWFStartExecutionData toCopy)
        {
            // Each code is cloned only when present, so a null workflow or object id stays null in
            // the copy and no exception is thrown.
            Workflow = toCopy.Workflow != null ? (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), toCopy.Workflow) : null;
            ObjectId = toCopy.ObjectId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) : null;
        }

        /// <summary>
        /// Workflow
        /// </summary>
        [JsonProperty(PropertyName = "workflow")]
        public MCode Workflow { get; set; }

        /// <summary>
        /// Object id
        /// </summary>
        [JsonProperty(PropertyName = "objectId")]
        public MCode ObjectId { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public virtual void Initialize()
        {
            // There are no defaults to set, so calling this leaves Workflow and ObjectId as they
            // are.
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
