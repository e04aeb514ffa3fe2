/*
 * Holds one vote as JSON-mapped properties: the workflow task it refers to, the yes/no answer and
 * an anonymity flag. The parameterless constructor and Initialize both run the empty
 * InitializeSpecificFields, so a new vote has a null task and both flags false.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNTVoteData : IMessage
    {
        [JsonProperty("workflowTaskId")]
        public MCode WorkflowTaskId { get; set; }

        [JsonProperty("answer")]
        public bool Answer { get; set; }

        [JsonProperty("isAnonymous")]
        public bool IsAnonymous { get; set; }

        public MWFNTVoteData() {
            InitializeSpecificFields();
        }


        public MWFNTVoteData(MWFNTVoteData toCopy) {
            // The task code is cloned through a constructor of its runtime type that takes the
            // source, so a subclass stays a subclass; a type without such a constructor makes
            // Activator throw MissingMethodException.
            this.WorkflowTaskId = toCopy.WorkflowTaskId != null ? (MCode)Activator.CreateInstance(toCopy.WorkflowTaskId.GetType(), new object[] { toCopy.WorkflowTaskId }) : null;
            this.Answer = toCopy.Answer;
            this.IsAnonymous = toCopy.IsAnonymous;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFNTVoteData	
}
