/*
 * Describes a workflow arc token as a JSON message. It holds its id, the execution and arc it
 * points to by long id, creation and completion dates, an execution type string, a pending flag,
 * and links to child and parent node tokens. Every field is a value, a string or a nullable value,
 * so the copy constructor assigns them directly and rebuilds nothing.
 */
namespace LanvaLio.Messages
{
    using System;

    using Newtonsoft.Json;

    [Serializable]
    public class MWFArcToken : IMessage
    {
        public MWFArcToken()
        {
            InitializeSpecificFields();
        }

        public MWFArcToken(MWFArcToken toCopy)
        {
            Id = toCopy.Id;
            Execution = toCopy.Execution;
            Arc = toCopy.Arc;
            CreationDate = toCopy.CreationDate;
            CompletionDate = toCopy.CompletionDate;
            ExecutionType = toCopy.ExecutionType;
            Pending = toCopy.Pending;
            ChildNodeToken = toCopy.ChildNodeToken;
            ParentNodeToken = toCopy.ParentNodeToken;
        }

        [JsonProperty(PropertyName = "id")]
        public Nullable<long> Id { get; set; }

        [JsonProperty(PropertyName = "execution")]
        public long Execution { get; set; }

        [JsonProperty(PropertyName = "arc")]
        public long Arc { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Null while no completion date is set. CreationDate is not nullable, so it defaults to
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "completionDate")]
        public Nullable<DateTime> CompletionDate { get; set; }

        [JsonProperty(PropertyName = "executionType")]
        public string ExecutionType { get; set; }

        [JsonProperty(PropertyName = "pending")]
        public bool Pending { get; set; }

        /// <summary>
        /// ChildNodeToken is nullable but ParentNodeToken is not, so a token with no parent set
        /// still carries 0 rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "childNodeToken")]
        public Nullable<long> ChildNodeToken { get; set; }

        [JsonProperty(PropertyName = "parentNodeToken")]
        public long ParentNodeToken { get; set; }

        #region Initialize

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
