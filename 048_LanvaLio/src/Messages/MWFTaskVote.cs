/*
 * Extends MWFTask with a list of MWFTaskVoteOperatorAnswer entries under "answers", each pairing
 * an operator code with a bool. The list starts empty, and nothing here stops two entries from
 * carrying the same operator code.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MWFTaskVote
    /// </summary>
    [Serializable]
    public class MWFTaskVote : MWFTask
    {
        #region members

        /// <summary>
        /// answers
        /// </summary>
        [JsonProperty(PropertyName = "answers")]
        public IList<MWFTaskVoteOperatorAnswer> Answers { get; set; } = new List<MWFTaskVoteOperatorAnswer>();

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MWFTaskVote() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFTaskVote(MWFTaskVote toCopy) : base(toCopy)
        {
            // Shallow copy: a new list holding the same answer objects, so changing an answer's
            // Answer through the copy also changes it in the source.
            this.Answers = new List<MWFTaskVoteOperatorAnswer>(toCopy.Answers);
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
