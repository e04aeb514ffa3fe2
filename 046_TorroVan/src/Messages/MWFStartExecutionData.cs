/*
 * Holds a workflow code and an object code under "workflow" and "objectId". The copy constructor
 * rebuilds each through its runtime type's constructor taking the source and keeps null as null.
 * No defaults are set.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFStartExecutionData : IMessage
    {
        [JsonProperty(PropertyName = "workflow")]
        public MCode Workflow;

        [JsonProperty(PropertyName = "objectId")]
        public MCode ObjectId;

        public MWFStartExecutionData()
        {
            InitializeSpecificFields();
        }

        public MWFStartExecutionData(MWFStartExecutionData toCopy)
        {
            Workflow = (null != toCopy.Workflow) ? (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), toCopy.Workflow) : default(MCode);
            ObjectId = (null != toCopy.ObjectId) ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) : default(MCode);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
