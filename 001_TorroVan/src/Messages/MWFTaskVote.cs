using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{

    [Serializable]
    public partial class MWFTaskVote : MWFTask
    {

        /// <summary>
        /// Starts empty, never null; the copy holds the same answer objects in a new list.
        /// </summary>
        [JsonProperty(PropertyName = "answers")]
        public IList<MWFTaskVoteOperatorAnswer> Answers = new List<MWFTaskVoteOperatorAnswer>();


        /// <summary>
        /// The default constructor of MWFTaskVote
        /// </summary>
        public MWFTaskVote() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskVote
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskVote</param>
        public MWFTaskVote(MWFTaskVote toCopy) : base(toCopy) {
            // Copy list of Answers.
            Answers = new List<MWFTaskVoteOperatorAnswer>(toCopy.Answers);
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
