/*
 * Records one arc token: Int64 ids for itself, its execution, its arc and its parent node token,
 * an optional child node token, a creation time and an optional completion time, an execution type
 * string and a pending flag. Every field is a value, a nullable value or a string, so the copy
 * constructor assigns each one directly and the copy shares nothing that can change.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFArcToken : IMessage
	{

		[JsonProperty(PropertyName = "id")]
        public Int64? Id;

		[JsonProperty(PropertyName = "execution")]
        public Int64 Execution;

		[JsonProperty(PropertyName = "arc")]
        public Int64 Arc;

		/// <summary>
		/// Until set, CreationDate holds DateTime.MinValue, while CompletionDate and ChildNodeToken
		/// stay null and Execution, Arc and ParentNodeToken hold 0.
		/// </summary>
		[JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate;

		[JsonProperty(PropertyName = "completionDate")]
        public DateTime? CompletionDate;

		[JsonProperty(PropertyName = "executionType")]
        public String ExecutionType;

		[JsonProperty(PropertyName = "pending")]
        public Boolean Pending;

		[JsonProperty(PropertyName = "childNodeToken")]
        public Int64? ChildNodeToken;

		[JsonProperty(PropertyName = "parentNodeToken")]
        public Int64 ParentNodeToken;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFArcToken() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFArcToken
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFArcToken(MWFArcToken toCopy) : base()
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

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
